using SingleSceneTemplate;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.SceneManagement;

/// This Class serves as a central store for all audio. You drag and drop your AudioSource component from inspector to the correct variable
public class SoundManager : MonoBehaviour
{
	public enum FX
	{
		ButtonClick,
		LevelFail,
		LevelComplete,
		Scratch,
		Alert,
		HeadShot,
		BodyShot,
		GlassBreak,
		DialogBox,
		Fire,
		SlowMo,
		Stamp,
		HumanHit
	}

	public enum Music
	{
		MainMenu,
		GamePlay
	}

	public enum MusicState 
	{
		Play,
		Pause,
		UnPause,
		Stop
	}

	//Separating these sources so can control their volume individually
	public AudioSource mainMenu;
	public AudioSource gamePlay;
	public AudioSource buttonClick;
	public AudioSource levelFail;
	public AudioSource levelComplete;
	public AudioSource scratch;
	public AudioSource alert;
	public AudioSource headShot;
	public AudioSource bodyShot;
	public AudioSource glassBreak;
	public AudioSource dialogBox;
	public AudioSource fire;
	public AudioSource slowMo;
	public AudioSource stampSound;
	public AudioSource[] humanHitSounds;

	//Static reference is very useful.  You can now access anything from SoundManager by calling SoundManager.Instance.whatever from anywhere (Including other scenes)
	public static SoundManager Instance;
	private float soundVolume = 0.8f;
	private float musicVolume = 0.6f;

	private void OnEnable()
	{
		// The first enabled instance becomes Instance; later ones still load volumes but never
		// replace it.
		if (Instance == null)
		{
			Instance = this; //Static reference is very useful.  You can now access this class from anywhere (Including other scenes)
		}

		// The setters run here, so loading also writes the values straight back to PlayerPrefs and
		// saves.
		SoundVolume = PlayerPrefs.GetFloat(Constants.sound, 0.8f);
		// The saved default here is 0.4, not the 0.6 field initialiser, so a fresh install starts
		// music at 0.4.
		MusicVolume = PlayerPrefs.GetFloat(Constants.music, 0.4f);
	}

	public float SoundVolume
	{
		get { return soundVolume; }

		set
		{
			soundVolume = value;
			PlayerPrefs.SetFloat(Constants.sound, value);
			PlayerPrefs.Save();
		}
	}

	public float MusicVolume
	{
		get { return musicVolume; }

		set
		{
			// Music volume is pushed to both music sources at once, so a change applies even to
			// the one not playing.
			PlayerPrefs.SetFloat(Constants.music, value);
			PlayerPrefs.Save();
			musicVolume = value;
			mainMenu.volume = musicVolume;
			gamePlay.volume = musicVolume;
		}
	}

	//Some of these methods really aren't that helpful.  They are designed to expand upon later.
	//I could have stuck with playing and stopping, but I wanted to change volumes real quick.
	//Ex: When a specific music clip plays, maybe I want the MasterSlider volume to be set to 50% because its customary for that scene
	public static void SetMusic(Music music, MusicState musicState)
	{
		// A Music value with no case leaves source null and the call does nothing.
		AudioSource source = null;

		switch (music)
		{
			case Music.MainMenu:
				source = Instance.mainMenu;
				break;
			case Music.GamePlay:
				source = Instance.gamePlay;
				break;
		}

		if (source != null)
		{
			// Volume is reapplied on every state change, including Stop.
			source.volume = Instance.musicVolume;

			if (musicState == MusicState.Play)
			{
				source.Play();
			}
			else if (musicState == MusicState.Pause)
			{
				source.Pause();
			}
			else if (musicState == MusicState.UnPause)
			{
				source.UnPause();				
			}
			else if (musicState == MusicState.Stop)
			{
				source.Stop();
			}
		}
	}

	public static void PlayFX(FX fx)
	{
		// Instance must be set before any static call here, or these accesses throw.
		AudioSource source = null;

		switch (fx)
		{
			case FX.ButtonClick:
				source = Instance.buttonClick;
				break;
			case FX.LevelFail:
				source = Instance.levelFail;
				break;
			case FX.LevelComplete:
				source = Instance.levelComplete;
				break;
			case FX.Scratch:
				source = Instance.scratch;
				break;
			case FX.Alert:
				source = Instance.alert;
				break;
			case FX.HeadShot:
				source = Instance.headShot;
				break;
			case FX.BodyShot:
				source = Instance.bodyShot;
				break;
			case FX.GlassBreak:
				source = Instance.glassBreak;
				break;
			case FX.DialogBox:
				source = Instance.dialogBox;
				break;
			case FX.Fire:
				source = Instance.fire;
				break;
			case FX.SlowMo:
				source = Instance.slowMo;
				break;
			case FX.Stamp:
				source = Instance.stampSound;
				break;
			case FX.HumanHit:
				// Picks one clip at random; Random.Range with ints excludes the upper bound, so an
				// empty array makes this throw.
				source = Instance.humanHitSounds[Random.Range(0, Instance.humanHitSounds.Length)];
				break;
		}

		if (source != null)
		{
			source.volume = Instance.SoundVolume;
			source.Play();
		}
	}

	/// <summary>
	/// Only Alert and Scratch can be stopped; any other FX is ignored.
	/// </summary>
	public static void StopFX(FX fx)
	{
		AudioSource source = null;

		switch (fx)
		{
			case FX.Alert:
				source = Instance.alert;
				break;
			case FX.Scratch:
				source = Instance.scratch;
				break;
		}

		if (source != null)
		{
			source.Stop();
		}
	}
}
