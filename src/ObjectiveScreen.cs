using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows _dataModel each time it opens, so the model must be set before the screen is activated.
/// </summary>
public class ObjectiveScreen : MonoBehaviour
{
    public delegate void OBJbuttonclick(Button btn);
    public static event OBJbuttonclick onOBJbuttonclick;

    public Text objectiveTxt;
    public Text coinsTxt;
    public Text xpTxt;
    [HideInInspector] public ObjectiveScreenModel _dataModel;

    void OnEnable()
    {
        objectiveTxt.text = _dataModel.objectiveTxt;
        coinsTxt.text = _dataModel.coins.ToString();
        xpTxt.text = _dataModel.rewardXP.ToString();
    }

    public void OnButtonClick(Button btn)
    {
        if (onOBJbuttonclick != null) onOBJbuttonclick(btn);
    }
}
