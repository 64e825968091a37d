/*
 * Exercises MenuScene and LoadingScene through the Play helper. Clicks move between the main menu,
 * about, level selection and store panels, and the "screen" command lists the named texts that are
 * visible. Playing a level passes through LoadingScene, which then loads the scene the session
 * names. Some tests change session statics after Play.Start and then reload a scene, so that the
 * scene reads the new values when it loads.
 */
using SingleSceneTemplate;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
    [Fact]
    public void OpeningTheMenuRestoresTimeLoadsTheEconomyAndShowsTheSessionScreen()
    {
        Play.Start("MenuScene");
        // Nulling the kill counts and stopping time let the reload show that the menu restores
        // both of them on load.
        EconomyManager._killCountArr = null;
        Time.timeScale = 0f;
        // Screen number 2 makes the menu open on the store and not the main menu.
        SessionManager.screenNo = 2;
        SceneManager.LoadScene("MenuScene");
        string shown = Play.Run("wait 0.1", "screen");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(6, EconomyManager._killCountArr.Length);
        Assert.Contains("[audio] play MenuMusic", shown);
        Assert.Contains("StoreHeader: ", shown);
        Assert.DoesNotContain("MainMenu: ", shown);
    }

    [Fact]
    public void MainMenuOpensLevelSelectionAboutAchievementsAndLeaderboards()
    {
        Play.Start("MenuScene");
        Assert.Contains("[ads] ShowAchievements", Play.Run("click AchievementsButton"));
        Assert.Contains("[ads] ShowLeaderboards", Play.Run("click LeaderboardsButton"));
        string about = Play.Run("click AboutButton", "screen");
        Assert.Contains("AboutUS: ABOUT US", about);
        Assert.Contains("AboutHeader: ", about);
        Assert.DoesNotContain("MainMenuHeader: ", about);
        string levels = Play.Run("click AboutBackButton", "click PlayButton", "screen");
        Assert.Contains("LevelSelection: SELECT LEVEL", levels);
        Assert.DoesNotContain("MainMenu: ", levels);
    }

    [Fact]
    public void LevelSelectionPlaysThroughTheLoadingSceneOpensTheStoreAndGoesBack()
    {
        Play.Start("MenuScene");
        Assert.Contains("Store: STORE", Play.Run("click PlayButton", "click StoreButton", "screen"));
        Assert.Contains("MainMenu: MAIN MENU", Play.Run("click StoreBackButton", "click LevelBackButton", "screen"));
        string played = Play.Run("click PlayButton", "click LevelPlayButton", "wait 0.1");
        // Both loads happen within 0.1 s, LoadingScene first; carriage returns are removed so the
        // match holds for either line ending.
        Assert.Contains("[scene] LoadingScene\n[scene] GamePlayScene", played.Replace("\r", ""));
    }

    [Fact]
    public void StoreChoosesTheGunRefreshesPlaysAndGoesBack()
    {
        Play.Start("MenuScene");
        // Clicking Gun3 sets the selected gun index to 3, and refresh keeps the store open.
        string store = Play.Run("click PlayButton", "click StoreButton", "click Gun3", "click RefreshButton", "screen");
        Assert.Equal(3, SessionManager.currentSelectedGunIndex);
        Assert.Contains("StoreHeader: ", store);
        Assert.Contains("LevelSelection: SELECT LEVEL", Play.Run("click StoreBackButton", "screen"));
        string played = Play.Run("click StoreButton", "click StorePlayButton", "wait 0.1");
        Assert.Contains("[scene] LoadingScene\n[scene] GamePlayScene", played.Replace("\r", ""));
    }

    [Fact]
    public void AboutShowsMoreAppsAndGoesBack()
    {
        Play.Start("MenuScene");
        Assert.Contains("[ads] MoreApps", Play.Run("click AboutButton", "click MoreAppsButton"));
        string back = Play.Run("click AboutBackButton", "screen");
        Assert.DoesNotContain("AboutUS: ", back);
        Assert.Contains("MainMenuHeader: ", back);
    }

    [Fact]
    public void LoadingSceneLoadsTheSceneThatTheSessionNames()
    {
        Play.Start("MenuScene");
        // LoadingScene is expected to load whatever scene this names, here MenuScene.
        SessionManager.loadingSceneIndex = Constants.SceneNameEnum.MenuScene;
        SceneManager.LoadScene("LoadingScene");
        Assert.Contains("[scene] LoadingScene\n[scene] MenuScene", Play.Run("wait 0.1").Replace("\r", ""));
    }
}
