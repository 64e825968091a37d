/*
 * Drives GamePlayScene through the Play helper, which resets the session statics, captures console
 * output and runs player-style commands. The tests then check the printed screen text, log lines
 * and object state. Play.Run returns only what was printed since the previous Run, so where the
 * Run calls fall decides which lines each assertion sees. Waits are in scaled seconds, and pairs
 * of waits such as 2.9 then 0.2 bracket when a delayed event must fire.
 */
using SingleSceneTemplate;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    [Fact]
    public void LevelStartPlacesThePlayerAndShowsTheObjectiveWithTheGunsZoomAndTheSky()
    {
        // Level index 5 with gun 2; the log counts levels from one, so index 5 is expected to show
        // as "Level 6".
        Play.Start("GamePlayScene", 5, 2);
        string shown = Play.Run("wait 0.2", "screen");
        Assert.Contains("[ads] LogScreen Level 6 Started", shown);
        Assert.Contains("ObjectiveText: " + EconomyManager._objectiveTxts[5], shown);
        Assert.Contains("CoinsText: 350", shown);
        Assert.Contains("XPText: 175", shown);
        Assert.Equal("(5.0, 6.0, 0.0)", Play.Get("Player").transform.position.ToString());
        // The zoom factor is expected to follow the selected gun, here 7 for gun 2.
        Assert.Equal(7f, Play.Get<GamePlayUIManager>("HUD")._sliderController.sliderXFactorValue);
        Assert.Equal("NightSky", RenderSettings.skybox.name);
        Assert.Equal("6/6", Play.Get<Text>("AmmoText").text);
        Assert.Equal("0/1", Play.Get<Text>("KillsText").text);
        // The weapon camera stays off while the objective screen is up; the next test shows it
        // turning on after StartButton.
        Assert.False(Play.Get("WeaponCamera").activeSelf);
    }

    [Fact]
    public void ObjectiveStartShowsTheHudAndWeaponCameraAndSetsTheLevelGoing()
    {
        Play.Start("GamePlayScene");
        string shown = Play.Run("click StartButton", "wait 1", "screen");
        Assert.Contains("[audio] play GamePlayMusic", shown);
        Assert.Contains("KillsText: 0/2", shown);
        Assert.DoesNotContain("ObjectiveText", shown);
        Assert.True(Play.Get("WeaponCamera").activeInHierarchy);
        Assert.True(Play.Get<CharacterBehaviour>("Robber1").enabled);
        // After one second Robber1 is expected beyond z 30.5, so its behaviour moves it once the
        // level is going.
        Assert.True(Play.Get("Robber1").transform.position.z > 30.5f);
    }

    [Fact]
    public void FiringCountsBulletsAndAFirstMissSoundsTheAlertThenAlertsEveryone()
    {
        Play.Level(0);
        string shot = Play.Run("press FireButton", "release FireButton", "screen");
        Assert.Contains("AmmoText: 4/5", shot);
        Assert.Contains("[audio] play AlertSound", shot);
        // A second miss must not replay the alert sound, and 1.9 s later the police are still
        // unalerted.
        Assert.DoesNotContain("AlertSound", Play.Run("press FireButton", "release FireButton", "wait 1.9"));
        Assert.False(Play.Get<CharacterBehaviour>("Police").isAlerted);
        // After 0.2 s more, about 2.1 s after the shots, the police are alerted, so the spread
        // alert lands between the two waits.
        Play.Run("wait 0.2");
        Assert.True(Play.Get<CharacterBehaviour>("Police").isAlerted);
        // Two shots leave 3 in the rifle, one below the 4 the ammo text showed after the first.
        Assert.Equal(3, Play.Get<WeaponBehavior>("Rifle1").bulletsLeft);
    }

    [Fact]
    public void AMissOnAHostageLevelIsAWastedBullet()
    {
        Play.Level(2);
        Assert.Contains("FailHint: " + Constants.LevelFailHintTexts(Constants.LevelFailHintEnum.WASTED_BULLET),
            Play.Run("press FireButton", "release FireButton", "wait 1.6", "screen"));
    }

    [Fact]
    public void ZoomSliderShowsTheGunsZoomOnTheHud()
    {
        Play.Level(0, 4);
        // With gun 4 the text reads 11.0x at slider value 1 and at 2 alike, so it is expected to
        // show the gun's zoom and not the slider position.
        Assert.Contains("ZoomText: 11.0x", Play.Run("slide ZoomSlider 1", "screen"));
        Assert.Contains("ZoomText: 11.0x", Play.Run("slide ZoomSlider 2", "screen"));
    }

    [Fact]
    public void PauseStopsTimeAndResumeHomeAndRestartGoWhereTheyShould()
    {
        Play.Level(0);
        string paused = Play.Run("click PauseButton", "screen");
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("PauseObjectiveText: " + EconomyManager._objectiveTxts[0], paused);
        Assert.Contains("[audio] pause GamePlayMusic", paused);
        Assert.Contains("[ads] ShowAd 3", paused);
        Assert.Contains("[audio] unpause GamePlayMusic", Play.Run("click ResumeButton"));
        Assert.Equal(1f, Time.timeScale);
        // Restart reloads the scene and must put the time scale back to 1, because the pause left
        // it at 0.
        Assert.Contains("[scene] GamePlayScene", Play.Run("click PauseButton", "click RestartButton", "wait 0.1"));
        Assert.Equal(1f, Time.timeScale);
        // The reloaded scene opens on its objective screen, so StartButton must come before
        // PauseButton can be reached.
        string home = Play.Run("click StartButton", "click PauseButton", "click PauseHomeButton", "wait 0.1", "screen");
        Assert.Contains("[scene] MenuScene", home);
        Assert.Contains("MainMenu: MAIN MENU", home);
    }

    [Fact]
    public void APlayerHitShowsHealthAndDeathByGunfireFailsTheLevel()
    {
        Play.Level(0);
        FPSPlayer player = Play.Get<FPSPlayer>("Player");
        player.ApplyDamage(30f, null, false);
        // After 30 damage the filler reads 0.7, which fits remaining health over 100; a hit that
        // does not kill shows no blood image.
        Assert.Equal(0.7f, Play.Get<Image>("HealthFiller").fillAmount, 3);
        Assert.False(Play.Get("BloodImage").activeSelf);
        // Another 80 brings the total to 110, more than the 70 left, so the player dies and the
        // death views show.
        player.ApplyDamage(80f, null, false);
        string shown = Play.Run("screen");
        Assert.Contains("BloodImage: ", shown);
        Assert.Contains("MirrorImage: ", shown);
        Assert.Contains("DeathCam: ", shown);
        Assert.True(Play.Get("DeathGun1").activeSelf);
        Assert.Contains("FailHint: " + Constants.LevelFailHintTexts(Constants.LevelFailHintEnum.PLAYER_DEATH), Play.Run("wait 2.1", "screen"));
    }

    [Fact]
    public void TheEnemySnipersLaserKillsThePlayer()
    {
        Play.Level(1);
        // On level index 1 a miss sets off the enemy sniper, whose laser is on 2.1 s later.
        string shown = Play.Run("press FireButton", "release FireButton", "wait 2.1");
        Assert.True(Play.Get<LineRenderer>("Laser").enabled);
        LaserScopeCSharp scope = Play.Get<LaserScopeCSharp>("Laser");
        string firstPoint = scope.targetSpawnPoint.name;
        Play.Run("wait 5");
        Assert.NotEqual(firstPoint, scope.targetSpawnPoint.name);
        // Within 15 s more the laser kills the player, which is expected to bring vibration,
        // breaking glass, the sniper death hint and zero hit points.
        shown = Play.Run("wait 15", "screen");
        Assert.Contains("[vibrate]", shown);
        Assert.Contains("[audio] play GlassBreakSound", shown);
        Assert.Contains("MirrorImage: ", shown);
        Assert.Contains("FailHint: " + Constants.LevelFailHintTexts(Constants.LevelFailHintEnum.SNIPER_DEATH), shown);
        Assert.Equal(0f, Play.Get<FPSPlayer>("Player").hitPoints);
    }

    [Fact]
    public void EndScreensShowAfterTheirDelaysAndTheirButtonsGoOn()
    {
        Play.Level(3);
        // The tyre shot on level index 3 completes the level, but not within 2.9 s; the complete
        // screen shows by 3.1 s.
        string won = Play.Run("aim CarTyre", "press FireButton", "release FireButton", "wait 2.9", "screen");
        Assert.DoesNotContain("LevelComplete", won);
        won = Play.Run("wait 0.2", "screen");
        Assert.Contains("LevelComplete: MISSION COMPLETE", won);
        Assert.Contains("[audio] play LevelCompleteSound", won);
        Assert.True(Play.Get("HighwayLevel").activeSelf);
        Assert.Contains("[ads] ShowAd 2", Play.Run("wait 1"));
        Assert.False(Play.Get("HighwayLevel").activeSelf);
        string next = Play.Run("click NextButton", "wait 0.1", "screen");
        // Next moves the level number from 3 to 4 and opens level selection.
        Assert.Equal(4, SessionManager.currentLevelNumber);
        Assert.Contains("LevelSelection: SELECT LEVEL", next);

        Play.Level(5);
        // After level index 5 is completed, Next submits the kill score and sets the level number
        // back to 0.
        Play.Run("aim DealerHead", "press FireButton", "release FireButton", "wait 12");
        Assert.Contains("[ads] SubmitScore leaderboard_total_kills 1", Play.Run("click NextButton"));
        Assert.Equal(0, SessionManager.currentLevelNumber);
    }

    [Fact]
    public void FailScreenRetriesGoesHomeAndSkipsToTheNextLevel()
    {
        // Killing the police and waiting past 3 s brings up the fail screen; all three cases below
        // start from it.
        string[] policeKill = { "aim Police", "press FireButton", "release FireButton", "wait 3.1" };
        Play.Level(0);
        Play.Run(policeKill);
        Assert.Contains("[scene] GamePlayScene", Play.Run("click FailRetryButton", "wait 0.1"));
        Assert.Equal(0, SessionManager.currentLevelNumber);
        Play.Run("click StartButton");
        Play.Run(policeKill);
        string home = Play.Run("click FailHomeButton", "wait 0.1", "screen");
        Assert.Contains("[ads] ShowAd 1", home);
        Assert.Contains("MainMenu: MAIN MENU", home);
        Play.Level(0);
        Play.Run(policeKill);
        // Skip from level index 0 starts the next level, which is logged from one as Level 2, and
        // stores 1 as the unlocked level.
        string skipped = Play.Run("click SkipButton", "wait 0.1", "screen");
        Assert.Contains("[ads] LogScreen Level 2 Started", skipped);
        Assert.Equal(1, PlayerPrefs.GetInt(Constants.levelsUnlocked, 0));
    }
}
