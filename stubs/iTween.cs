// Stand-in for the iTween tweening library: MoveTo with the keys the scripts pass, moving on scaled time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }

    Vector3 from, to;
    float delay, time, elapsed;
    bool isLocal, moving;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    // Moves target to "position" over "time" seconds after "delay", linearly; "islocal" moves in the parent's space.
    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.to = (Vector3)args["position"];
        tween.delay = args.Contains("delay") ? Convert.ToSingle(args["delay"]) : 0f;
        tween.time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f;
        tween.isLocal = args.Contains("islocal") && (bool)args["islocal"];
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        if (!moving)
        {
            moving = true;
            from = isLocal ? transform.localPosition : transform.position;
        }
        float k = time > 0f ? (elapsed - delay) / time : 1f;
        Vector3 p = k >= 1f ? to : from + (to - from) * k;
        if (isLocal) transform.localPosition = p;
        else transform.position = p;
        if (k >= 1f) Destroy(this);
    }
}
