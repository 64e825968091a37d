using System;
using System.IO;
using System.Linq;
using SingleSceneTemplate;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the example as a player would: a fresh start of a scene, then the example's commands.
public static class Play
{
    static StringWriter output;

    public static void Start(string scene, int level = 0, int gun = 1)
    {
        SessionManager.currentLevelNumber = level;
        SessionManager.screenNo = 0;
        SessionManager.LEVEL_END = false;
        SessionManager.isSlowMotion = false;
        SessionManager.currentSelectedGunIndex = gun;
        SessionManager.loadingSceneIndex = Constants.SceneNameEnum.MenuScene;
        output = new StringWriter();
        Console.SetOut(output);
        Program.Start(scene);
    }

    // Runs the commands and returns what was printed since the last run or the start.
    public static string Run(params string[] commands)
    {
        foreach (string command in commands) Program.Run(command);
        string printed = output.ToString();
        output.GetStringBuilder().Clear();
        return printed;
    }

    // A level of the GamePlayScene, past its objective screen.
    public static void Level(int level, int gun = 1)
    {
        Start("GamePlayScene", level, gun);
        Run("click StartButton");
    }

    // Any object of the scene by name, active or not.
    public static T Get<T>(string name)
    {
        return GameObject.all.First(g => g.name == name).GetComponent<T>();
    }

    public static GameObject Get(string name)
    {
        return Get<Transform>(name).gameObject;
    }

    // Aims at the target and fires one shot, then runs the commands after it; returns all they printed.
    public static string Shoot(string target, params string[] then)
    {
        return Run("aim " + target, "press FireButton", "release FireButton") + Run(then);
    }

    public static string Hint(Constants.LevelFailHintEnum hint)
    {
        return "FailHint: " + Constants.LevelFailHintTexts(hint);
    }
}
