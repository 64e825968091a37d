/*
 * Shoots named targets on each level with Play.Shoot and checks the kill count, the level
 * completion or the fail hint that follows. The hint enum is imported statically, and Hint builds
 * the expected "FailHint: " line. A fail hint is expected by about 3.1 s after the shot. A
 * slow-motion last shot needs about 12 s before the complete screen shows.
 */
using UnityEngine;
using Xunit;
using static Play;
using static SingleSceneTemplate.Constants.LevelFailHintEnum;

public class TargetTests
{
    [Fact]
    public void SniperTargetDeathsAreCountedOrFailTheLevelWithTheirHint()
    {
        Level(0);
        Assert.Contains("KillsText: 1/2", Shoot("Robber2", "screen"));
        // Shooting the dead Robber2 again leaves the count at 1 of 2.
        Assert.Contains("KillsText: 1/2", Shoot("Robber2", "wait 3", "screen"));
        Assert.Contains("LevelComplete: MISSION COMPLETE", Shoot("Robber1Head", "wait 12", "screen"));
        Level(0);
        // A police kill fails the level, but not before 2.9 s; the hint is up by 3.1 s.
        Assert.DoesNotContain("LevelFail", Shoot("Police", "wait 2.9", "screen"));
        Assert.Contains(Hint(POLICE_KILL), Run("wait 0.2", "screen"));
        Level(0);
        Shoot("Police");
        Shoot("Robber2");
        // The last enemy dies within a second of the police officer, as a hit with no slow motion.
        Get<S3DCharacterDamage>("Robber1").ApplyDamage(100f, Vector3.zero, Vector3.zero, null, true, false);
        // Even with every enemy dead, the police kill still fails the level.
        Assert.Contains(Hint(POLICE_KILL), Run("wait 3.1", "screen"));
        Level(0);
        Assert.Contains(Hint(INNOCENTKILL), Shoot("Civilian", "wait 3.1", "screen"));
        Level(1);
        Assert.Contains(Hint(WRONG_GUY), Shoot("Bodyguard", "wait 12", "screen"));
        Level(1);
        // A body shot on the boss fails with the headshot hint, so this target must die by a head
        // shot.
        Assert.Contains(Hint(HEADSHOT), Shoot("Boss", "wait 3.1", "screen"));
        Level(4);
        // The gas tank on level index 4 explodes and kills the smuggler, and that fails the level.
        Assert.Contains(Hint(EXPLODED_KILL), Shoot("GasTank", "wait 3.1", "screen"));
        Assert.True(Get<CharacterBehaviour>("Smuggler").isExploded);
    }

    [Fact]
    public void OnAHostageLevelTheHostagesDeathAlertsTheKidnapperAndTheKidnappersDeathTheHostage()
    {
        Level(2);
        // The hostage's death counts as an innocent kill and alerts the kidnapper; killing the
        // kidnapper in turn alerts the hostage.
        Assert.Contains(Hint(INNOCENTKILL), Shoot("Hostage", "wait 12", "screen"));
        Assert.True(Get<CharacterBehaviour>("Kidnapper").isAlerted);
        Level(2);
        Assert.Contains("LevelComplete: MISSION COMPLETE", Shoot("KidnapperHead", "wait 12", "screen"));
        Assert.True(Get<CharacterBehaviour>("Hostage").isAlerted);
    }

    [Fact]
    public void AnNpcsDeathIsCountedAndWhileTheHostageLivesFailsTheLevel()
    {
        Level(2);
        // The guard's death is counted, yet while the hostage lives it fails the level and no
        // completion follows.
        string shown = Shoot("Guard", "wait 9", "screen");
        Assert.Equal(1, Get<LevelScript>("HostageLevel").killCount);
        Assert.Contains(Hint(RESCUE_HOSTAGE_FIRST), shown);
        Assert.DoesNotContain("LevelComplete", Run("wait 3", "screen"));
    }

    [Fact]
    public void EscapesOfACharacterTheCarAndTheDronesCameraFailTheLevel()
    {
        Level(0);
        // Left alone, level 0 runs 38 s without failing and fails with the work-done hint by 43.5
        // s.
        Assert.DoesNotContain("LevelFail", Run("wait 38", "screen"));
        Assert.Contains(Hint(WORK_DONE), Run("wait 5.5", "screen"));
        Level(0);
        Assert.Contains(Hint(CRIMINAL_ESCAPED), Shoot("Robber1Exit", "wait 15", "screen"));
        Level(3);
        // The getaway car escapes by 23.5 s; on level index 4 the drone's camera catches the
        // player by 31 s.
        Assert.Contains(Hint(CRIMINAL_CAR_ESCAPED), Run("wait 23.5", "screen"));
        Level(4);
        Assert.Contains(Hint(DRONE_CAUGHT), Run("wait 31", "screen"));
    }

    [Fact]
    public void TheTyreStopsTheCarAndExplosionsCountTheJeepsAndTheDrone()
    {
        Level(3);
        // The tyre shot raises no alert, and the car does not move after it stops.
        Assert.DoesNotContain("[audio] play AlertSound", Shoot("CarTyre", "wait 1"));
        Vector3 stopped = Get("GetawayCar").transform.position;
        Assert.Contains("LevelComplete: MISSION COMPLETE", Run("wait 2.1", "screen"));
        Assert.Equal(stopped.ToString(), Get("GetawayCar").transform.position.ToString());
        Level(4);
        // The fuel barrel counts 1 of 2 and destroys both jeeps; the drone brings the count to 2.
        Assert.Contains("KillsText: 1/2", Shoot("FuelBarrel", "screen"));
        Assert.Null(Host.Find("Jeep1"));
        Assert.Null(Host.Find("Jeep2"));
        Assert.Contains("LevelComplete: MISSION COMPLETE", Shoot("Drone", "wait 12", "screen"));
        Assert.Equal(2, Get<LevelScript>("HarbourLevel").killCount);
    }

    [Fact]
    public void TheLastShotFliesInSlowMotionAndHitsTheHead()
    {
        Level(0);
        Shoot("Robber2");
        // The last enemy's head shot runs at time scale 0.1, with the HUD hidden, the player
        // invulnerable and the bullet under its holder.
        string shot = Shoot("Robber1Head", "wait 1");
        Assert.Contains("[audio] play SlowMoSound", shot);
        Assert.Equal(0.1f, Time.timeScale);
        Assert.False(Get("HUD").activeSelf);
        Assert.True(Get<FPSPlayer>("Player").invulnerable);
        Assert.Equal("BulletHolder", Get("Bullet").transform.parent.name);
        shot = Run("wait 8");
        // When the bullet lands, the bullet camera is detached, the achievements unlock and the
        // head collider and layer are cleared.
        Assert.Null(Get("BulletCamera").transform.parent);
        Assert.Contains("[audio] play HeadShotSound", shot);
        Assert.Contains("[ads] UnlockAchievement achievement_first_headshot", shot);
        Assert.Contains("[ads] UnlockAchievement achievement_first_kill", shot);
        Assert.False(Get<CapsuleCollider>("Robber1Head").enabled);
        Assert.Equal(0, Get("Robber1").layer);
        Assert.True(Get<CharacterBehaviour>("Robber1").isDead);
        Assert.Contains("LevelComplete: MISSION COMPLETE", Run("wait 2", "screen"));
    }
}
