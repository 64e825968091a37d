using UnityEngine;

namespace SingleSceneTemplate {
	/// <summary>
	/// The about screen. Its buttons pass 0 for more apps and 1 for back.
	/// </summary>
	public class AboutUS : MonoBehaviour {
		public delegate void AUbuttonclick(int index);
		public static event AUbuttonclick onAUbuttonclick;

		public void OnButtonClick(int index) {
			if (onAUbuttonclick != null) {
				onAUbuttonclick (index);
			}
		}
	}
}
