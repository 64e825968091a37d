// Stand-in for the standard assets' pause menu: only MenuOff, which SceneAndURLLoader calls.
using UnityEngine;

public class PauseMenu : MonoBehaviour
{
    public void MenuOff()
    {
        Time.timeScale = 1f;
        gameObject.SetActive(false);
    }
}
