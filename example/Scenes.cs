// The scenes, built in code with the objects and references that the scripts use, as the editor would.
using System;
using System.Collections.Generic;
using ELLERIXCustomeSlider;
using SingleSceneTemplate;
using SingleSceneTemplate.EnvironmentMechanismScripts.HostageMission;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        // Host looks scenes up by these names, as used by Program's start argument and by
        // SceneLoad.
        Host.Register("MenuScene", MenuScene);
        Host.Register("LoadingScene", LoadingScene);
        Host.Register("GamePlayScene", GamePlayScene.Build);
        Host.Register("GameScene-Experiments", ExperimentsScene.Build);
    }

    // parent: a GameObject or a Component, or null for a root object.
    public static GameObject Make(string name, UnityEngine.Object parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        GameObject parentObject = parent as GameObject;
        // A parent that is not a GameObject is cast to Component. Any other UnityEngine.Object,
        // such as a Material, makes the cast throw.
        if (parent != null) go.transform.parent = parentObject != null ? parentObject.transform : ((Component)parent).transform;
        // Inactive is set on the object itself. Children made later under it stay inactive in the
        // hierarchy even when made active.
        go.SetActive(active);
        return go;
    }

    public static GameObject Place(GameObject go, float x, float y, float z)
    {
        // This sets the world position, not the local one, so the result does not depend on where
        // the parent is.
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    public static Text Label(string name, UnityEngine.Object parent, string text, bool active = true)
    {
        Text label = Make(name, parent, active).AddComponent<Text>();
        label.text = text;
        return label;
    }

    public static Button Btn(string name, UnityEngine.Object parent, string text, Action<Button> onClick, string tag = "Untagged")
    {
        // Buttons are always created active, because Label gets no active flag here. The tag
        // defaults to Untagged.
        Button button = Label(name, parent, text).gameObject.AddComponent<Button>();
        button.tag = tag;
        // The listener captures the button, so a shared handler receives the Button that was
        // clicked.
        button.onClick.AddListener(() => onClick(button));
        return button;
    }

    public static AnimationClip Clip(string name, float length, params AnimationEvent[] events)
    {
        // Events default to none when no AnimationEvent is passed.
        return new AnimationClip { name = name, length = length, events = events };
    }

    public static AnimationEvent Event(float time, string function, int intParameter = 0, float floatParameter = 0f)
    {
        return new AnimationEvent { time = time, functionName = function, intParameter = intParameter, floatParameter = floatParameter };
    }

    public static SoundManager Sound()
    {
        SoundManager sound = Make("SoundManager").AddComponent<SoundManager>();
        Func<string, AudioSource> source = name =>
        {
            // Each sound gets its own child object and a 1.5-second clip named after it.
            AudioSource audio = Make(name, sound).AddComponent<AudioSource>();
            audio.clip = new AudioClip { name = name, length = 1.5f };
            return audio;
        };
        sound.mainMenu = source("MenuMusic");
        sound.gamePlay = source("GamePlayMusic");
        sound.buttonClick = source("ButtonClickSound");
        sound.levelFail = source("LevelFailSound");
        sound.levelComplete = source("LevelCompleteSound");
        sound.scratch = source("ScratchSound");
        sound.alert = source("AlertSound");
        sound.headShot = source("HeadShotSound");
        sound.bodyShot = source("BodyShotSound");
        sound.glassBreak = source("GlassBreakSound");
        sound.dialogBox = source("DialogBoxSound");
        sound.fire = source("FireSound");
        sound.slowMo = source("SlowMoSound");
        sound.stampSound = source("StampSound");
        sound.humanHitSounds = new[] { source("HumanHitSound1"), source("HumanHitSound2") };
        return sound;
    }

    public static void MenuScene()
    {
        Sound();
        GameObject canvas = Make("Canvas");
        GameManager manager = Make("GameManager").AddComponent<GameManager>();
        // Passing canvas.transform takes the Component path in Make.
        manager._mainMenuObj = Label("MainMenu", canvas.transform, "MAIN MENU", false).gameObject.AddComponent<MainMenu>();
        MainMenu main = manager._mainMenuObj;
        // Each main-menu button passes its own index, 0 to 3, to the one OnButtonClick.
        Btn("PlayButton", main, "PLAY", b => main.OnButtonClick(0));
        Btn("AboutButton", main, "ABOUT", b => main.OnButtonClick(1));
        Btn("AchievementsButton", main, "ACHIEVEMENTS", b => main.OnButtonClick(2));
        Btn("LeaderboardsButton", main, "LEADERBOARDS", b => main.OnButtonClick(3));
        manager._levelSelectionObj = Label("LevelSelection", canvas.transform, "SELECT LEVEL", false).gameObject.AddComponent<LevelSelection>();
        LevelSelection levels = manager._levelSelectionObj;
        Btn("LevelPlayButton", levels, "PLAY", b => levels.OnButtonClick(0));
        Btn("StoreButton", levels, "STORE", b => levels.OnButtonClick(1));
        Btn("LevelBackButton", levels, "BACK", b => levels.OnButtonClick(2));
        manager._storeObj = Label("Store", canvas.transform, "STORE", false).gameObject.AddComponent<Store>();
        Store store = manager._storeObj;
        for (int gun = 1; gun <= 4; gun++)
        {
            // A for loop shares one gun variable across all iterations. Without this copy, every
            // button would call SelectGun(5), the value left when the loop ends.
            int chosen = gun;
            Btn("Gun" + gun, store, "SNIPER RIFLE " + gun, b => store.SelectGun(chosen));
        }
        Btn("StorePlayButton", store, "PLAY", b => store.OnButtonClick(0));
        Btn("RefreshButton", store, "REFRESH", b => store.OnButtonClick(1));
        Btn("StoreBackButton", store, "BACK", b => store.OnButtonClick(2));
        manager._aboutUS = Label("AboutUS", canvas.transform, "ABOUT US", false).gameObject.AddComponent<AboutUS>();
        AboutUS about = manager._aboutUS;
        Btn("MoreAppsButton", about, "MORE APPS", b => about.OnButtonClick(0));
        Btn("AboutBackButton", about, "BACK", b => about.OnButtonClick(1));
        // One header and one footer bar per screen, in screen order.
        manager._screenSpecificHeader = Make("Headers", canvas.transform).transform;
        manager._screenSpecificFooter = Make("Footers", canvas.transform).transform;
        string[] screens = { "MainMenu", "LevelSelection", "Store", "About" };
        foreach (string screen in screens)
        {
            // Header and footer i belong to screens[i]: Store gives StoreHeader with the text
            // "SNIPER - STORE". Every bar starts inactive.
            Label(screen + "Header", manager._screenSpecificHeader, "SNIPER - " + screen.ToUpper(), false);
            Label(screen + "Footer", manager._screenSpecificFooter, "footer bar of " + screen, false);
        }
    }

    public static void LoadingScene()
    {
        // The loading screen is a single active root label carrying LoadingScreen.
        Label("Loading", null, "LOADING...").gameObject.AddComponent<LoadingScreen>();
    }
}
