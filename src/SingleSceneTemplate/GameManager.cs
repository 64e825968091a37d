/*
 * Switches one scene between menu screens in response to static button events raised by the menu,
 * level selection, store, about and gameplay components. Handlers are attached in OnEnable and
 * detached in OnDisable. Each menu handler plays a click sound, writes a screen number into
 * SessionManager.screenNo and calls ShowScreen, which activates the matching panel and the header
 * and footer child with the same index. Play buttons and gameplay buttons leave the scene by
 * loading the loading scene instead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace SingleSceneTemplate {
	public class GameManager : MonoBehaviour {
		public MainMenu _mainMenuObj;
		public LevelSelection _levelSelectionObj;
		public Store _storeObj;
		public AboutUS _aboutUS;
		public GamePlayManager _gamePlayManagerObj;
		/// <summary>
		/// Children of both parents are addressed by screen number, so each parent needs a child at
		/// every index from 0 to 4 that ShowScreen uses.
		/// </summary>
		public Transform _screenSpecificHeader, _screenSpecificFooter;

		/// <summary>
		/// The events are static, so they hold these delegates beyond this object's lifetime;
		/// OnDisable removes exactly the same seven handlers.
		/// </summary>
		void OnEnable() {
			MainMenu.onMMbuttonclick += MainMenu_onMMbuttonclick;
			LevelSelection.onLSbuttonclick += LevelSelection_onLSbuttonclick;
			Store.onSTbuttonclick += Store_onSTbuttonclick;
			AboutUS.onAUbuttonclick += AboutUS_onAUbuttonclick;
			GamePlayManager.OnGamePlayBtnEvent += GamePlayManager_OnGamePlayBtnEvent;
			GamePlayManager.OnRestartEvent += GamePlayManager_OnRestartEvent;
			GamePlayManager.OnHomeBtnEvent += GamePlayManager_OnHomeBtnEvent;
		}


		void OnDisable() {
			MainMenu.onMMbuttonclick -= MainMenu_onMMbuttonclick;
			LevelSelection.onLSbuttonclick -= LevelSelection_onLSbuttonclick;
			Store.onSTbuttonclick -= Store_onSTbuttonclick;
			AboutUS.onAUbuttonclick -= AboutUS_onAUbuttonclick;
			GamePlayManager.OnGamePlayBtnEvent -= GamePlayManager_OnGamePlayBtnEvent;
			GamePlayManager.OnRestartEvent -= GamePlayManager_OnRestartEvent;
			GamePlayManager.OnHomeBtnEvent -= GamePlayManager_OnHomeBtnEvent;

		}

		// Use this for initialization
		void Start() {
			// Sets time to normal speed even if an earlier scene left the scale at another value,
			// such as 0.
			Time.timeScale = 1.0f;
			EconomyManager.loadGameEconomy ();
			SoundManager.SetMusic (SoundManager.Music.MainMenu, SoundManager.MusicState.Play);
			// Starts from the screen number already stored in the session rather than always from
			// 0, because static session values survive scene loads.
			ShowScreen ();
		}

		void ShowScreen() {
			// A value outside 0 to 4 matches no case, and nothing is changed.
			switch (SessionManager.screenNo) {
			case 0:
				_aboutUS.gameObject.SetActive (false);
				_levelSelectionObj.gameObject.SetActive (false);
				_mainMenuObj.gameObject.SetActive (true);
				// Clearing every header and footer child first leaves only the selected one
				// active. For example, screen 2 turns off all children and then turns on child 2
				// of each parent.
				DisableAllSpecificScreenHeaderFooter ();
				_screenSpecificHeader.GetChild (0).gameObject.SetActive (true);
				_screenSpecificFooter.GetChild (0).gameObject.SetActive (true);
				break;
			case 1:
				_mainMenuObj.gameObject.SetActive (false);
				_storeObj.gameObject.SetActive (false);
				_levelSelectionObj.gameObject.SetActive (true);
				DisableAllSpecificScreenHeaderFooter ();
				_screenSpecificHeader.GetChild (1).gameObject.SetActive (true);
				_screenSpecificFooter.GetChild (1).gameObject.SetActive (true);
				break;
			case 2:
				_levelSelectionObj.gameObject.SetActive (false);
				_storeObj.gameObject.SetActive (true);
				DisableAllSpecificScreenHeaderFooter ();
				_screenSpecificHeader.GetChild (2).gameObject.SetActive (true);
				_screenSpecificFooter.GetChild (2).gameObject.SetActive (true);
				break;
			case 3:
				_aboutUS.gameObject.SetActive (true);
				DisableAllSpecificScreenHeaderFooter ();
				_screenSpecificHeader.GetChild (3).gameObject.SetActive (true);
				_screenSpecificFooter.GetChild (3).gameObject.SetActive (true);
				break;
			case 4:
				_gamePlayManagerObj.gameObject.SetActive (true);
				DisableAllSpecificScreenHeaderFooter ();
				_screenSpecificHeader.GetChild (4).gameObject.SetActive (true);
				_screenSpecificFooter.GetChild (4).gameObject.SetActive (true);
				break;

			}
		}

		void DisableAllSpecificScreenHeaderFooter() {
			for (int count = 0; count < _screenSpecificHeader.childCount; ++count) {
				_screenSpecificHeader.GetChild (count).gameObject.SetActive (false);
			}
			for (int count = 0; count < _screenSpecificFooter.childCount; ++count) {
				_screenSpecificFooter.GetChild (count).gameObject.SetActive (false);
			}
		}

		void MainMenu_onMMbuttonclick(int index) {
			SoundManager.PlayFX (SoundManager.FX.ButtonClick);
			// Index 0 opens level selection (screen 1) and index 1 opens about (screen 3). Indexes
			// 2 and 3 call the helper and keep the current screen.
			switch (index) {
			case 0:
				SessionManager.screenNo = 1;
				ShowScreen ();
				break;
			case 1:
				SessionManager.screenNo = 3;
				ShowScreen ();
				break;
			case 2:
				PELDERIXAdSdkHelper.ShowAchievements();
				break;
			case 3:
				PELDERIXAdSdkHelper.ShowLeaderboards();
				break;
			}
		}

		void LevelSelection_onLSbuttonclick(int index) {
			SoundManager.PlayFX (SoundManager.FX.ButtonClick);
			switch (index) {
			// Stores GamePlayScene as the target in SessionManager before it loads the loading
			// scene by its enum name. Index 1 opens the store, and index 2 returns to the main
			// menu.
			case 0:
				//Play Button click
				SessionManager.loadingSceneIndex = Constants.SceneNameEnum.GamePlayScene;
				SceneManager.LoadScene (Constants.SceneNameEnum.LoadingScene.ToString ());
				break;
			case 1:
				SessionManager.screenNo = 2;
				ShowScreen ();
				break;
			case 2:
				SessionManager.screenNo = 0;
				ShowScreen ();
				break;
			}
		}

		void Store_onSTbuttonclick(int index) {
			SoundManager.PlayFX (SoundManager.FX.ButtonClick);
			// Index 0 matches the level selection play path. Index 1 sets screen 2, which is the
			// store shown now. Index 2 returns to level selection.
			switch (index) {
			case 0:
				SessionManager.loadingSceneIndex = Constants.SceneNameEnum.GamePlayScene;
				SceneManager.LoadScene (Constants.SceneNameEnum.LoadingScene.ToString ());
				break;
			case 1:
				SessionManager.screenNo = 2;
				ShowScreen ();
				break;
			case 2:
				SessionManager.screenNo = 1;
				ShowScreen ();
				break;
			}
		}

		void AboutUS_onAUbuttonclick(int index) {
			SoundManager.PlayFX (SoundManager.FX.ButtonClick);
			switch (index) {
			case 0:
				PELDERIXAdSdkHelper.MoreApps();
				break;
			case 1:
				SessionManager.screenNo = 0;
				ShowScreen ();
				break;
			}
		}

		void GamePlayManager_OnGamePlayBtnEvent(Button btn) {
			// All three tags take the same path, and a button with any other tag does nothing.
			// Unlike the play buttons, none of these sets loadingSceneIndex first.
			if (btn.CompareTag (Constants.TAG_BTN_LVLEND_RETRY)) {
				SceneManager.LoadSceneAsync (Constants.SceneNameEnum.LoadingScene.ToString ());
			} else if (btn.CompareTag (Constants.TAG_BTN_LVLEND_HOME)) {
				SceneManager.LoadSceneAsync (Constants.SceneNameEnum.LoadingScene.ToString ());
			} else if (btn.CompareTag (Constants.TAG_BTN_LVLEND_NEXT)) {
				SceneManager.LoadSceneAsync (Constants.SceneNameEnum.LoadingScene.ToString());

			}
		}

		/// <summary>
		/// Restart and home load the loading scene asynchronously, in the same way as the tagged
		/// level end buttons.
		/// </summary>
		void GamePlayManager_OnRestartEvent() {
			SceneManager.LoadSceneAsync (Constants.SceneNameEnum.LoadingScene.ToString());
		}

		void GamePlayManager_OnHomeBtnEvent() {
			SceneManager.LoadSceneAsync (Constants.SceneNameEnum.LoadingScene.ToString());
		}


	}
}
