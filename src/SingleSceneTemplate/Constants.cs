namespace SingleSceneTemplate {
	/// <summary>
	/// Tags, scene names, PlayerPrefs keys, service ids and the fail screen's hints.
	/// </summary>
	public static class Constants {
		/// <summary>
		/// Listeners compare against these tags to tell the end, objective and pause buttons apart.
		/// </summary>
		public const string TAG_BTN_LVLEND_RETRY = "BtnLevelEndRetry";
		public const string TAG_BTN_LVLEND_HOME = "BtnLevelEndHome";
		public const string TAG_BTN_LVLEND_NEXT = "BtnLevelEndNext";
		public const string TAG_BTN_OBJECTIVE_START = "BtnObjectiveStart";
		public const string TAG_BTN_PAUSE_RESUME = "BtnPauseResume";
		public const string TAG_BTN_PAUSE_HOME = "BtnPauseHome";
		public const string TAG_BTN_PAUSE_RESTART = "BtnPauseRestart";

		// The names are the scenes' names.
		public enum SceneNameEnum {
			/// <summary>
			/// LoadingScreen loads by each member's ToString, so renaming a member changes which
			/// scene loads.
			/// </summary>
			GamePlayScene,
			MenuScene,
			LoadingScene
		}

		/// <summary>
		/// These are PlayerPrefs keys. Changing one loses what is already saved under it.
		/// </summary>
		public const string levelsUnlocked = "levelsUnlocked";
		public const string firstHeadshot = "firstHeadshot";
		public const string firstKill = "firstKill";
		public const string sound = "sound";
		public const string music = "music";
		public const string KEY_UPGRADE_INDEX_WEAPON = "upgradeIndexWeapon";

		public enum AchievementID {
			FirstHeadShot,
			FirstKill
		}

		public static string GetAchievementID(AchievementID id) {
			// Any id other than FirstHeadShot maps to the first-kill id.
			return id == AchievementID.FirstHeadShot ? "achievement_first_headshot" : "achievement_first_kill";
		}

		public static string GetLeaderBoardID() {
			return "leaderboard_total_kills";
		}

		public enum LevelFailHintEnum {
			POLICE_KILL,
			INNOCENTKILL,
			WRONG_GUY,
			HEADSHOT,
			EXPLODED_KILL,
			CRIMINAL_ESCAPED,
			WORK_DONE,
			RESCUE_HOSTAGE_FIRST,
			CRIMINAL_CAR_ESCAPED,
			DRONE_CAUGHT,
			SNIPER_DEATH,
			PLAYER_DEATH,
			WASTED_BULLET
		}

		// One sentence for each LevelFailHintEnum value, in its order.
		static readonly string[] levelFailHints = {
			"You shot a police officer. Never harm the police.",
			"You killed an innocent. Check your target before you shoot.",
			"Wrong target. Take out the man you were sent for.",
			"This target had to be taken out with a headshot.",
			"The target was blown up. He was needed with a clean shot.",
			"The criminal saw you and escaped. Shoot before he runs.",
			"The target finished his work and left. Be quicker.",
			"Rescue the hostage first.",
			"The criminals' car got away. Stop it before it leaves.",
			"The drone's camera caught you. Shoot it down sooner.",
			"The enemy sniper got you. Find him before his laser finds you.",
			"You were shot down. Watch your health.",
			"A wasted bullet alerted the kidnapper. Make every shot count."
		};

		public static string LevelFailHintTexts(LevelFailHintEnum hint) {
			// The enum's int value indexes the array. A new value needs a sentence at the same
			// position, or this throws IndexOutOfRangeException.
			return levelFailHints [(int)hint];
		}
	}
}
