/*
 * Runs one level round. Start finds the camera, the player and the sibling controllers, and
 * listens for player hits so it can reset a restart countdown. SetupStart destroys the current
 * player, spawns a fresh one from PlayerManager, points the ProCamera2D camera at it and resets
 * map or killer-mode state; setonStart and the restart and next-level paths all go through it,
 * several of them counting toward an ad first. Update applies held rotation, moves the arrow with
 * the player, and opens the continue panel once timeCaculatorBeforeReStart seconds have passed.
 * Pause sets Time.timeScale to 0 and resume sets it back to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using Assets.Scripts.Singleton;
using Com.LuisPedroFonseca.ProCamera2D;
using DG.Tweening;
using _StorageLocal = Assets.Scripts.Singleton.Singleton<Assets.Scripts.Singleton.StorageLocal>;

public enum stateLevelPlay { Start, end }
public class GameController : MonoBehaviour {
    public PlayerMoverMent _Player;
    public PlayerController _PlayerController;
    public LevelController _PlayerLevelCtr;
    UIGameController _UIGameControll;
    [HideInInspector]
    public MapController _MapController;
    PlayerManager _PlayerManager;
    ChooseJump[] _ListChooseJump;
    public bool CanChangeJumpType = true;
    killermode _KillerMode;
    public GameObject Arrow;
    public bool CanPushtoJump;
    public bool isRotatLeft;
    public bool isRotateRight;
    public bool CanoffHold;
    public ProCamera2D _ProCam;
    public bool isactiveArrowed;
    public bool isCanPush;
    public Transform _CamPos;
    /// <summary>
    /// Seconds counted since the restart countdown began; Update compares it with
    /// timeCaculatorBeforeReStart, and SetupStart and CaculatorRestart set it back to 0.
    /// </summary>
    public float countimetimeCaculatorBeforeReStart;
    /// <summary>
    /// Delay in seconds, 3 by default, after which Update marks the round restartable and opens the
    /// continue panel.
    /// </summary>
    public float timeCaculatorBeforeReStart = 3f;
    public bool isCanRestart;
    public bool isStartRestart;
    /// <summary>
    /// Makes sure the continue panel is switched on once per countdown and not again on every later
    /// frame.
    /// </summary>
    bool isCaculated;
    /// <summary>
    /// Counts restarts and level loads; when it reaches 3 an ad is requested and the count goes
    /// back to 1, so after the first reset an ad comes on every second call (1→2 no ad, 2→3 ad).
    /// </summary>
    public int CountReStart = 1;
    [HideInInspector]
    public bool isPause;
    public GameObject SimulatorCanvas;
    public bool isSimulator;
    /// <summary>
    /// The delegate is kept in a field so that OnDestroy removes the same instance it registered; a
    /// new lambda would not match it.
    /// </summary>
    System.Action<object> _OnHitListener;

    // Use this for initialization
    void Start () {
        isCaculated = false;
        isCanRestart = false;
        isStartRestart = false;
        isCanPush = true;
        isPause = false;
        // The chained calls throw if no MainCamera-tagged or Player-tagged object exists, because
        // the lookup returns null.
        _ProCam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<ProCamera2D>();
        Arrow.SetActive(false);
        _Player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerMoverMent>();
        // The controller and level components sit on children of the mover, so they are found with
        // GetComponentInChildren.
        _PlayerController = _Player.GetComponentInChildren<PlayerController>();
        _PlayerLevelCtr = _Player.GetComponentInChildren<LevelController>();
        _UIGameControll = GetComponent<UIGameController>();
        _PlayerManager = GetComponent<PlayerManager>();
        _ListChooseJump = GameObject.FindObjectsOfType<ChooseJump>();
        _MapController = GetComponent<MapController>();
        _KillerMode = GetComponent<killermode>();
        // A player hit turns off slow motion and zeroes the countdown, so Update counts the full
        // delay again starting from this hit.
        _OnHitListener = (param) => { CaculatorRestart(); };
        this.RegisterListener(EventID.OnPlayerHit, _OnHitListener);
    }

    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnPlayerHit, _OnHitListener);
    }
    void _isCompleted()
    {
        if (_UIGameControll.CountinPanel != null)
        {
            _UIGameControll.CountinPanel.GetComponent<Coutin>().isCompleted = true;
        }
    }


    /// <summary>
    /// Multiplies the current luc instead of setting it, so repeated calls compound (luc 10 with
    /// xforce 1.5 gives 15, then 22.5) until the player is replaced.
    /// </summary>
    public void btnStartClick(float xforce)
    {
        _PlayerController.luc *= xforce;
        CanPushtoJump = true;
        _Player.isrun = true;
        // Clearing isCanPush blocks the pause menu during the run until SetupStart sets it again.
        isCanPush = false;
    }
    /// <summary>
    /// Simulator variant: sets absolute forces and a distance instead of scaling, and marks the
    /// controller as simulated.
    /// </summary>
    public void btnStartClick(float xforce,float yforce, float distance)
    {
        _PlayerController.xforce = xforce;
        _PlayerController.yforce = yforce;
        _PlayerController.DistanceSimulator = distance;
        _PlayerController.isSimulator = true;
        CanPushtoJump = true;
        _Player.isrun = true;
        isCanPush = false;
    }
    /// <summary>
    /// Resets the timers and flags, then replaces the player. Camera targets are cleared before the
    /// old rig is destroyed, and the new player becomes the only target before Reset, so the camera
    /// starts at _CamPos and does not track the destroyed object.
    /// </summary>
    public void SetupStart()
    {
        // Brings time back to normal in case the pause menu left it at 0.
        Time.timeScale = 1;
        countimetimeCaculatorBeforeReStart = 0;
        isCanRestart = false;
        isStartRestart = false;
        isCaculated = false;
        isactiveArrowed = false;
        isPause = false;
        _UIGameControll.PanelWin.SetActive(false);
        _ProCam.RemoveAllCameraTargets(0);
        // Destroys the parent of the controller, meaning the whole player rig; the references to
        // it are refreshed below from the new object.
        Destroy(_PlayerController.gameObject.transform.parent.gameObject);
        GameObject _playerNew = _PlayerManager.GetNewPlayer();
        _ProCam.gameObject.transform.position = _CamPos.position;
        _ProCam.AddCameraTarget(_playerNew.transform, 1f, 1f, 0, new Vector2());
        _ProCam.Reset(true);
        _ProCam.OverallOffset = new Vector2(10f, 0);
        // The mover is searched from the new object upward, while the controller and level
        // components are searched downward.
        _Player = _playerNew.GetComponentInParent<PlayerMoverMent>();
        _PlayerController = _playerNew.GetComponentInChildren<PlayerController>();
        _PlayerLevelCtr = _playerNew.GetComponentInChildren<LevelController>();
        _ProCam.enabled = true;
        _PlayerController.SetonStart();
        // Broadcasts OnResetRopladder so that listening objects reset for the new round before the
        // UI and the map restart.
        this.PostEvent(EventID.OnResetRopladder);
        _UIGameControll.setonStart();
        // Parkour mode rebuilds the map on every restart. Killer mode only spends a health point
        // and keeps the map until health reaches 0, then rebuilds it and refills health. Example:
        // numHealth 2 gives 1, then 0, then a rebuild with health refilled.
        if (_StorageLocal.Instance.iskillerMode == false)
        {
            if (FBManager.Instance != null)
            {
                FBManager.Instance.PostLevel("Parkour", "Level_ " + _StorageLocal.Instance.Level + "_rp");
            }
            _MapController.setonStart();
        }else
        {
            if (FBManager.Instance != null)
            {
                FBManager.Instance.PostLevel("Killer Mode", "Level_ " + _StorageLocal.Instance.Level + "_rp");
            }
            if (_KillerMode.numHealth > 0)
            {
                _KillerMode.numHealth--;
            }
            else
            {

                _MapController.setonStart();
                _KillerMode.setnumHealth();
            }
            _KillerMode.setonStart();
            
        }
        // Allows pausing again, which btnStartClick blocked during the run.
        isCanPush = true;
        if (isSimulator)
        {
            GetComponent<SimulatorScr>().SetonStart();
        }
    }


    /// <summary>
    /// Rebinds the arrow Animator to its default state before resetting, then shows either the
    /// simulator canvas or the normal start button and touch inputs, depending on isSimulator.
    /// </summary>
    public void setonStart()
    {
        Arrow.GetComponent<Animator>().enabled = true;
        Arrow.GetComponent<Animator>().Rebind();
        SetupStart();
        if (isSimulator)
        {
            SimulatorCanvas.SetActive(true);
            _UIGameControll.btnStart.SetActive(false);
            _UIGameControll._ImagePush.enabled = false;
            _UIGameControll._Touch.enabled = false;
        }
        else
        {
            SimulatorCanvas.SetActive(false);
            _UIGameControll.btnStart.SetActive(true);
            _UIGameControll._ImagePush.enabled = true;
            _UIGameControll._Touch.enabled = true;
        }
    }
    /// <summary>
    /// The Tutorial scene resets through UITutorialManager and does not count toward an ad; other
    /// scenes count restarts toward an ad. Both paths then call SetupStart.
    /// </summary>
    public void btnReStart_Click()
    {
        string _NameScene = SceneManager.GetActiveScene().name;
        if (_NameScene == "Tutorial")
        {
            UITutorialManager _TutorialManager = GetComponent<UITutorialManager>();
            _TutorialManager.SetonStart();
        }
        else
        {
            CountReStart++;

            if (CountReStart >= 3)
            {
                // With no TimeControlAds instance the ad is skipped, but the counter still goes
                // back to 1.
                if(TimeControlAds.instance != null)
                {
                    TimeControlAds.instance.ShowAds();
                }
                CountReStart = 1;
            }
        }
        SetupStart();
    }
    /// <summary>
    /// Restart from the win panel, with no ad counting.
    /// </summary>
    public void btnReStart_ClickWin()
    {
        SetupStart();
    }
    void OnPlayerCompleted(bool param)
    {
    }

    // Update is called once per frame
    void Update () {
        // The rotation flags set by the button handlers are applied on every frame while the
        // button is held.
        if(isRotatLeft)
        {
            
            _PlayerController.RotationLeft();
            
        }
        if (isRotateRight)
        {
            
            _PlayerController.RotationRight();
            
        }
        // While the round is not restartable, the continue panel stays hidden and scaled deltaTime
        // builds up, so the count stops while paused. Once the delay has passed, the next frame
        // turns off slow motion if it is running and shows the panel one time.
        if (isStartRestart)
        {
            if (isCanRestart == false)
            {
                isCaculated = false;
                _UIGameControll.CountinPanel_Active(false);
                if (countimetimeCaculatorBeforeReStart < timeCaculatorBeforeReStart)
                {
                    countimetimeCaculatorBeforeReStart += Time.deltaTime;
                }
                else
                {
                    isCanRestart = true;
                }
            }
            else
            {
                if (isCaculated == false)
                {
                    if (_PlayerController.isslowmoting)
                    {
                        _PlayerController.isSlowmotion = false;
                    }
                    _UIGameControll.CountinPanel_Active(true);
                    isCaculated = true;
                }
            }
        }

        // The arrow follows the player on every frame; whether it shows depends on
        // isactiveArrowed, which OffArrow and SetupStart clear.
        ActiveArrow(_PlayerController.gameObject.transform.position);
        Arrow.SetActive(isactiveArrowed);
        
    }
    /// <summary>
    /// Pressing one direction cancels the other so only one rotation runs; presses are ignored
    /// while the controller does not allow rotation.
    /// </summary>
    public void PlayerRotationLeft_ClickDown()
    {
        if (_PlayerController.CanControlRotate==true)
        {
            isRotatLeft = true;
            isRotateRight = false;
        }       
    }
    /// <summary>
    /// Releasing also clears the controller's isRotate flag.
    /// </summary>
    public void PlayerRotateLeft_clickUp()
    {
        if (_PlayerController.CanControlRotate == true)
        {
            _PlayerController.isRotate = false;
            isRotatLeft = false;
        }
    }
    public void PlayerRotationRight_clickDown()
    {
        if (_PlayerController.CanControlRotate == true)
        {
            isRotateRight = true;
            isRotatLeft = false;
        }
    }
    public void PlayerRotationRight_clickUp()
    {
        if (_PlayerController.CanControlRotate == true)
        {
            _PlayerController.isRotate = false;
            isRotateRight = false;
        }
    }
    
    public void ActiveArrow(Vector2 PlayerPositon)
    {
        Arrow.transform.position = PlayerPositon;
    }
    public void OffArrow()
    {
        isactiveArrowed = false;
    }
    public void ActivePanelRestart()
    {

    }
    public void ActivePanelWin()
    {
        _UIGameControll.ActivePanelWin();
    }
    /// <summary>
    /// Counts toward an ad like btnReStart_Click, then resets through setonStart, so the arrow
    /// animator and the input panels are refreshed as well.
    /// </summary>
    public void ReStartScene()
    {
        CountReStart++;
        print(CountReStart);
        if(CountReStart >= 3)
        {
           TimeControlAds.instance.ShowAds();
            CountReStart = 1;
        }
        setonStart();        
    }
    public void OffHoldHand()
    {
        _PlayerController.OffHandHold();
    }
    public void OnHoldHand()
    {
        _UIGameControll.btnOffHoldHand_Active();
    }

    /// <summary>
    /// Counts toward an ad, reports the level to FBManager, resets the round, then moves the map
    /// on. In killer mode, SetupStart inside setonStart has already spent or refilled health, so
    /// health is refilled and killer mode restarted after the map change.
    /// </summary>
    public void LoadNextLevel()
    {
        CountReStart++;
        print(CountReStart);
        if (CountReStart >= 3)
        {
            TimeControlAds.instance.ShowAds();
            CountReStart = 1;
        }
        string _level = _StorageLocal.Instance.Level.ToString();
        if (_StorageLocal.Instance.iskillerMode == true)
        {
            FBManager.Instance.PostLevel("KillerMode", _level);
        }
        else
        {
            FBManager.Instance.PostLevel("ParkourMode", _level);
        }
        
        setonStart();
        _MapController.LoadNextLevel();        
        if (_StorageLocal.Instance.iskillerMode==true)
        {
            _KillerMode.setnumHealth();
            _KillerMode.setonStart();
        }
    }
    /// <summary>
    /// Pass-through handlers for the buttons that tune level force and rotation force.
    /// </summary>
    public void PlayerUpdateLevelForceAdd()
    {
        _PlayerLevelCtr.PlayerForceUpdateAdd();
    }
    public void PlayerUpdateLevelForceSub()
    {
        _PlayerLevelCtr.PlayerForceUpdateSub();
    }
    public void PlayerUpdateRotateForceAdd()
    {
        _PlayerController.PlayerUpdateRotateForceAdd();
    }
    public void PlayerUpdateRotateForceSub()
    {
        _PlayerController.PlayerUpdateRotateSub();
    }
    /// <summary>
    /// Runs on every player hit through _OnHitListener; it zeroes the countdown and marks the round
    /// not restartable, so Update starts the delay again from this hit.
    /// </summary>
    public void CaculatorRestart()
    {
        _PlayerController.isSlowmotion = false;
        isCanRestart = false;
        countimetimeCaculatorBeforeReStart = 0;
    }
    /// <summary>
    /// Pausing only works while isCanPush is true, which means before a launch or after a reset.
    /// </summary>
    public void setActivePanelMenu_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        if (isCanPush == true)
        {
            isPause = true;
            _UIGameControll.PanelMenu.SetActive(true);
            controltimeScale();
        }
    }
    /// <summary>
    /// Resuming has no such guard and always sets the time scale back to 1.
    /// </summary>
    public void setContinuePanelMenu_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        isPause = false;
        controltimeScale();
        _UIGameControll.PanelMenu.SetActive(false);
    }
    /// <summary>
    /// Turns isPause into a Time.timeScale of 0 or 1; Update's countdown and any scaled waits
    /// freeze while it is 0.
    /// </summary>
    public void controltimeScale()
    {
        if (isPause == true)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }
    public void LoadStartScene_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        SceneManager.LoadScene("StartScene");
    }

}
