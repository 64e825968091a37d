/*
 * Runs one level of the sniper gameplay scene. On startup it loads economy data, places the player
 * at the level's spawn point, fills the objective screen, activates the level object chosen by
 * SessionManager.currentLevelNumber and applies that level's sky and lighting. While the level
 * runs, it listens to static events from weapons, characters, vehicles, drones and UI screens, and
 * turns them into kill counting, alerts, slow-motion final shots and fail or complete outcomes.
 * Every outcome goes through LevelEndCR, and its check of the shared SessionManager.LEVEL_END flag
 * lets only the first finishing coroutine show a result screen. The private isLevelEnd flag keeps
 * most handlers from starting another. Result and pause buttons write the next scene and level
 * into SessionManager, submit the kill total and load the loading scene.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using SingleSceneTemplate;
using SingleSceneTemplate.EnvironmentMechanismScripts.HostageMission;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class GamePlayManager : MonoBehaviour
{
    public bool ISDEBUGMODE;
    public int currentLevelForDebug = 4;
    public GamePlayUIManager _gamePlayUIManager;

    public LevelCompleteFail _levelFailScript;

    public LevelCompleteFail _levelCompleteScript;

    public HeaderFooter _headerFooterScript;

    public ObjectiveScreen _objectiveScript;

    public PauseScrene _pauseScript;

    //For weaponsManagement
    public PlayerWeapons playerWeapons;

    public InputControl inputControlHandler;
    public FPSPlayer fpsPlayerScript;

    public GameObject sniper3DFPSMain;

    /// <summary>
    /// _levelsArr, _playerTransforms and the EconomyManager per-level arrays are all indexed by
    /// SessionManager.currentLevelNumber, so each needs an entry for every playable level.
    /// </summary>
    public GameObject[] _levelsArr;


    public Transform[] _playerTransforms;

    /// <summary>
    /// Set in Start from the active level object. Most event handlers dereference it, so an event
    /// arriving before Start would find it null.
    /// </summary>
    [HideInInspector] public LevelScript _currentLevelScript;

    /// <summary>
    /// cameras[1] is switched off on player death, and every entry is switched off when the
    /// slow-motion final bullet starts.
    /// </summary>
    public Camera[] cameras;

    //events
    public delegate void GamePlayBtnEvent(Button btn);

    public static event GamePlayBtnEvent OnGamePlayBtnEvent;

    public delegate void RestartEvent();

    public static event RestartEvent OnRestartEvent;

    public delegate void HomeBtnEvent();

    public static event HomeBtnEvent OnHomeBtnEvent;

    /// <summary>
    /// Subscribers decide whether a dead enemy was the wrong target. With several subscribers, a C#
    /// multicast call returns only the last one's result.
    /// </summary>
    public delegate bool WrongEnemyKilled(GameObject killedGuy);
    
    public static event WrongEnemyKilled onWrongEnemyKilled;

    public delegate void StartGamePlay();

    public static event StartGamePlay OnStartGamePlay;

    [Header("After Die Camera Effect")]
    public GameObject DeathCam;

    /// <summary>
    /// Indexed by currentSelectedGunIndex - 1, because gun indices here start at 1.
    /// </summary>
    public GameObject[] Weapons;
    public Material _daySkyBox, _nightSkyBox;
    
    //For Restricted Player from Firing
    private bool isLevelEnd;

    private string log;

    private Coroutine bloodCo;

    #region Unity Built-In Methods ................................
    /// <summary>
    /// Runs before OnEnable and Start. The player rig is moved to the spawn for the current level,
    /// and the weapon camera stays off until the objective screen's start button is pressed. The
    /// log text turns the zero-based level number into a one-based label, so index 0 is reported as
    /// Level 1.
    /// </summary>
    private void Awake()
    {
        EconomyManager.loadGameEconomy();
        sniper3DFPSMain.transform.position = _playerTransforms[SessionManager.currentLevelNumber].position;
        sniper3DFPSMain.transform.rotation = _playerTransforms[SessionManager.currentLevelNumber].rotation;
        fpsPlayerScript.weaponCameraObj.SetActive(false);
        populateObjectiveScreenData();
        _objectiveScript.gameObject.SetActive(true);
        _headerFooterScript.gameObject.SetActive(true);
        SetGunAndItsSpecs();
        log = "Level " + (SessionManager.currentLevelNumber + 1) + " Started";
		PELDERIXAdSdkHelper.LogScreen(log);
    }

    /// <summary>
    /// Every subscription here has a matching removal in OnDisable, and a new one must be paired
    /// there too. The events are static, so a forgotten removal would keep calling this object
    /// after it is gone.
    /// </summary>
    private void OnEnable()
    {
        FPSPlayer.OnHit += FPSPlayer_OnUpdateHealth;
        
        GamePlayUIManager.OnButtonDown += GamePlayUIManager_OnButtonDown;
        GamePlayUIManager.OnButtonUp += GamePlayUIManager_OnButtonUp;
        GamePlayUIManager.OnPauseBtnEvent += GamePlayUIManager_OnPauseBtnEvent;

        LevelCompleteFail.OnLevelEndBtnEvent += LevelCompleteFail_OnLevelEndBtnEvent;

        ObjectiveScreen.onOBJbuttonclick += ObjectiveScreen_onOBJbuttonclick;

        PauseScrene.onPausebuttonclick += PauseScrene_onPausebuttonclick;

        WeaponBehavior.onBulletsUpdate += WeaponBehavior_onBulletsUpdate;
        WeaponBehavior.onFireOneShot += WeaponBehavior_onFireOneShot;
        WeaponBehavior.OnFirstShotMissed += WeaponBehavior_OnFirstShotMissed;
        WeaponBehavior.BulletTimeEffect += WeaponBehavior_BulletTimeEffect;

        ELLERIXCustomeSlider.SliderController.OnUpdateXFactor += SliderController_OnUpdateXFactor;

        CharacterBehaviour.OnCharacterEscaped += CharacterBehaviour_OnCharacterEscaped;

        CharacterDamage.OnCharacterDied += CharacterDamage_OnCharacterDied;

        S3DCharacterDamage.onDie += S3DCharacterDamage_onDie;

        SimpleVehicle.OnEnemyCarEscaped += SimpleVehicle_OnEnemyCarEscaped;

        Drone.OnDroneCameraCaught += Drone_OnCaught;

        BurstTire.OnEnemyCarAccident += BurstTire_OnEnemyCarAccident;

        LaserScopeCSharp.OnCharacterDied += OnPlayerDeath_Sniper;

        ExplosiveObject.OnDestroyAllVehicles += JeepDestroyed;

        ExplosiveObject.OnDroneDestroyed += DroneDestroyed;
    }



    private void OnDisable()
    {
        FPSPlayer.OnHit -= FPSPlayer_OnUpdateHealth;
        
        GamePlayUIManager.OnButtonDown -= GamePlayUIManager_OnButtonDown;
        GamePlayUIManager.OnButtonUp -= GamePlayUIManager_OnButtonUp;
        GamePlayUIManager.OnPauseBtnEvent -= GamePlayUIManager_OnPauseBtnEvent;

        LevelCompleteFail.OnLevelEndBtnEvent -= LevelCompleteFail_OnLevelEndBtnEvent;

        ObjectiveScreen.onOBJbuttonclick -= ObjectiveScreen_onOBJbuttonclick;

        PauseScrene.onPausebuttonclick -= PauseScrene_onPausebuttonclick;

        WeaponBehavior.onBulletsUpdate -= WeaponBehavior_onBulletsUpdate;
        WeaponBehavior.onFireOneShot -= WeaponBehavior_onFireOneShot;
        WeaponBehavior.OnFirstShotMissed -= WeaponBehavior_OnFirstShotMissed;
        WeaponBehavior.BulletTimeEffect -= WeaponBehavior_BulletTimeEffect;


        ELLERIXCustomeSlider.SliderController.OnUpdateXFactor -= SliderController_OnUpdateXFactor;

        CharacterBehaviour.OnCharacterEscaped -= CharacterBehaviour_OnCharacterEscaped;

        CharacterDamage.OnCharacterDied -= CharacterDamage_OnCharacterDied;

        S3DCharacterDamage.onDie -= S3DCharacterDamage_onDie;

        SimpleVehicle.OnEnemyCarEscaped -= SimpleVehicle_OnEnemyCarEscaped;

        Drone.OnDroneCameraCaught -= Drone_OnCaught;

        BurstTire.OnEnemyCarAccident -= BurstTire_OnEnemyCarAccident;

        LaserScopeCSharp.OnCharacterDied -= OnPlayerDeath_Sniper;

        ExplosiveObject.OnDestroyAllVehicles -= JeepDestroyed;

        ExplosiveObject.OnDroneDestroyed -= DroneDestroyed;
    }

    /// <summary>
    /// Start runs after Awake, so the level object is activated only after the player has been
    /// placed.
    /// </summary>
    private void Start()
    {
        startGamePlay();
    }

    #endregion ...........................................................

    void GamePlayUIManager_OnButtonDown(GameObject obj)
    {
        inputControlHandler.ButtonDown(obj);
    }

    void GamePlayUIManager_OnButtonUp(GameObject obj)
    {
        inputControlHandler.ButtonUp(obj);
    }

    /// <summary>
    /// Setting timeScale to 0 freezes scaled-time coroutines such as LevelEndCR and
    /// AlertEnvironment until a pause button sets it back to 1.
    /// </summary>
    void GamePlayUIManager_OnPauseBtnEvent()
    {
        SoundManager.PlayFX(SoundManager.FX.ButtonClick);
        Time.timeScale = 0f;
        SoundManager.SetMusic(SoundManager.Music.GamePlay, SoundManager.MusicState.Pause);
        _pauseScript.gpText.text = EconomyManager._objectiveTxts[SessionManager.currentLevelNumber];
        _pauseScript.gameObject.SetActive(true);
        PELDERIXAdSdkHelper.ShowAd(3);
    }

    /// <summary>
    /// Each tag branch only writes SessionManager fields. The shared tail then submits the kill
    /// total and loads the loading scene, which reads loadingSceneIndex. A button with none of the
    /// three tags still reaches that tail with whatever loadingSceneIndex already held.
    /// </summary>
    void LevelCompleteFail_OnLevelEndBtnEvent(Button btn)
    {
        SoundManager.PlayFX(SoundManager.FX.ButtonClick);
        if (btn.CompareTag(Constants.TAG_BTN_LVLEND_RETRY))
        {
            SessionManager.loadingSceneIndex = Constants.SceneNameEnum.GamePlayScene;
            SessionManager.LEVEL_END = false;
        }
        else if (btn.CompareTag(Constants.TAG_BTN_LVLEND_HOME))
        {
            SessionManager.LEVEL_END = false;
            SessionManager.screenNo = 0;
            SessionManager.shouldEnableLevelSelection = false;
            SessionManager.loadingSceneIndex = Constants.SceneNameEnum.MenuScene;
			PELDERIXAdSdkHelper.ShowAd (1);
        }
        else if (btn.CompareTag(Constants.TAG_BTN_LVLEND_NEXT))
        {
            SessionManager.LEVEL_END = false;
            SessionManager.screenNo = 1;
            // Level numbers wrap. With 20 entries in _killCountArr, level 19 advances to 20, which
            // exceeds 19, so play returns to level 0.
            SessionManager.currentLevelNumber++;
            if (SessionManager.currentLevelNumber > EconomyManager._killCountArr.Length - 1)
            {
                SessionManager.currentLevelNumber = 0;
            }
            SessionManager.shouldEnableLevelSelection = true;
            SessionManager.loadingSceneIndex = Constants.SceneNameEnum.MenuScene;
        }

        PELDERIXAdSdkHelper.SubmitScore(Constants.GetLeaderBoardID(), HeaderFooter.Instance.TotalKills);
        SceneManager.LoadSceneAsync(Constants.SceneNameEnum.LoadingScene.ToString());
    }

    public void WatchVideoToSkipLevel()
    {
        // Unlocks the next level only when the player is on the highest unlocked one. At level 3
        // with 3 stored, the stored value becomes 4, while replaying level 1 leaves it unchanged.
        if (SessionManager.currentLevelNumber == PlayerPrefs.GetInt(Constants.levelsUnlocked, 0))
        {
            PlayerPrefs.SetInt(Constants.levelsUnlocked, SessionManager.currentLevelNumber + 1);
        }

        Time.timeScale = 1f;
        SessionManager.LEVEL_END = false;
        SessionManager.currentLevelNumber++;
        PELDERIXAdSdkHelper.SubmitScore(Constants.GetLeaderBoardID(), HeaderFooter.Instance.TotalKills);
        // Same wrap rule as the Next button, applied after the score has already been submitted.
        if (SessionManager.currentLevelNumber > EconomyManager._killCountArr.Length - 1)
        {
            SessionManager.currentLevelNumber = 0;
        }

        SessionManager.loadingSceneIndex = Constants.SceneNameEnum.GamePlayScene;
        SceneManager.LoadSceneAsync(Constants.SceneNameEnum.LoadingScene.ToString());
    }

    /// <summary>
    /// val is the health the player reports. At zero or below, the blood overlay is shown as well
    /// as the filler update.
    /// </summary>
    void FPSPlayer_OnUpdateHealth(float val)
    {
        _gamePlayUIManager.UpdateHealthFiller(val);
        if (val <= 0f)
        {
            Debug.Log("Value: " + val);
            _gamePlayUIManager.bloodImage.SetActive(true);
        }
    }

    void SliderController_OnUpdateXFactor(string str)
    {
        _gamePlayUIManager.UpdateText("ZoomFactor", str);
    }

    void WeaponBehavior_OnUpdateAmmo(string str)
    {
        _gamePlayUIManager.UpdateText("Ammo", str);
    }

    /// <summary>
    /// Shows progress as kills/target, for example 2/5 when two of five required kills are done.
    /// </summary>
    void OnUpdateKillCount()
    {
        _gamePlayUIManager.UpdateText("Kills", _currentLevelScript.killCount + "/" + EconomyManager._killCountArr[SessionManager.currentLevelNumber]);
    }

    void WeaponBehavior_onFireOneShot()
    {
        StartCoroutine(AlertEnvironment());
    }

    /// <summary>
    /// Waits 2 seconds of scaled time after each shot, then alerts every character of the level if
    /// one is loaded. Several shots start several independent waits.
    /// </summary>
    IEnumerator AlertEnvironment()
    {
        yield return new WaitForSeconds(2f);
        if (_currentLevelScript != null)
        {
            _currentLevelScript.alertAllcharacters();
        }
    }

    /// <summary>
    /// OnStartGamePlay is raised before the UI switch and before the level's startGame, so
    /// listeners run while the objective screen is still active.
    /// </summary>
    void ObjectiveScreen_onOBJbuttonclick(Button btn)
    {
        SoundManager.PlayFX(SoundManager.FX.ButtonClick);
        if (btn.CompareTag(Constants.TAG_BTN_OBJECTIVE_START))
        {
            if (OnStartGamePlay != null)
            {
                OnStartGamePlay.Invoke();
            }

            _objectiveScript.gameObject.SetActive(false);
            _headerFooterScript.gameObject.SetActive(false);

            _gamePlayUIManager.gameObject.SetActive(true);
            fpsPlayerScript.weaponCameraObj.SetActive(true);
            _currentLevelScript.startGame();
            SoundManager.SetMusic(SoundManager.Music.GamePlay, SoundManager.MusicState.Play);
        }
    }

    void WeaponBehavior_onBulletsUpdate(int totalBullets, int bulletsLeft)
    {
        _gamePlayUIManager.updateRemainingBullets(totalBullets, bulletsLeft);
    }

    /// <summary>
    /// The dead character is removed from the level's list first, whatever its type. The rules then
    /// run in order. Police deaths fail the level. Civilian deaths fail it unless the civilian was
    /// exploded. For enemies, a wrong-target, missing-headshot or explosion death fails the level
    /// before anything is counted. Only an enemy that passes every check adds to the kill count.
    /// </summary>
    public void S3DCharacterDamage_onDie(GameObject characterObj)
    {
        _currentLevelScript._characters.Remove(characterObj);
        CharacterBehaviour _characterBehaviourScript = characterObj.GetComponent<CharacterBehaviour>();
        S3DCharacterDamage _s3DCharacterDamageScript = characterObj.GetComponent<S3DCharacterDamage>();


        if (_characterBehaviourScript.type == CharacterTypeEnum.POLICE)
        {
            if (!isLevelEnd)
            {
                isLevelEnd = true;
                _levelFailScript.txt_failHint.text = Constants.LevelFailHintTexts(Constants.LevelFailHintEnum.POLICE_KILL);
                StartCoroutine(LevelEndCR(3f, false));
            }
        }
        else if (_characterBehaviourScript.type == CharacterTypeEnum.CIVILIAN ||
                 _characterBehaviourScript.type == CharacterTypeEnum.CIVILIANMALE)
        {
            // An exploded civilian falls through to the enemy check below, which does not match,
            // so it neither fails the level nor counts as a kill.
            if (!_characterBehaviourScript.isExploded)
            {
                if (!isLevelEnd)
                {
                    isLevelEnd = true;
                    _levelFailScript.txt_failHint.text = Constants.LevelFailHintTexts(Constants.LevelFailHintEnum.INNOCENTKILL);
                    StartCoroutine(LevelEndCR(3f, false));
                }
                    
                // In a hostage level, an innocent's death also alerts the enemies, even when the
                // level was already marked ended.
                if (_currentLevelScript.isHostageLevel)
                {
                   _currentLevelScript.gameObject.GetComponent<HostageMechanism>().AlertEnemy();
                }
                    
                return;
            }
                
        }

        if (_characterBehaviourScript.type == CharacterTypeEnum.ENEMY)
        {
            if (onWrongEnemyKilled != null && onWrongEnemyKilled.Invoke(characterObj))
            {
                if (!isLevelEnd)
                {
                    isLevelEnd = true;
                    _levelFailScript.txt_failHint.text = Constants.LevelFailHintTexts(Constants.LevelFailHintEnum.WRONG_GUY);
                    StartCoroutine(LevelEndCR(3f, false));
                }
                return;
            }
            
            // Enemies flagged HeadshotKill count only if their damage component registered a head
            // hit.
            if (_characterBehaviourScript.HeadshotKill && !_s3DCharacterDamageScript.hitHeadShot)
            {
                if (!isLevelEnd)
                {
                    isLevelEnd = true;
                    _levelFailScript.txt_failHint.text = Constants.LevelFailHintTexts(Constants.LevelFailHintEnum.HEADSHOT);
                    StartCoroutine(LevelEndCR(3f, false));
                }
                return;
            }

            if (_characterBehaviourScript.isExploded)
            {
                if (!isLevelEnd)
                {
                    isLevelEnd = true;
                    _levelFailScript.txt_failHint.text = Constants.LevelFailHintTexts(Constants.LevelFailHintEnum.EXPLODED_KILL);
                    StartCoroutine(LevelEndCR(3f, false));
                }
                return;
            }


            if (_currentLevelScript.isHostageLevel)
                _currentLevelScript.gameObject.GetComponent<HostageMechanism>().AlertHostage();

            // Completion uses a 2-second delay instead of the 3-second fail delay, and isLevelEnd
            // is not set here. A later fail event can still start its own coroutine, and whichever
            // LevelEndCR finishes first decides the screen.
            if (EnemyKillCountHelper() && !isLevelEnd)
                StartCoroutine(LevelEndCR(2f, true));
        }
    }

    /// <summary>
    /// Jeep and drone destruction count as kills without checking isLevelEnd. The LEVEL_END guard
    /// in LevelEndCR is what prevents a second result screen.
    /// </summary>
    public void JeepDestroyed()
    {
        if (EnemyKillCountHelper())
            StartCoroutine(LevelEndCR(3f, true));
    }

    public void DroneDestroyed()
    {
        if (EnemyKillCountHelper())
            StartCoroutine(LevelEndCR(3f, true));
    }

    void PauseScrene_onPausebuttonclick(Button btn)
    {
        SoundManager.PlayFX(SoundManager.FX.ButtonClick);
        if (btn.CompareTag(Constants.TAG_BTN_PAUSE_RESUME))
        {
            Time.timeScale = 1f;
            _pauseScript.gameObject.SetActive(false);
            SoundManager.SetMusic(SoundManager.Music.GamePlay, SoundManager.MusicState.UnPause);
        }
        else if (btn.CompareTag(Constants.TAG_BTN_PAUSE_HOME))
        {
            // Time scale is restored before loading, because the pause button left it at 0.
            SessionManager.LEVEL_END = false;
            Time.timeScale = 1f;
            SessionManager.screenNo = 0;
            SessionManager.shouldEnableLevelSelection = false;
            SessionManager.loadingSceneIndex = Constants.SceneNameEnum.MenuScene;
            SceneManager.LoadScene(Constants.SceneNameEnum.LoadingScene.ToString());
            // While the level is still running, its kills are added to the header total before
            // submission.
            if (!isLevelEnd)
            {
                HeaderFooter.Instance.TotalKills += _currentLevelScript.killCount;
            }
            PELDERIXAdSdkHelper.SubmitScore(Constants.GetLeaderBoardID(), HeaderFooter.Instance.TotalKills);
            SoundManager.SetMusic(SoundManager.Music.GamePlay, SoundManager.MusicState.Stop);
            PELDERIXAdSdkHelper.ShowAd(1);
            return;
        }
        else if (btn.CompareTag(Constants.TAG_BTN_PAUSE_RESTART))
        {
            // Same steps as Home, but the loading scene is told to reload gameplay, and no ad is
            // shown.
            SessionManager.LEVEL_END = false;
            Time.timeScale = 1f;
            SessionManager.loadingSceneIndex = Constants.SceneNameEnum.GamePlayScene;
            SceneManager.LoadScene(Constants.SceneNameEnum.LoadingScene.ToString());
            if (!isLevelEnd)
            {
                HeaderFooter.Instance.TotalKills += _currentLevelScript.killCount;
            }
            PELDERIXAdSdkHelper.SubmitScore(Constants.GetLeaderBoardID(), HeaderFooter.Instance.TotalKills);
            SoundManager.SetMusic(SoundManager.Music.GamePlay, SoundManager.MusicState.Stop);

        }
    }

    /// <summary>
    /// Whether the escaped character had been alerted only picks the hint text. Either way the
    /// level fails after 3 seconds.
    /// </summary>
    void CharacterBehaviour_OnCharacterEscaped(GameObject character)
    {
        if (!isLevelEnd)
        {
            isLevelEnd = true;
            if (character.GetComponent<CharacterBehaviour>().isAlerted)
            {
                _levelFailScript.txt_failHint.text = Constants.LevelFailHintTexts(Constants.LevelFailHintEnum.CRIMINAL_ESCAPED);
            }
            else
            {
                _levelFailScript.txt_failHint.text = Constants.LevelFailHintTexts(Constants.LevelFailHintEnum.WORK_DONE);
            }
            StartCoroutine(LevelEndCR(3f, false));
        }
    }

    void CharacterDamage_OnCharacterDied()
    {
        // In a hostage level, a kill while the hostage is still alive starts a 1.5-second fail
        // without setting isLevelEnd. It finishes before the 3-second completion below, so the
        // fail screen is the one shown.
        if (_currentLevelScript.isHostageLevel)
        {
            HostageMechanism hostageMechanism = _currentLevelScript.GetComponent<HostageMechanism>();
            if (hostageMechanism && hostageMechanism.hostageCharacterBehaviour &&
                !hostageMechanism.hostageCharacterBehaviour.isDead)
            {
                _levelFailScript.txt_failHint.text = Constants.LevelFailHintTexts(Constants.LevelFailHintEnum.RESCUE_HOSTAGE_FIRST);
                StartCoroutine(LevelEndCR(1.5f, false));
            }
        }

        // EnemyKillCountHelper is evaluated first and always increments the count, even when the
        // level has already ended.
        if (EnemyKillCountHelper() && !isLevelEnd)
        {
            isLevelEnd = true;
            StartCoroutine(LevelEndCR(3f, true));
        }
    }

    /// <summary>
    /// An enemy car accident completes the level directly instead of counting a kill.
    /// </summary>
    void BurstTire_OnEnemyCarAccident()
    {
        if (!isLevelEnd)
        {
            isLevelEnd = true;
            StartCoroutine(LevelEndCR(3f, true));
        }
    }

    void SimpleVehicle_OnEnemyCarEscaped()
    {
        if (!isLevelEnd)
        {
            isLevelEnd = true;
            _levelFailScript.txt_failHint.text = Constants.LevelFailHintTexts(Constants.LevelFailHintEnum.CRIMINAL_CAR_ESCAPED);
            StartCoroutine(LevelEndCR(3f, false));
        }
    }

    void Drone_OnCaught()
    {
        if (!isLevelEnd)
        {
            isLevelEnd = true;
            _levelFailScript.txt_failHint.text = Constants.LevelFailHintTexts(Constants.LevelFailHintEnum.DRONE_CAUGHT);
            StartCoroutine(LevelEndCR(3f, false));
        }
    }

    /// <summary>
    /// Increments the level's kill count, refreshes the label and reports whether the target from
    /// _killCountArr is reached. For example, target 3 with count 2 becomes 3 and returns true.
    /// Callers decide whether to end the level.
    /// </summary>
    bool EnemyKillCountHelper()
    {
        _currentLevelScript.killCount++;
        OnUpdateKillCount();
        if (_currentLevelScript.killCount >= EconomyManager._killCountArr[SessionManager.currentLevelNumber])
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Unlike OnPlayerDeath_AK, this path also applies 500 damage to the player. The gun object at
    /// currentSelectedGunIndex - 1 is activated, so the index must be at least 1.
    /// </summary>
    void OnPlayerDeath_Sniper()
    {
        if (!isLevelEnd)
        {
            isLevelEnd = true;
            _levelFailScript.txt_failHint.text = Constants.LevelFailHintTexts(Constants.LevelFailHintEnum.SNIPER_DEATH);
            SoundManager.PlayFX(SoundManager.FX.GlassBreak);
            _gamePlayUIManager.mirrorImage.SetActive(true);
            cameras[1].enabled = false;
            fpsPlayerScript.ApplyDamage(500f, null,false);
            fpsPlayerScript.WeaponBehaviourExtentionComponent.zoomScopeImage.SetActive(false);
            _gamePlayUIManager.bloodImage.SetActive(true);
            DeathCam.SetActive(true);
            Weapons[SessionManager.currentSelectedGunIndex - 1].SetActive(true);
            Handheld.Vibrate();
            StartCoroutine(LevelEndCR(2f, false));
        }
    }

    public void OnPlayerDeath_AK()
    {
        if (!isLevelEnd)
        {
            isLevelEnd = true;
            _levelFailScript.txt_failHint.text = Constants.LevelFailHintTexts(Constants.LevelFailHintEnum.PLAYER_DEATH);
            SoundManager.PlayFX(SoundManager.FX.GlassBreak);
            cameras[1].enabled = false;
            fpsPlayerScript.WeaponBehaviourExtentionComponent.zoomScopeImage.SetActive(false);
            _gamePlayUIManager.mirrorImage.SetActive(true);
            _gamePlayUIManager.bloodImage.SetActive(true);
            DeathCam.SetActive(true);
            Weapons[SessionManager.currentSelectedGunIndex - 1].SetActive(true);
            Handheld.Vibrate();
            StartCoroutine(LevelEndCR(2f, false));
        }
    }

    /// <summary>
    /// Music pauses for the length of the alert clip, and UnPauseGP resumes it unless the level
    /// ended meanwhile. In a hostage level, the first missed shot is a fail by itself.
    /// </summary>
    void WeaponBehavior_OnFirstShotMissed()
    {
        SoundManager.PlayFX(SoundManager.FX.Alert);
        SoundManager.SetMusic(SoundManager.Music.GamePlay, SoundManager.MusicState.Pause);
        StartCoroutine(UnPauseGP(SoundManager.Instance.alert.clip.length));
        if (_currentLevelScript.isHostageLevel)
        {
            isLevelEnd = true;
            _levelFailScript.txt_failHint.text = Constants.LevelFailHintTexts(Constants.LevelFailHintEnum.WASTED_BULLET);
            StartCoroutine(LevelEndCR(1.5f, false));
        }
    }

    /// <summary>
    /// Returns true only when it takes over the shot as a slow-motion final bullet, and false to
    /// leave the shot alone. Three checks must pass. On layer 15, a HeadshotKill character must be
    /// hit on a collider tagged Head. This must be the last needed kill, for example target 5 with
    /// killCount 4. The hit collider must be on layer 15, 13 or 24.
    /// </summary>
    bool WeaponBehavior_BulletTimeEffect(WeaponEffects weaponEffectsComponent, WeaponBehavior weaponBehaviour, RaycastHit hit, GameObject BulletPrefab, float damageAmt, Vector3 directionArg, Vector3 playerPos, Transform myTransform, bool isPlayer, bool isExplosion)
    {
        if (hit.collider.gameObject.layer == 15)
        {
            if (hit.collider.gameObject.GetComponentInParent<CharacterBehaviour>().HeadshotKill)
            {
                if (!hit.collider.CompareTag("Head"))
                {
                    return false;
                }
            }
        }

        if (_currentLevelScript.killCount != (EconomyManager._killCountArr[SessionManager.currentLevelNumber] - 1))
        {
            return false;
        }

        if (hit.collider.gameObject.layer != 15 &&
            hit.collider.gameObject.layer != 13 &&
            hit.collider.gameObject.layer != 24)
        {
            return false;
        }
           
        // From here the weapon is disabled, the player is made invulnerable, the gameplay UI and
        // all cameras are hidden, and the slow-motion flag is set. LevelEndCR clears that flag.
        SoundManager.PlayFX(SoundManager.FX.Fire);
        weaponBehaviour.weaponMesh.GetComponent<Animation>().Stop();
        weaponBehaviour.enabled = false;
        StartCoroutine(BulletTimeEffectCompleted(weaponBehaviour));
        _currentLevelScript.SlowDownEnvironment();
        SoundManager.SetMusic(SoundManager.Music.GamePlay, SoundManager.MusicState.Pause);
        SoundManager.StopFX(SoundManager.FX.Alert);
        fpsPlayerScript.invulnerable = true;
        HideRequiredObjects();
        SessionManager.isSlowMotion = true;
        // The bullet is reparented under a new holder that copies its pose, then activated and
        // given the hit data so it can deliver the damage itself.
        GameObject bulletHolder = new GameObject();
        bulletHolder.name = "BulletHolder";
        bulletHolder.transform.rotation = BulletPrefab.transform.rotation;
        bulletHolder.transform.position = BulletPrefab.transform.position;
        BulletPrefab.transform.parent = bulletHolder.transform;
        BulletPrefab.SetActive(true);
        Bullet _bulletScript = BulletPrefab.GetComponent<Bullet>();
        _bulletScript.SetAttributes(weaponEffectsComponent, hit, damageAmt, directionArg, playerPos, myTransform, isPlayer, isExplosion);
        return true;
    }

    /// <summary>
    /// Hides the disabled weapon's muzzle flash after 0.4 seconds of scaled time, which stretches
    /// while slow motion is active.
    /// </summary>
    IEnumerator BulletTimeEffectCompleted(WeaponBehavior weaponBehaviour)
    {
        yield return new WaitForSeconds(0.4f);
        weaponBehaviour.muzzleFlash.gameObject.SetActive(false);
    }

    void HideRequiredObjects()
    {
        _gamePlayUIManager.gameObject.SetActive(false);
        for (int i = 0; i < cameras.Length; i++)
        {
            cameras[i].enabled = false;
        }
    }

    IEnumerator UnPauseGP(float delay)
    {
        yield return new WaitForSeconds(delay);
        if (!isLevelEnd)
        {
            SoundManager.SetMusic(SoundManager.Music.GamePlay, SoundManager.MusicState.UnPause);
        }
        
    }

    /// <summary>
    /// After 0.1 seconds, shows the current weapon's clip size, its remaining bullets and the kill
    /// label.
    /// </summary>
    IEnumerator updateGameplayUICR()
    {
        yield return new WaitForSeconds(0.1f);
        _gamePlayUIManager.updateRemainingBullets(fpsPlayerScript.PlayerWeaponsComponent.CurrentWeaponBehaviorComponent.bulletsPerClip, fpsPlayerScript.PlayerWeaponsComponent.CurrentWeaponBehaviorComponent.bulletsLeft);
        OnUpdateKillCount();
    }

    /// <summary>
    /// After the delay, the shared SessionManager.LEVEL_END flag lets only the first coroutine
    /// through, and later ones exit silently. WaitForSeconds uses scaled time, so the delay
    /// stretches during slow motion and stops while timeScale is 0.
    /// </summary>
    IEnumerator LevelEndCR(float delay, bool isLevelComplete)
    {
        yield return new WaitForSeconds(delay);
        if (SessionManager.LEVEL_END)
        {
            yield break;
        }

        SessionManager.LEVEL_END = true;
        SoundManager.SetMusic(SoundManager.Music.GamePlay, SoundManager.MusicState.Stop);
        SoundManager.StopFX(SoundManager.FX.Alert);
        SessionManager.isSlowMotion = false;
        if (!isLevelComplete)
        {
            _levelFailScript.gameObject.SetActive(true);
            _levelFailScript.showLevelFail();
            log = "Level " + (SessionManager.currentLevelNumber + 1) + " Failed";
        } else
        {
            _levelCompleteScript.gameObject.SetActive(true);
            _levelCompleteScript.showLevelComplete();
            log = "Level " + (SessionManager.currentLevelNumber + 1) + " Completed";
        }

        // Hiding the level object and showing the ad both happen one second later, in independent
        // coroutines.
        StartCoroutine(HideLevelData());
        StartCoroutine(ShowAdWithDelay());
        PELDERIXAdSdkHelper.LogScreen(log);
    }

    IEnumerator ShowAdWithDelay()
    {
        yield return new WaitForSeconds(1f);
        PELDERIXAdSdkHelper.ShowAd(2);
    }

    IEnumerator HideLevelData()
    {
        yield return new WaitForSeconds(1f);
        _currentLevelScript.gameObject.SetActive(false);
    }

    /// <summary>
    /// Gun indices 1 to 4 set the scope slider's zoom factor. Any other index keeps the slider's
    /// existing value, though firstWeapon is still assigned.
    /// </summary>
    public void SetGunAndItsSpecs()
    {
        playerWeapons.firstWeapon = SessionManager.currentSelectedGunIndex;
        switch (SessionManager.currentSelectedGunIndex)
        {
            case 1:
                _gamePlayUIManager._sliderController.sliderXFactorValue = 6;
                break;
            case 2:
                _gamePlayUIManager._sliderController.sliderXFactorValue = 7;
                break;
            case 3:
                _gamePlayUIManager._sliderController.sliderXFactorValue = 9;
                break;
            case 4:
                _gamePlayUIManager._sliderController.sliderXFactorValue = 11;
                break;
        }
    }

    /// <summary>
    /// The level must be activated and its LevelScript fetched before LoadDayNightSettings, which
    /// reads isDay from it. The UI coroutine is started by its name string, so renaming
    /// updateGameplayUICR would stop it from starting.
    /// </summary>
    private void startGamePlay()
    {
        _levelsArr[SessionManager.currentLevelNumber].SetActive(true);
        _currentLevelScript = _levelsArr[SessionManager.currentLevelNumber].GetComponent<LevelScript>();
        LoadDayNightSettings();
        StartCoroutine("updateGameplayUICR");
    }

    /// <summary>
    /// Builds the objective screen's model from the per-level text, coin and XP arrays. It runs in
    /// Awake, before the objective screen is activated.
    /// </summary>
    void populateObjectiveScreenData()
    {
        ObjectiveScreenModel _objdt = new ObjectiveScreenModel();
        _objdt.objectiveTxt = EconomyManager._objectiveTxts[SessionManager.currentLevelNumber];
        _objdt.coins = EconomyManager._coinsArr[SessionManager.currentLevelNumber];
        _objdt.rewardXP = EconomyManager._xpArr[SessionManager.currentLevelNumber];
        _objectiveScript._dataModel = _objdt;
    }

    /// <summary>
    /// Chooses skybox and ambient light from the level's isDay flag. RenderSettings are global, so
    /// these values stay until something else changes them.
    /// </summary>
    private void LoadDayNightSettings()
    {
        if (_currentLevelScript.isDay)
        {
            RenderSettings.skybox = _daySkyBox;
            RenderSettings.ambientLight = new Color(1f, 0.9568627f, 0.8392157f, 1f);
        }
        else
        {
            RenderSettings.skybox = _nightSkyBox;
            RenderSettings.ambientLight = new Color(0.1323529f, 0.1323529f, 0.1323529f, 1.0f);
        }
    }
}
