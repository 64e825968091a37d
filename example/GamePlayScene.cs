// The level scene: the player and his weapons, the HUD and screens, and one small level per
// EconomyManager entry, each with its own kind of target.
using System.Collections.Generic;
using ELLERIXCustomeSlider;
using SingleSceneTemplate;
using SingleSceneTemplate.EnvironmentMechanismScripts.HostageMission;
using UnityEngine;
using UnityEngine.UI;
using static Scenes;

public static class GamePlayScene
{
    /// <summary>
    /// Registered as GamePlayScene. Every screen is built inactive except its buttons, and the
    /// manager gets a reference to each one so it can show or hide them.
    /// </summary>
    public static void Build()
    {
        // The SoundManager comes first, as a root object with its own audio sources, before any
        // screen exists.
        Sound();
        GameObject canvas = Make("Canvas");
        GamePlayManager manager = Make("GamePlayManager").AddComponent<GamePlayManager>();

        // HUD starts inactive, so everything under it is inactive in the hierarchy until HUD
        // itself is activated.
        GamePlayUIManager hud = Make("HUD", canvas, false).AddComponent<GamePlayUIManager>();
        hud.gameObject.AddComponent<FPSDisplay>();
        hud.healthFiller = Make("HealthFiller", hud).AddComponent<Image>();
        hud.zoomText = Label("ZoomText", hud, "1.0x");
        hud.ammoText = Label("AmmoText", hud, "");
        hud.killsText = Label("KillsText", hud, "");
        // The blood and cracked-scope overlays start inactive even though HUD is their parent.
        hud.bloodImage = Label("BloodImage", hud, "BLOOD ON THE SCREEN", false).gameObject;
        hud.mirrorImage = Label("MirrorImage", hud, "CRACKED SCOPE", false).gameObject;
        GameObject zoomSlider = Make("ZoomSlider", hud);
        zoomSlider.AddComponent<Slider>();
        // The Slider is added before SliderController because SliderController's Awake looks the
        // Slider up on this same object with GetComponent.
        hud._sliderController = zoomSlider.AddComponent<SliderController>();
        // FireButton is a plain label with no Button and no listener. Its only link is
        // InputControl.fireButton, set further down.
        GameObject fireButton = Label("FireButton", hud, "FIRE").gameObject;
        Btn("PauseButton", hud, "PAUSE", b => hud.OnPauseButtonClick());
        manager._gamePlayUIManager = hud;

        ObjectiveScreen objective = Make("ObjectiveScreen", canvas, false).AddComponent<ObjectiveScreen>();
        objective.objectiveTxt = Label("ObjectiveText", objective, "");
        objective.coinsTxt = Label("CoinsText", objective, "");
        objective.xpTxt = Label("XPText", objective, "");
        // The objective and pause buttons share their screen's OnButtonClick, which receives the
        // clicked Button. Their distinct Constants tags are what set Resume, Home and Restart
        // apart.
        Btn("StartButton", objective, "START", objective.OnButtonClick, Constants.TAG_BTN_OBJECTIVE_START);
        manager._objectiveScript = objective;
        manager._headerFooterScript = Label("HeaderFooter", canvas, "SNIPER", false).gameObject.AddComponent<HeaderFooter>();

        PauseScrene pause = Label("PauseScreen", canvas, "PAUSED", false).gameObject.AddComponent<PauseScrene>();
        pause.gpText = Label("PauseObjectiveText", pause, "");
        Btn("ResumeButton", pause, "RESUME", pause.OnButtonClick, Constants.TAG_BTN_PAUSE_RESUME);
        Btn("PauseHomeButton", pause, "HOME", pause.OnButtonClick, Constants.TAG_BTN_PAUSE_HOME);
        Btn("RestartButton", pause, "RESTART", pause.OnButtonClick, Constants.TAG_BTN_PAUSE_RESTART);
        manager._pauseScript = pause;

        // LevelFail and LevelComplete are two instances of the same LevelCompleteFail class. Only
        // the fail screen gets a hint text and a Retry button.
        LevelCompleteFail fail = Label("LevelFail", canvas, "MISSION FAILED", false).gameObject.AddComponent<LevelCompleteFail>();
        fail.gamePlayManager = manager;
        fail.txt_failHint = Label("FailHint", fail, "");
        Btn("FailRetryButton", fail, "RETRY", fail.OnButtonClick, Constants.TAG_BTN_LVLEND_RETRY);
        Btn("FailHomeButton", fail, "HOME", fail.OnButtonClick, Constants.TAG_BTN_LVLEND_HOME);
        // The skip button is untagged and calls the manager directly instead of going through
        // LevelCompleteFail.OnButtonClick.
        Btn("SkipButton", fail, "WATCH VIDEO TO SKIP", b => manager.WatchVideoToSkipLevel());
        manager._levelFailScript = fail;
        LevelCompleteFail complete = Label("LevelComplete", canvas, "MISSION COMPLETE", false).gameObject.AddComponent<LevelCompleteFail>();
        complete.gamePlayManager = manager;
        Btn("CompleteHomeButton", complete, "HOME", complete.OnButtonClick, Constants.TAG_BTN_LVLEND_HOME);
        Btn("NextButton", complete, "NEXT", complete.OnButtonClick, Constants.TAG_BTN_LVLEND_NEXT);
        manager._levelCompleteScript = complete;

        GameObject player = Make("Player");
        manager.sniper3DFPSMain = player;
        FPSPlayer fps = player.AddComponent<FPSPlayer>();
        fps.gamePlayManager = manager;
        manager.fpsPlayerScript = fps;
        // The chained assignment gives the manager and FPSPlayer the same PlayerWeapons instance.
        manager.playerWeapons = fps.PlayerWeaponsComponent = player.AddComponent<PlayerWeapons>();
        manager.inputControlHandler = player.AddComponent<InputControl>();
        manager.inputControlHandler.fireButton = fireButton;
        fps.WeaponBehaviourExtentionComponent = player.AddComponent<WeaponBehaviourExtention>();
        fps.WeaponBehaviourExtentionComponent.zoomScopeImage = Label("ZoomScopeImage", canvas, "SCOPE").gameObject;
        UpdateRainPosition rain = player.AddComponent<UpdateRainPosition>();
        // MainCamera is a child of Player, so it moves with him. Its MainCamera tag is what makes
        // Camera.main return it when Program aims.
        Camera mainCamera = Make("MainCamera", player).AddComponent<Camera>();
        mainCamera.tag = "MainCamera";
        // The camera sits 1.6 units above the player's origin.
        mainCamera.transform.localPosition = new Vector3(0f, 1.6f, 0f);
        fps.weaponCameraObj = Make("WeaponCamera", mainCamera);
        // The cameras array holds the main camera first and the weapon camera second.
        manager.cameras = new[] { mainCamera, fps.weaponCameraObj.AddComponent<Camera>() };
        manager.DeathCam = Label("DeathCam", canvas, "THE ENEMY'S VIEW OF YOUR BODY", false).gameObject;
        // Both skyboxes are bare named materials. Storm is the one level that sets isDay to false.
        manager._daySkyBox = new Material { name = "DaySky" };
        manager._nightSkyBox = new Material { name = "NightSky" };

        // One Bullet is built and shared as bulletPrefab by all four rifles.
        GameObject bullet = Bullet(mainCamera);
        manager.Weapons = new GameObject[4];
        manager.playerWeapons.weaponOrder = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // DeathGun i is an inactive object under Canvas, kept at the same index as Rifle i in
            // weaponOrder.
            manager.Weapons[i] = Make("DeathGun" + (i + 1), canvas, false);
            // The rifles are children of the main camera, so they turn with the view.
            WeaponBehavior gun = Make("Rifle" + (i + 1), mainCamera).AddComponent<WeaponBehavior>();
            // Each clip starts full, and the size grows by one per rifle: Rifle1 holds 5 bullets
            // and Rifle4 holds 8.
            gun.bulletsPerClip = gun.bulletsLeft = 5 + i;
            gun.inputControl = manager.inputControlHandler;
            gun.weaponEffects = gun.gameObject.AddComponent<WeaponEffects>();
            gun.weaponMesh = Make("Rifle" + (i + 1) + "Mesh", gun);
            gun.weaponMesh.AddComponent<Animation>();
            gun.muzzleFlash = Make("MuzzleFlash" + (i + 1), gun, false).transform;
            gun.bulletPrefab = bullet;
            manager.playerWeapons.weaponOrder[i] = gun.gameObject;
        }

