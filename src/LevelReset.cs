/*
 * Clicking this UI element reloads, by name, the first currently loaded scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class LevelReset : MonoBehaviour, IPointerClickHandler {

	public void OnPointerClick(PointerEventData data) {
		SceneManager.LoadScene (SceneManager.GetSceneAt(0).name);
	}

	void Update () {
	
	}
}
