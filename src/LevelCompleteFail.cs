using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One end screen, used twice: as the fail screen and as the complete screen.
/// </summary>
public class LevelCompleteFail : MonoBehaviour
{
    public delegate void LevelEndBtnEvent(Button btn);
    public static event LevelEndBtnEvent OnLevelEndBtnEvent;

    public Text txt_failHint;
    public GamePlayManager gamePlayManager;

    public void showLevelFail()
    {
        SoundManager.PlayFX(SoundManager.FX.LevelFail);
        SettleLevel();
    }

    public void showLevelComplete()
    {
        SoundManager.PlayFX(SoundManager.FX.LevelComplete);
        SettleLevel();
    }

    /// <summary>
    /// An ended level's kills go into the total here, once, when its end screen shows.
    /// </summary>
    void SettleLevel()
    {
        HeaderFooter.Instance.TotalKills += gamePlayManager._currentLevelScript.killCount;
    }

    public void OnButtonClick(Button btn)
    {
        if (OnLevelEndBtnEvent != null) OnLevelEndBtnEvent(btn);
    }
}
