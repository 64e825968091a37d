using UnityEngine;
using UnityEngine.SceneManagement;

namespace SingleSceneTemplate {
	/// <summary>
	/// The loading scene's script: it loads the scene that SessionManager.loadingSceneIndex names.
	/// Time runs again first, since a restart from the pause screen comes here with time stopped.
	/// </summary>
	public class LoadingScreen : MonoBehaviour {
		void Start() {
			Time.timeScale = 1f;
			SceneManager.LoadSceneAsync (SessionManager.loadingSceneIndex.ToString ());
		}
	}
}
