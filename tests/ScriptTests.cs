/*
 * Tests single scripts: sound, camera switching, the frame-time label, mouse placement, scene
 * loaders, the enemy sniper's rifle and laser, the chopper intro, weather, the unscaled timer,
 * weapon prefs and the weapon model. Most of these tests start a scene, step it with waits and
 * read components straight from the scene. The timer, prefs and weapon model tests call the
 * classes directly. Play is imported statically, so Start, Run, Level, Get and Shoot here all
 * refer to Play's members.
 */
using System.Text.RegularExpressions;
using SingleSceneTemplate;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Play;

public class ScriptTests
{
    [Fact]
    public void SoundManagerKeepsVolumesInPlayerPrefsAndPlaysMusicAndEffects()
    {
        Start("MenuScene");
        PlayerPrefs.SetFloat(Constants.music, 0.3f);
        // Reloading after setting the pref shows that SoundManager reads its volumes from prefs
        // when the scene loads.
        SceneManager.LoadScene("MenuScene");
        Run("wait 0.1");
        SoundManager sound = SoundManager.Instance;
        Assert.Equal(0.3f, sound.gamePlay.volume);
        // With no sound pref set, the effects volume starts at 0.8.
        Assert.Equal(0.8f, sound.SoundVolume);
        sound.SoundVolume = 0.5f;
        Assert.Equal(0.5f, PlayerPrefs.GetFloat(Constants.sound));
        SoundManager.SetMusic(SoundManager.Music.GamePlay, SoundManager.MusicState.Pause);
        SoundManager.SetMusic(SoundManager.Music.GamePlay, SoundManager.MusicState.UnPause);
        SoundManager.SetMusic(SoundManager.Music.MainMenu, SoundManager.MusicState.Stop);
        SoundManager.PlayFX(SoundManager.FX.HumanHit);
        SoundManager.StopFX(SoundManager.FX.Scratch);
        SoundManager.StopFX(SoundManager.FX.HeadShot);
        string played = Run();
        // The pattern must end at the scratch stop, so StopFX for HeadShot prints nothing here; a
        // human hit plays one of two sounds.
        Assert.Matches("pause GamePlayMusic\\s+.*unpause GamePlayMusic\\s+.*stop MenuMusic\\s+.*play HumanHitSound[12]\\s+.*stop ScratchSound\\s*$", played);
        // The hit sound is expected at the 0.5 set above, on one of the two sources.
        Assert.Contains(0.5f, new[] { sound.humanHitSounds[0].volume, sound.humanHitSounds[1].volume });
    }

    [Fact]
    public void CameraSwitchShowsOneCameraAtATimeAndWraps()
    {
        Start("GameScene-Experiments");
        Assert.Contains("CameraName: FrontCamera", Run("screen"));
        Assert.Contains("CameraName: TopCamera", Run("click NextCameraButton", "screen"));
        Assert.False(Get("FrontCamera").activeSelf);
        Assert.True(Get("TopCamera").activeSelf);
        // Two more clicks bring it back to the front camera.
        Assert.Contains("CameraName: FrontCamera", Run("click NextCameraButton", "click NextCameraButton", "screen"));
    }

    [Fact]
    public void FpsDisplayLabelsTheFrameTime()
    {
        Level(0);
        Assert.Matches(new Regex("^\\d+\\.\\d ms \\(\\d+ fps\\)$", RegexOptions.Multiline), Run("wait 1", "screen"));
        // At a steady 60 fps the label reads 16.7 ms, which is 1000 / 60 rounded to one decimal.
        Assert.Contains("16.7 ms (60 fps)", Run("wait 2", "screen"));
    }

    [Fact]
    public void PlaceTargetWithMousePutsTheTargetAboveTheClickedFloor()
    {
        Start("GameScene-Experiments");
        Run("mouse 960 540");
        // The click hits the floor, and the target is placed 1.5 above it at the origin.
        Assert.Equal("(0.0, 1.5, 0.0)", Get("Target").transform.position.ToString());
    }

