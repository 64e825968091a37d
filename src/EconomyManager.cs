/// <summary>
/// The levels' data, one entry per level in every array: kills needed, objective, coins and XP.
/// </summary>
public static class EconomyManager
{
    /// <summary>
    /// Index i in all four arrays is level i. The arrays stay null until loadGameEconomy runs.
    /// </summary>
    public static int[] _killCountArr;
    public static string[] _objectiveTxts;
    public static int[] _coinsArr;
    public static int[] _xpArr;

    public static void loadGameEconomy()
    {
        // Kills needed per level. Street needs 2, for its two robbers, and Harbour needs 2 as
        // well.
        _killCountArr = new int[] { 2, 1, 1, 1, 2, 1 };
        _objectiveTxts = new string[]
        {
            "Two armed robbers are leaving the bank. Take both down before they get away, and do not harm the police or civilians.",
            "Take out the gang boss with a headshot. Leave his bodyguard alone and watch for the enemy sniper.",
            "A kidnapper holds a hostage. Take him out with your first shot and keep the hostage safe.",
            "Stop the getaway car before it leaves the highway.",
            "Blow up the smugglers' jeeps and shoot down their drone.",
            "Take out the arms dealer under cover of the storm."
        };
        // Coins rise by 50 per level and XP by 25, so the sixth level pays 350 coins and 175 XP.
        _coinsArr = new int[] { 100, 150, 200, 250, 300, 350 };
        _xpArr = new int[] { 50, 75, 100, 125, 150, 175 };
    }
}
