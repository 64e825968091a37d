using System;
using System.IO;
using SingleSceneTemplate;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the example as a player would: a fresh start of a scene, then the example's commands.
public static class Play
{
    static StringWriter output;

    public static void Start(string scene, int level = 0)
    {
        SessionManager.currentLevelNumber = level;
        SessionManager.screenNo = 0;
        SessionManager.LEVEL_END = false;
        SessionManager.isSlowMotion = false;
        SessionManager.currentSelectedGunIndex = 1;
        SessionManager.loadingSceneIndex = Constants.SceneNameEnum.GamePlayScene;
        output = new StringWriter();
        Console.SetOut(output);
        Program.Start(scene);
    }

    // Runs the commands and returns what they printed, "screen" included.
    public static string Run(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (string command in commands) Program.Run(command);
        return output.ToString();
    }
}
