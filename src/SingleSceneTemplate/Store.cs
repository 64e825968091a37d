using UnityEngine;

namespace SingleSceneTemplate {
	/// <summary>
	/// The store. Its buttons pass 0 for play, 1 for refresh and 2 for back; its four guns choose the gun
	/// the next level starts with.
	/// </summary>
	public class Store : MonoBehaviour {
		public delegate void STbuttonclick(int index);
		public static event STbuttonclick onSTbuttonclick;

		public void OnButtonClick(int index) {
			if (onSTbuttonclick != null) {
				onSTbuttonclick (index);
			}
		}

		// Guns are numbered 1 to 4, as GamePlayManager reads them.
		public void SelectGun(int gunIndex) {
			SoundManager.PlayFX (SoundManager.FX.ButtonClick);
			SessionManager.currentSelectedGunIndex = gunIndex;
		}
	}
}