        // The levels are listed in the same order as EconomyManager's arrays, whose objective
        // texts describe them one by one. Index 3 is Highway, paired with "Stop the getaway car".
        // Storm also fills in the rain objects on the player's UpdateRainPosition.
        var levels = new List<LevelScript> { Street(), Rooftops(mainCamera.transform), Hostage(), Highway(), Harbour(player.transform), Storm(player, rain) };
        // Every level's GameObject is inactive, because Level() makes it that way.
        manager._levelsArr = levels.ConvertAll(l => l.gameObject).ToArray();
        // Each spot is a child of its level, named after the level object, and placed at x equal
        // to the level's index. Harbour, at index 4, gets HarbourLevelPlayerSpot at (4, 6, 0).
        manager._playerTransforms = levels.ConvertAll(l => Place(Make(l.name + "PlayerSpot", l), levels.IndexOf(l), 6f, 0f).transform).ToArray();
    }

    // The bullet-time bullet: its clip's events trail it, slow time, send it at the enemy and drop its parts.
    static GameObject Bullet(Camera mainCamera)
    {
        // The bullet starts inactive under the main camera, 0.2 below and 0.6 ahead of it.
        GameObject go = Make("Bullet", mainCamera, false);
        go.transform.localPosition = new Vector3(0f, -0.2f, 0.6f);
        Bullet bullet = go.AddComponent<Bullet>();
        go.AddComponent<Rigidbody>();
        go.AddComponent<SphereCollider>().radius = 0.1f;
        // In the 0.5-second clip, DropBulletPart fires with intParameter 1 at 0.2 and with 0 at
        // 0.3. The last event, at 0.4, passes floatParameter 1 to SetTimeScale.
        go.AddComponent<Animation>().clip = Clip("BulletFlight", 0.5f, Event(0f, "ActiveTrail"), Event(0.1f, "TravelTowardsEnemy"),
            Event(0.2f, "DropBulletPart", 1), Event(0.3f, "DropBulletPart", 0), Event(0.4f, "SetTimeScale", 0, 1f));
        // The bullet camera follows 0.3 above and 1.5 behind the bullet. camStopDistance is 3.
        bullet.cam = Make("BulletCamera", go).AddComponent<Camera>();
        bullet.cam.transform.localPosition = new Vector3(0f, 0.3f, -1.5f);
        bullet.camStopDistance = 3f;
        bullet.bulletMesh = Make("BulletMesh", go, false);
        bullet.bulletMesh.AddComponent<MeshRenderer>();
        bullet.bulletTailObject = Make("BulletTrail", go, false);
        bullet.middlePart_Particle = Make("BulletMiddlePart", go, false);
        bullet.endPart_Particle = Make("BulletEndPart", go, false);
        return go;
    }

    static LevelScript Level(string name)
    {
        // Each level is an inactive root object named after its argument plus "Level": "Street"
        // gives StreetLevel.
        return Make(name + "Level", null, false).AddComponent<LevelScript>();
    }

    // A character: a body (tag Flesh) with its head (tag Head) as its first child, both on layer 15.
    static CharacterBehaviour Character(string name, LevelScript level, CharacterTypeEnum type, float x, float z)
    {
        // Place sets world coordinates. The body's centre is at height 1 and the head at 1.7,
        // above the same x and z.
        GameObject body = Place(Make(name, level), x, 1f, z);
        body.tag = "Flesh";
        body.layer = 15;
        body.AddComponent<CapsuleCollider>().radius = 0.45f;
        GameObject head = Place(Make(name + "Head", body), x, 1.7f, z);
        head.tag = "Head";
        head.layer = 15;
        CapsuleCollider headCollider = head.AddComponent<CapsuleCollider>();
        headCollider.radius = 0.2f;
        // The head collider is a trigger with radius 0.2, narrower than the body's 0.45, so it is
        // a separate target for headshots.
        headCollider.isTrigger = true;
        body.AddComponent<S3DCharacterDamage>();
        CharacterBehaviour character = body.AddComponent<CharacterBehaviour>();
        character.type = type;
        // The behaviour starts disabled, so the character stays still until it is enabled.
        character.enabled = false;
        // Only characters built here join _characters. The hostage level's Guard is made by hand
        // and is left out.
        level._characters.Add(body);
        return character;
    }

    static ExplosiveObject Explosive(GameObject parent, float radius)
    {
        // This 0.5 collider is what bullets hit. The blast radius passed in is separate and only
        // sets how far Explode reaches.
        parent.AddComponent<SphereCollider>().radius = 0.5f;
        ExplosiveObject explosive = parent.AddComponent<ExplosiveObject>();
        explosive.radius = radius;
        return explosive;
    }

    static LevelScript Street()
    {
        LevelScript level = Level("Street");
        CharacterBehaviour runner = Character("Robber1", level, CharacterTypeEnum.ENEMY, -6f, 30f);
        // Only Robber1 has an exit point, 40 units further along z, which is 40 seconds at the
        // default walkSpeed of 1 or 10 once alerted at runSpeed 4. The other characters here have
        // no exit point, so their Update returns at once.
        runner.exitPoint = Place(Make("Robber1Exit", level), -6f, 1f, 70f).transform;
        Character("Robber2", level, CharacterTypeEnum.ENEMY, 4f, 28f);
        Character("Police", level, CharacterTypeEnum.POLICE, 9f, 32f);
        Character("Civilian", level, CharacterTypeEnum.CIVILIAN, 0f, 36f);
        return level;
    }

    // The boss must die by a headshot; his bodyguard is the wrong guy; the enemy sniper's laser hunts the player.
    static LevelScript Rooftops(Transform mainCamera)
    {
        LevelScript level = Level("Rooftops");
        CharacterBehaviour boss = Character("Boss", level, CharacterTypeEnum.ENEMY, 0f, 40f);
        boss.HeadshotKill = true;
        // trueTarget is the boss, the target this level's objective demands. The bodyguard is an
        // enemy too.
        level.trueTarget = boss.gameObject;
        Character("Bodyguard", level, CharacterTypeEnum.ENEMY, 3f, 38f);
        CharacterBehaviour sniper = Character("Sniper", level, CharacterTypeEnum.ENEMY, -15f, 50f);
        // The rifle is half a unit in front of the sniper, toward the player's side of the map.
        GameObject rifle = Place(Make("SniperRifle", sniper), -15f, 1.5f, 49.5f);
        GameObject laser = Make("Laser", rifle);
        laser.transform.localPosition = new Vector3(0f, 0f, 0.5f);
        LineRenderer line = laser.AddComponent<LineRenderer>();
        LaserScopeCSharp scope = laser.AddComponent<LaserScopeCSharp>();
        scope.mainCamTransform = mainCamera;
        scope.PlayerHitSpawnPoints = Make("LaserTargets", rifle).transform;
        // The two laser points sit on opposite sides of LaserTargets: (-1, 0.5) and (1, -0.5).
        Make("LaserPoint0", scope.PlayerHitSpawnPoints).transform.localPosition = new Vector3(-1f, 0.5f, 0f);
        Make("LaserPoint1", scope.PlayerHitSpawnPoints).transform.localPosition = new Vector3(1f, -0.5f, 0f);
        scope.positionOfLaserHitting = Make("LaserHitPosition", rifle).transform;
        scope.positionOfLaserHitting.localPosition = new Vector3(0f, 0f, 2f);
        scope.PlayerHitSpawnPointsConvergeSpeed = 10f;
        StartFiring firing = rifle.AddComponent<StartFiring>();
        firing.parent = rifle.transform;
        firing.mainCamTransform = mainCamera;
        firing.laserHandler = scope;
        // SniperLineDrawing gets both ends, the laser and the LaserTargets object, plus the
        // LineRenderer it draws with.
        SniperLineDrawing drawing = rifle.AddComponent<SniperLineDrawing>();
        drawing.gameObject1 = laser;
        drawing.gameObject2 = scope.PlayerHitSpawnPoints.gameObject;
        drawing.line = line;
        // This link is how Alert on the sniper character reaches StartFiring.StartLaser.
        sniper.sniper = firing;
        return level;
    }

    static LevelScript Hostage()
    {
        LevelScript level = Level("Hostage");
        level.isHostageLevel = true;
        HostageMechanism hostage = level.gameObject.AddComponent<HostageMechanism>();
        hostage.hostageCharacterBehaviour = Character("Hostage", level, CharacterTypeEnum.CIVILIAN, 0f, 30f);
        // The kidnapper stands 1.5 to the side of the hostage and 0.5 behind.
        hostage.hostageTakerCharacterBehaviour = Character("Kidnapper", level, CharacterTypeEnum.ENEMY, 1.5f, 30.5f);
        GameObject guard = Place(Make("Guard", level), -6f, 1f, 32f);
        guard.tag = "Flesh";
        // The guard is built by hand: layer 13 instead of 15, no head, CharacterDamage instead of
        // S3DCharacterDamage, and no CharacterBehaviour.
        guard.layer = 13;
        guard.AddComponent<CapsuleCollider>().radius = 0.45f;
        guard.AddComponent<CharacterDamage>();
        return level;
    }

    static LevelScript Highway()
    {
        LevelScript level = Level("Highway");
        SimpleVehicle car = Place(Make("GetawayCar", level), -40f, 0.5f, 40f).AddComponent<SimpleVehicle>();
        // The car starts 80 units from its exit, on the same z and height.
        car.endPoint = Place(Make("HighwayExit", level), 40f, 0.5f, 40f).transform;
        car.speed = 4f;
        // The car stays disabled until the level enables it. Burst disables it again.
        car.enabled = false;
        GameObject tyre = Make("CarTyre", car);
        tyre.transform.localPosition = new Vector3(0f, -0.2f, -1.8f);
        tyre.AddComponent<SphereCollider>().radius = 0.4f;
        // The tyre is a child of the car, 1.8 behind and 0.2 below its centre, and points back at
        // the car so it can stop it.
        tyre.AddComponent<BurstTire>().vehicle = car;
        level.vehicles = new[] { car };
        return level;
    }

    // Two jeeps beside a fuel barrel, a drone on its way to the player, and a smuggler beside a gas tank.
    static LevelScript Harbour(Transform player)
    {
        LevelScript level = Level("Harbour");
        // The barrel's blast radius of 8 reaches both jeeps. Jeep1 at (9, 1, 38) and Jeep2 at (2,
        // 1, 39) are each about 5.02 from (5, 0.5, 35), so Explode destroys both and raises
        // OnDestroyAllVehicles.
        Explosive(Place(Make("FuelBarrel", level), 5f, 0.5f, 35f), 8f);
        foreach (var jeep in new[] { Place(Make("Jeep1", level), 9f, 1f, 38f), Place(Make("Jeep2", level), 2f, 1f, 39f) })
        {
            jeep.AddComponent<SphereCollider>().radius = 1.2f;
            jeep.AddComponent<SimpleVehicle>().enabled = false;
        }
        GameObject drone = Place(Make("Drone", level), 0f, 8f, 60f);
        drone.tag = "Drone";
        drone.layer = 24;
        // The drone's own explosive has radius 1 and a trigger collider. Its Explode raises
        // OnDroneDestroyed instead of OnDestroyAllVehicles.
        Explosive(drone, 1f).GetComponent<SphereCollider>().isTrigger = true;
        level.drone = drone.AddComponent<Drone>();
        level.drone.player = player;
        // The drone waits disabled until the level starts. It then flies at the player and raises
        // OnDroneCameraCaught within 5 units.
        level.drone.enabled = false;
        Character("Smuggler", level, CharacterTypeEnum.ENEMY, -10f, 30f);
        // The gas tank is about 2.29 from the smuggler, well inside its radius of 4, so its blast
        // kills him. He is about 15.8 from the fuel barrel, which is beyond that barrel's reach of
        // 8.
        Explosive(Place(Make("GasTank", level), -8f, 0.5f, 29f), 4f);
        return level;
    }

    // The night level: rain that follows the player and lightning around him.
    static LevelScript Storm(GameObject player, UpdateRainPosition rain)
    {
        LevelScript level = Level("Storm");
        level.isDay = false;
        Character("Dealer", level, CharacterTypeEnum.ENEMY, 0f, 35f);
        // The rain objects hang at heights 20 and 8 and are handed to the player's
        // UpdateRainPosition.
        rain.rainObj = Place(Make("Rain", level), 0f, 20f, 0f);
        rain.rainCloseObj = Place(Make("RainClose", level), 0f, 8f, 0f);
        LightningStrike lightning = Make("Lightning", level).AddComponent<LightningStrike>();
        lightning.playerObj = player;
        // The bounds form a box ahead of the player: x from -30 to 30, y from 20 to 40 and z from
        // 40 to 80.
        lightning.minX = -30f;
        lightning.maxX = 30f;
        lightning.minY = 20f;
        lightning.maxY = 40f;
        lightning.minZ = 40f;
        lightning.maxZ = 80f;
        // Each clip is added under the same name it carries, so it can be played by that name.
        lightning.gameObject.AddComponent<Animation>().AddClip(Clip("lighting", 0.2f), "lighting");
        lightning.mainLight = Make("MoonLight", level);
        lightning.mainLight.AddComponent<Animation>().AddClip(Clip("light_intensity", 0.2f), "light_intensity");
        level.lightningStrike = lightning;
        return level;
    }
}
