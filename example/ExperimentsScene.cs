// The experiments scene that TestScene reloads by name: the camera switch, scene and URL loading,
// the mouse-placed target and the chopper's intro.
using UnityEngine;
using UnityStandardAssets.SceneUtils;
using static Scenes;

public static class ExperimentsScene
{
    /// <summary>
    /// Registered as GameScene-Experiments in Scenes.Register. Every object sits at the root except
    /// the buttons and labels, which go under Canvas, and the MenuUI label under Prefabs.
    /// </summary>
    public static void Build()
    {
        GameObject canvas = Make("Canvas");
        TestScene test = Make("TestScene").AddComponent<TestScene>();
        Btn("RestartSceneButton", canvas, "RESTART SCENE", b => test.restartScene());
        Label("ResetButton", canvas, "RESET LEVEL").gameObject.AddComponent<LevelReset>();

        CameraSwitch cameras = Make("CameraSwitch").AddComponent<CameraSwitch>();
        cameras.text = Label("CameraName", canvas, "");
        cameras.objects = new GameObject[3];
        string[] names = { "FrontCamera", "TopCamera", "ChaseCamera" };
        for (int i = 0; i < 3; i++)
        {
            // Only the first camera starts active (i == 0). The cameras stand 10 apart in height,
            // all 10 units behind the origin: i = 2 puts ChaseCamera at (0, 25, -10).
            cameras.objects[i] = Place(Make(names[i], null, i == 0), 0f, 5f + 10f * i, -10f);
            cameras.objects[i].tag = "MainCamera";
            // All three cameras face the origin. The floor's top is there, since the sphere's
            // centre is 1000 below it and its radius is 1000.
            cameras.objects[i].AddComponent<Camera>().transform.LookAt(Vector3.zero);
        }
        Btn("NextCameraButton", canvas, "NEXT CAMERA", b => cameras.NextCamera());

        // The floor: a sphere so large that its top is flat around the origin.
        Place(Make("Floor"), 0f, -1000f, 0f).AddComponent<SphereCollider>().radius = 1000f;
        Make("Target").AddComponent<PlaceTargetWithMouse>();

        SceneAndURLLoader loader = Make("SceneAndURLLoader").AddComponent<SceneAndURLLoader>();
        Label("PauseMenu", loader, "PAUSE MENU").gameObject.AddComponent<PauseMenu>();
        Btn("MenuSceneButton", canvas, "MENU SCENE", b => loader.SceneLoad("MenuScene"));
        Btn("WebsiteButton", canvas, "WEBSITE", b => loader.LoadURL("https://example.com/sniper"));
        // Prefabs is created inactive, so MenuUI under it stays inactive in the hierarchy even
        // though its own flag is active.
        GameObject prefabs = Make("Prefabs", null, false);
        Make("MenuSceneLoader").AddComponent<MenuSceneLoader>().menuUI = Label("MenuUI", prefabs, "MENU").gameObject;

        Chopper();
    }

    static void Chopper()
    {
        // The chopper starts 50 units behind the origin at height 20 and follows its two waypoints
        // at speed 20.
        GameObject chopper = Place(Make("Chopper"), 0f, 20f, -50f);
        SWS.splineMove spline = chopper.AddComponent<SWS.splineMove>();
        spline.speed = 20f;
        spline.waypoints = new[] { Place(Make("Waypoint1"), 0f, 20f, 0f).transform, Place(Make("Waypoint2"), 30f, 25f, 30f).transform };
        chopperScript intro = chopper.AddComponent<chopperScript>();
        intro.chopperCamera = Make("ChopperCamera");
        intro.chopperCamera.AddComponent<Camera>();
        intro.tpc_Parent = Place(Make("TPCParent"), 0f, 1f, -45f);
        intro.tpc_Player = Make("TPCPlayer", intro.tpc_Parent);
        intro.tpc_Player.AddComponent<Animation>().AddClip(Clip("Run", 1f), "Run");
        intro.gunMesh = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            intro.gunMesh[i] = Make("GunMesh" + (i + 1), chopper);
            // GunMesh1 to GunMesh7 get a MeshRenderer and GunMesh8 to GunMesh10 a
            // SkinnedMeshRenderer. Every renderer is then disabled, so no gun mesh shows when the
            // scene starts.
            Renderer mesh = i < 7 ? (Renderer)intro.gunMesh[i].AddComponent<MeshRenderer>() : intro.gunMesh[i].AddComponent<SkinnedMeshRenderer>();
            mesh.enabled = false;
        }
    }
}
