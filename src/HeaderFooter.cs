using UnityEngine;

/// <summary>
/// The bars around the objective screen. TotalKills is the player's kills over all levels, kept in
/// PlayerPrefs.
/// </summary>
public class HeaderFooter : MonoBehaviour
{
    public static HeaderFooter Instance;

    void Awake()
    {
        Instance = this;
    }

    public int TotalKills
    {
        get { return PlayerPrefs.GetInt("TotalKills", 0); }
        set
        {
            PlayerPrefs.SetInt("TotalKills", value);
            PlayerPrefs.Save();
        }
    }
}
