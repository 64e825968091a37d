// Stand-in for the ad, score and achievement service: each call prints one [ads] line and does nothing else.
using System;

public static class PELDERIXAdSdkHelper
{
    public static void LogScreen(string screen) { Trace("LogScreen " + screen); }
    public static void ShowAd(int placement) { Trace("ShowAd " + placement); }
    public static void SubmitScore(string leaderboardId, int score) { Trace("SubmitScore " + leaderboardId + " " + score); }
    public static void UnlockAchievement(string achievementId) { Trace("UnlockAchievement " + achievementId); }
    public static void ShowAchievements() { Trace("ShowAchievements"); }
    public static void ShowLeaderboards() { Trace("ShowLeaderboards"); }
    public static void MoreApps() { Trace("MoreApps"); }

    static void Trace(string call) { Console.WriteLine("[ads] " + call); }
}