    [Fact]
    public void LevelResetTestSceneAndTheLoadersReloadOpenAndSpawn()
    {
        Start("GameScene-Experiments");
        Assert.True(Get("MenuUI(Clone)").activeInHierarchy);
        Assert.Contains("[scene] GameScene-Experiments", Run("click ResetButton"));
        Assert.Contains("[scene] GameScene-Experiments", Run("click RestartSceneButton"));
        Assert.Contains("[url] https://example.com/sniper", Run("click WebsiteButton"));
        // Stopping time first shows that the menu loader sets the time scale back to 1.
        Time.timeScale = 0f;
        Assert.Contains("[scene] MenuScene", Run("click MenuSceneButton"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void SniperLineFollowsItsEndsAndTheRifleFacesTheCameraWithItsLaserOnThenOff()
    {
        Level(1);
        Run("wait 0.1");
        Transform rifle = Get("SniperRifle").transform;
        Transform camera = Get("MainCamera").transform;
        // Stepping along rifle.forward by the distance from the rifle to the camera must land
        // within 0.01 of the camera, so the rifle is pointing at the camera.
        Assert.True(Vector3.Distance(rifle.position + rifle.forward * Vector3.Distance(rifle.position, camera.position), camera.position) < 0.01f);
        LineRenderer line = Get<LineRenderer>("Laser");
        Assert.False(line.enabled);
        Run("press FireButton", "release FireButton", "wait 3");
        Assert.True(line.enabled);
        // Once the laser is on, its two points follow the Laser and LaserTargets objects.
        Assert.Equal(Get("Laser").transform.position.ToString(), line.positions[0].ToString());
        Assert.Equal(Get("LaserTargets").transform.position.ToString(), line.positions[1].ToString());
        Shoot("SniperHead", "wait 9");
        // A head shot on the sniper removes the laser object within 9 s.
        Assert.Null(Host.Find("Laser"));
    }

    [Fact]
    public void ChopperIntroRunsTheRunnerThenFliesWithTheGuns()
    {
        Start("GameScene-Experiments");
        Run("wait 2.3");
        Assert.False(Get<MeshRenderer>("GunMesh1").enabled);
        Run("wait 3");
        // By 5.3 s the third-person parent sits at height 0.33; by 9.4 s the guns show and the
        // runner and chopper camera are off.
        Assert.Equal(0.33f, Get("TPCParent").transform.position.y);
        Run("wait 4.1");
        Assert.True(Get<MeshRenderer>("GunMesh7").enabled);
        Assert.True(Get<SkinnedMeshRenderer>("GunMesh10").enabled);
        Assert.False(Get("TPCPlayer").activeSelf);
        Assert.False(Get("ChopperCamera").activeSelf);
        Run("wait 6");
        Assert.Equal("(30.0, 25.0, 30.0)", Get("Chopper").transform.position.ToString());
    }

    [Fact]
    public void LightningStrikesInBurstsAroundThePlayerOnceTheNightLevelStarts()
    {
        Start("GamePlayScene", 5);
        Run("wait 6");
        // Without StartButton no strike happens, so the lightning stays at the origin even after 6
        // s.
        Assert.Equal("(0.0, 0.0, 0.0)", Get("Lightning").transform.position.ToString());
        Run("click StartButton", "wait 8");
        Vector3 strike = Get("Lightning").transform.position;
        Assert.InRange(strike.y, 26f, 46f);
        Assert.InRange(strike.z, 40f, 80f);
        // Once the night level starts, a strike falls within these height and depth bands and
        // tints the sky.
        Assert.Equal(0.5f, RenderSettings.skybox.colors["_Tint"].r);
        Run("wait 30");
        // The unchanged position 30 s later means no strike happened in that gap between bursts.
        Assert.Equal(strike.ToString(), Get("Lightning").transform.position.ToString());
    }

    [Fact]
    public void RainFollowsThePlayerAcrossKeepingItsHeight()
    {
        Level(5);
        Run("wait 0.1");
        // The player stands at x 5; both rain objects take that x and keep their heights of 20 and
        // 8.
        Assert.Equal("(5.0, 20.0, 0.0)", Get("Rain").transform.position.ToString());
        Assert.Equal("(5.0, 8.0, 0.0)", Get("RainClose").transform.position.ToString());
    }

    [Fact]
    public void UnscaledTimerCountsRealTimeLessPausesAndTogglesOncePerDuration()
    {
        Start("LoadingScene");
        UnscaledTimer timer = new GameObject("Timer").AddComponent<UnscaledTimer>();
        Assert.Equal(-1, timer.GetElapsedTime());
        timer.SetTimeDuration(2f);
        timer.StartTimer();
        Time.timeScale = 0f;
        // A time scale of 0 does not stop the timer. It counts 3 s, leaves out the 5 s paused and
        // adds 1.1 s, for 4.1.
        Program.Wait(3f);
        timer.pause();
        Program.Wait(5f);
        timer.resume();
        Program.Wait(1.1f);
        Assert.Equal(4.1f, timer.GetElapsedSeconds(), 1);
        // 4.1 s is past the 2 s duration, so Toggle returns true once and false on the next call.
        Assert.True(timer.Toggle());
        Assert.False(timer.Toggle());
        timer.Stop();
        // Stop leaves the elapsed time in whole seconds, so 4.1 gives 4.
        Assert.Equal(4, timer.GetElapsedTime());
    }

    [Fact]
    public void PlayerPrefManagerMarksAWeaponUpgraded()
    {
        Start("LoadingScene");
        Assert.Equal(0, PlayerPrefManager.getUpdateIndexOfWeapon(2));
        PlayerPrefManager.saveUpdateIndexOfWeapon(2);
        Assert.Equal(1, PlayerPrefManager.getUpdateIndexOfWeapon(2));
        Assert.Equal(0, PlayerPrefManager.getUpdateIndexOfWeapon(1));
    }

    [Fact]
    public void WeaponModelAddsZoomClipAndPriceAndDescribesAWeapon()
    {
        // Zoom is 2 + 1 = 3, clip 5 + 2 = 7 and price 300 + 200 = 500, while range and fire rate
        // are expected to be 0.
        WeaponModel.Attributes sum = new WeaponModel.Attributes(2f, 100f, 1f, 5f, 300) + new WeaponModel.Attributes(1f, 50f, 3f, 2f, 200);
        Assert.Equal(new[] { 3f, 0f, 0f, 7f, 500f }, new[] { sum.ZOOM, sum.RANGE, sum.FIRERATE, sum.CLIPSIZE, sum.PRICE });
        WeaponModel.Weapon weapon = new WeaponModel.Weapon { id = "w1", name = "Rifle", description = "Long range", weaponAtributes = new[] { sum } };
        Assert.StartsWith("ID : w1\nName : Rifle\nDescription : Long range\n", weapon.ToString());
    }
}
