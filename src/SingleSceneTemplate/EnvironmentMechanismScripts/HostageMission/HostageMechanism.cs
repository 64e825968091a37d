using UnityEngine;

namespace SingleSceneTemplate.EnvironmentMechanismScripts.HostageMission {
	/// <summary>
	/// A hostage level's pair: the hostage and the enemy who holds him.
	/// </summary>
	public class HostageMechanism : MonoBehaviour {
		public CharacterBehaviour hostageCharacterBehaviour;
		public CharacterBehaviour hostageTakerCharacterBehaviour;

		public void AlertEnemy() {
			hostageTakerCharacterBehaviour.Alert ();
		}

		public void AlertHostage() {
			hostageCharacterBehaviour.Alert ();
		}
	}
}
