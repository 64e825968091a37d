/*
 * Button helpers that close the child pause menu before loading a scene by name, or that open a
 * URL.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneAndURLLoader : MonoBehaviour
{

    private PauseMenu m_PauseMenu;

    void Awake()
    {
        // A PauseMenu is needed in this object or its children, or SceneLoad throws.
        m_PauseMenu = GetComponentInChildren<PauseMenu>();
    }

    public void SceneLoad(string sceneName)
    {
        m_PauseMenu.MenuOff();
        SceneManager.LoadScene(sceneName);
    }

    public void LoadURL(string url)
    {
        Application.OpenURL(url);
    }
}
