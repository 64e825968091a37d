using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The pause screen. Each button passes itself to onPausebuttonclick.
/// </summary>
public class PauseScrene : MonoBehaviour
{
    public delegate void Pausebuttonclick(Button btn);
    public static event Pausebuttonclick onPausebuttonclick;

    public Text gpText;

    public void OnButtonClick(Button btn)
    {
        if (onPausebuttonclick != null) onPausebuttonclick(btn);
    }
}
