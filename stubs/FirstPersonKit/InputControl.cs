// Stand-in for the first-person kit's input: the HUD's fire button holds the trigger while pressed.
using UnityEngine;

public class InputControl : MonoBehaviour
{
    public GameObject fireButton;
    [HideInInspector] public bool firePress;

    public void ButtonDown(GameObject button)
    {
        if (button == fireButton) firePress = true;
    }

    public void ButtonUp(GameObject button)
    {
        if (button == fireButton) firePress = false;
    }
}
