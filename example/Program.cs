// Does Unity's part: loads a scene, then reads the player's commands from standard input, a line each.
using System;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Each frame advances by one sixtieth of a second. Wait and the per-command frames all use
    /// this step.
    /// </summary>
    const float FrameTime = 1f / 60f;

    public static void Main(string[] args)
    {
        // With no argument, the program starts in MenuScene.
        Start(args.Length > 0 ? args[0] : "MenuScene");
        // The loop runs until ReadLine returns null at the end of input, and each line is one
        // command.
        string line;
        while ((line = Console.ReadLine()) != null) Run(line);
    }

    public static void Start(string scene)
    {
        Scenes.Register();
        Host.Start(scene);
        // One frame runs right after loading, before the first command is read.
        Host.Frame(FrameTime);
    }

    public static void Run(string line)
    {
        // RemoveEmptyEntries lets words be separated by several spaces. A blank line yields no
        // words and is ignored.
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        // A missing second word leaves name empty. Wait then fails to parse it and reports bad
        // numbers.
        string name = words.Length > 1 ? words[1] : "";
        try
        {
            switch (words[0])
            {
                case "click": Act(Host.Click(name), name); break;
                case "press": Act(Host.Press(name), name); break;
                case "release": Act(Host.Release(name), name); break;
                // Slide and mouse read a third word. If it is missing, the
                // IndexOutOfRangeException is caught below.
                case "slide": Act(Host.Slide(name, float.Parse(words[2])), name); break;
                case "aim": Act(Aim(name), name); break;
                case "mouse": Host.Mouse(float.Parse(words[1]), float.Parse(words[2]), FrameTime); break;
                case "wait": Wait(float.Parse(name)); break;
                case "screen": Console.WriteLine(string.Join(Environment.NewLine, Host.Shown())); break;
                default: Console.WriteLine("unknown command: " + line); break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            Console.WriteLine("bad numbers in: " + line);
        }
    }

    public static void Wait(float seconds)
    {
        // The frame count is seconds divided by FrameTime, rounded: wait 0.5 runs 30 frames, and
        // wait 0.005 rounds to 0 and runs none.
        for (int i = 0; i < Math.Round(seconds / FrameTime); i++) Host.Frame(FrameTime);
    }

    static void Act(bool done, string name)
    {
        // An action that found its object is followed by one frame.
        if (done) Host.Frame(FrameTime);
        else Console.WriteLine("no active object named " + name);
    }

    // The drag-to-look: turns the player's camera to the named object.
    static bool Aim(string name)
    {
        GameObject target = Host.Find(name);
        if (target == null || Camera.main == null) return false;
        // Camera.main is the enabled camera tagged MainCamera. In GamePlayScene that is the
        // player's camera, with the rifles parented to it.
        Camera.main.transform.LookAt(target.transform.position);
        return true;
    }
}
