/*
 * A stopwatch driven by Time.unscaledTime, so time-scale changes such as slow motion do not affect
 * it. It supports pause and resume, shifting the start by a given amount, and Toggle, which
 * reports periodic ticks. Elapsed time is now minus start minus the total paused time. While
 * paused or stopped, the getters return the last computed value, which is −1 before any reading.
 */
using UnityEngine;

public class UnscaledTimer : MonoBehaviour
{
    public bool isStarted = false;
    public bool isPaused = false;
    private float timeDelay;
    private double start = -1;
    private double startTime = -1;
    private double seconds = -1;
    private double start_paused_seconds = -1;
    private double paused_seconds = -1;

    public void reset()
    {
        isStarted = false;
        start_paused_seconds = 0;
        paused_seconds = 0;
        isPaused = false;
        start = Time.unscaledTime;
        startTime = 0;
    }

    public void Stop()
    {
        reset();
        isPaused = false;
        isStarted = false;
    }

    public void StartTimer()
    {
        // Calls made while the timer is running are ignored; Stop or reset must come first to
        // restart it.
        if (isStarted == true) return;

        reset();
        startTime = 0;
        start = Time.unscaledTime;
        isStarted = true;
        isPaused = false;
    }

    public void pause()
    {
        start_paused_seconds = Time.unscaledTime;
        isPaused = true;
    }

    public void resume()
    {
        isPaused = false;
        // Adds the length of this pause to the total, so elapsed time excludes it.
        paused_seconds += Time.unscaledTime - start_paused_seconds;
    }

    public void SetTimeDuration(float t)
    {
        timeDelay = t;
    }

    public void Increment(float t)
    {
        // Moving start later reduces elapsed time; if start passes the current time, the whole
        // timer resets and stops.
        start += t;

        if (start > Time.unscaledTime) reset();
    }

    public void Decrement(float t)
    {
        start -= t;

        // Moving start earlier adds elapsed time; a start below zero resets and stops the timer.
        if (start < 0) reset();
    }

    public int GetElapsedTime()
    {
        if (isPaused == false && isStarted == true)
        {
            seconds = Time.unscaledTime - start -
                paused_seconds;
            return (int)seconds;
        }
        else
            return (int)seconds;
    }

    public float GetElapsedSeconds()
    {
        if (isPaused == false && isStarted == true)
        {
            seconds = Time.unscaledTime - start -
                paused_seconds;
            return (float)seconds;
        }
        else
            return (float)seconds;
    }

    public bool Toggle()
    {
        if (isPaused == false && isStarted == true)
        {
            seconds = Time.unscaledTime - start -
                paused_seconds;
            // Fires at most once per timeDelay. With timeDelay 5, a reading of 5.2 returns true
            // and records 5.2, so the next true comes at 10.2 or later.
            if (seconds - startTime >= timeDelay)
            {
                startTime = seconds;
                return true;
            }
            else
                return false;
        }
        return false;
    }
}
