using UnityEngine;

namespace SingleSceneTemplate {
	/// <summary>
	/// The level selection screen. Its buttons pass 0 for play, 1 for the store and 2 for back.
	/// </summary>
	public class LevelSelection : MonoBehaviour {
		public delegate void LSbuttonclick(int index);
		public static event LSbuttonclick onLSbuttonclick;

		public void OnButtonClick(int index) {
			if (onLSbuttonclick != null) {
				onLSbuttonclick (index);
			}
		}
	}
}
