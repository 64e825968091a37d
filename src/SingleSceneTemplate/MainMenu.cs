using UnityEngine;

namespace SingleSceneTemplate {
	/// <summary>
	/// The main menu. Its buttons pass 0 for play, 1 for about, 2 for achievements and 3 for leaderboards.
	/// </summary>
	public class MainMenu : MonoBehaviour {
		public delegate void MMbuttonclick(int index);
		public static event MMbuttonclick onMMbuttonclick;

		public void OnButtonClick(int index) {
			if (onMMbuttonclick != null) {
				onMMbuttonclick (index);
			}
		}
	}
}
