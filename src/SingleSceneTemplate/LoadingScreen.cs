using UnityEngine;
using UnityEngine.SceneManagement;

namespace SingleSceneTemplate {
	/// <summary>
	/// The loading scene's script: it loads the scene that SessionManager.loadingSceneIndex names.
	/// </summary>
	public class LoadingScreen : MonoBehaviour {
		void Start() {
			SceneManager.LoadSceneAsync (SessionManager.loadingSceneIndex.ToString ());
		}
	}
}
