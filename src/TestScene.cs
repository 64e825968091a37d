using UnityEngine;
using UnityEngine.SceneManagement;

public class TestScene : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Always reloads this fixed scene by name, so it must be listed in the build settings.
    /// </summary>
    public void restartScene()
    {
        SceneManager.LoadScene("GameScene-Experiments");
    }
}
