using SingleSceneTemplate;

/// <summary>
/// State kept for the whole session, across scene loads. currentLevelNumber is zero-based and
/// currentSelectedGunIndex runs from 1 to 4.
/// </summary>
public static class SessionManager
{
    public static int currentLevelNumber;
    public static Constants.SceneNameEnum loadingSceneIndex;
    public static bool LEVEL_END;
    public static int screenNo;
    public static bool shouldEnableLevelSelection;
    public static int currentSelectedGunIndex = 1;
    public static bool isSlowMotion;
}
