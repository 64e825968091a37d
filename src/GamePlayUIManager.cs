using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The gameplay HUD. A press or release on any of its buttons reaches it from the button and goes
/// out as OnButtonDown or OnButtonUp with the button pressed.
/// </summary>
public class GamePlayUIManager : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public delegate void ButtonEvent(GameObject btn);
    public static event ButtonEvent OnButtonDown;
    public static event ButtonEvent OnButtonUp;

    public delegate void PauseBtnEvent();
    public static event PauseBtnEvent OnPauseBtnEvent;

    public Image healthFiller;
    public Text zoomText;
    public Text ammoText;
    public Text killsText;
    public GameObject bloodImage;
    public GameObject mirrorImage;
    public ELLERIXCustomeSlider.SliderController _sliderController;

    public void OnPointerDown(PointerEventData eventData)
    {
        if (OnButtonDown != null) OnButtonDown(eventData.pointerEnter);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (OnButtonUp != null) OnButtonUp(eventData.pointerEnter);
    }

    public void OnPauseButtonClick()
    {
        if (OnPauseBtnEvent != null) OnPauseBtnEvent();
    }

    /// <summary>
    /// val is the player's hit points, out of 100.
    /// </summary>
    public void UpdateHealthFiller(float val)
    {
        healthFiller.fillAmount = val / 100f;
    }

    public void UpdateText(string key, string text)
    {
        switch (key)
        {
            case "ZoomFactor":
                zoomText.text = text;
                break;
            case "Ammo":
                ammoText.text = text;
                break;
            case "Kills":
                killsText.text = text;
                break;
        }
    }

    public void updateRemainingBullets(int totalBullets, int bulletsLeft)
    {
        UpdateText("Ammo", bulletsLeft + "/" + totalBullets);
    }
}
