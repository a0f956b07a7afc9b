/*
 * Runs the in-game HUD. While the player holds, a power bar swings between empty and full, and on
 * release its fill is sent as a force to GameController.btnStartClick. Further launches stay
 * locked until setonStart resets the round. The class also switches the shop and menu panels and
 * their tweens, copies gold from the OnChangeGold event into six labels, turns a drag-camera zoom
 * on and off through ProCamera2D, and sets the shop tween endpoints from the screen aspect ratio.
 * Update and the click handlers share the flags CanPress, ispressed, pressed and isZoom, and
 * Update writes GameController.isCanPush, which the choose-jump, item, power and clothes buttons
 * read before opening their panels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Com.LuisPedroFonseca.ProCamera2D;
using Assets.Scripts.Singleton;
using System.Linq;

public class UIGameController : MonoBehaviour
{
    #region Param
    /// <summary>
    /// True until the first launch of a round, when PointerUp_Click or Simulator_Action_Click
    /// clears it. Only Start and setonStart set it back. Update charges the bar only while it is
    /// true, so btnStartClick runs at most once per round.
    /// </summary>
    public bool CanPress = true;
    public Text txtGoldInGame, txtGoldPower, txtGoldItems, txtGold, txtGoldInLuckypn, txtGoldInPowerPn;
    GameController _GameControl;
    public ChooseJump[] _ListChoose;
    public Image _ImagePush;
    public float Xforce;
    /// <summary>
    /// Set by PointerDown_Click and cleared on release. While it and CanPress are both true, Update
    /// moves the bar each frame.
    /// </summary>
    public bool ispressed;
    public TweenPosition[] _TweenPosTypeShop;
    public TweenPosition[] _Tweenbtn;
    public TouchScreen _Touch;
    public GameObject EnemyNum, HealthPlayer, BGMenuPanel, BGBloodPanel, BGSoundPanel, BtnMenuBg,
         BtnBloodBg, BtnSoundBg, TriggerSlow, PanelMenu, PanelClothes,
         PanelPower, PanelChooseJump, PanelChooseItem, btnStart, PanelWin,
         RestartPanel, CountinPanel, UICameraControl, UIImgOffMenupn;
    public Sprite UiSpriteZoomIn, UISpriteZoomOut;
    public Image UIZoom;
    public GameObject LoaddingPanel;
    public GameObject PnIpadTop, PnIpadBot;
    Vector2 StartposHoldHand;
    Color _ColorPush;
    public TweenPosition tweenbtnOffHoldHand;
    /// <summary>
    /// Direction of the bar: +1 fills and -1 drains. It starts at -1 so that on the first charging
    /// frame, with fillAmount at 0, the bound check flips it to +1 and the bar begins filling.
    /// </summary>
    public int Direc = -1;
    bool isZoom;
    Camera _MainCamera;
    /// <summary>
    /// Latches true on the first charging frame and is cleared only in setonStart. While true,
    /// Update stops forcing the camera size and isCanPush, and CameraZoom_Click does nothing.
    /// </summary>
    bool pressed;
    bool isTutorial;
    Com.LuisPedroFonseca.ProCamera2D.ProCamera2D _ProCam;
    /// <summary>
    /// The delegate is kept in a field so OnDestroy removes the same instance that was registered.
    /// A new lambda there would not match it.
    /// </summary>
    System.Action<object> _OnClickOutMenuListener;
    #endregion


    #region unity function

    private void Awake()
    {
        _Touch = FindObjectOfType<TouchScreen>();
        _GameControl = GetComponent<GameController>();
        _MainCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();

        // In the tutorial scene the release uses a fixed force, and CheckSizeScreen picks
        // different tween layouts.
        if (SceneManager.GetActiveScene().name == "Tutorial")
        {
            isTutorial = true;
        }

        _OnClickOutMenuListener = (param) => OnPostEvenPlayerClickOutMenu();
        this.RegisterListener(EventID.OnPlayerClickOutMenu, _OnClickOutMenuListener);
        this.RegisterListener(EventID.OnChangeGold, OnchangeGold);
    }
    void Start()
    {
        LoaddingPanel.SetActive(false);
        // Shows the loading panel for two seconds and then hides it.
        StartCoroutine(DelayLoaddingPanel(2));

        if (Singleton<StorageLocal>.Instance.iskillerMode)
        {
            EnemyNum.SetActive(true);
            HealthPlayer.SetActive(true);
        }
        else
        {
            EnemyNum.SetActive(false);
            HealthPlayer.SetActive(false);
        }
        setOffBGAllMenu();
        SetOffOutlinebtnAllMenu();
        BtnMenuBg.GetComponent<Outline>().enabled = true;
        UIImgOffMenupn.SetActive(true);
        BGMenuPanel.SetActive(true);

        // Recorded before any tween runs, so setonStart can snap the hold-hand button back to this
        // position.
        StartposHoldHand = tweenbtnOffHoldHand.gameObject.transform.localPosition;
        setupTweenbtn(false);
        setupTweenShop(true);
        // Disables the button tweens that setupTweenbtn(false) has just enabled. Only the shop
        // tweens are left enabled after Start.
        setoffTweenbtn();

        _ProCam = FindObjectOfType<Com.LuisPedroFonseca.ProCamera2D.ProCamera2D>();
        _Touch.setonStart();
        PanelChooseJump.SetActive(false);
        PanelChooseItem.SetActive(false);
        PanelPower.SetActive(false);
        RestartPanel.SetActive(false);
        CountinPanel.SetActive(false);
        tweenbtnOffHoldHand.enabled = false;
        CanPress = true;
        ispressed = false;
        // The charge tint is kept so setonStart can put it back for the next round.
        _ColorPush = _ImagePush.color;
        _ImagePush.fillAmount = 0;
        Direc = -1;

        int coin = Singleton<StorageLocal>.Instance.getGold();
        // A grouped whole number in the device's culture, for example 12345 gives "12,345".
        string newCoin = coin.ToString("n0");
        txtGold.text = newCoin;
        txtGoldItems.text = newCoin;
        txtGoldPower.text = newCoin;

        txtGoldInGame.text = newCoin;
        txtGoldInLuckypn.text = newCoin;
        txtGoldInPowerPn.text = newCoin;

        CheckSizeScreen();
    }
    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnPlayerClickOutMenu, _OnClickOutMenuListener);
        this.RemoveEvent(EventID.OnChangeGold, OnchangeGold);
    }

    void OnchangeGold(object obj)
    {
        // Unboxing cast: the event payload must be a boxed int, or this throws
        // InvalidCastException.
        int coin = (int)obj;
        string newCoin = coin.ToString("n0");
        txtGold.text = newCoin;
        txtGoldItems.text = newCoin;
        txtGoldPower.text = newCoin;
        txtGoldInGame.text = newCoin;
        txtGoldInLuckypn.text = newCoin;
        txtGoldInPowerPn.text = newCoin;
    }
    /// <summary>
    /// WaitForSeconds counts scaled time, so while Time.timeScale is 0 the panel stays visible
    /// until time resumes.
    /// </summary>
    IEnumerator DelayLoaddingPanel(float time)
    {
        LoaddingPanel.SetActive(true);
        yield return new WaitForSeconds(time);
        LoaddingPanel.SetActive(false);
    }

    /// <summary>
    /// Closing the menu sets the time scale back to 1. It also resets the menu tabs so the Menu tab
    /// is selected the next time the menu opens.
    /// </summary>
    void OnPostEvenPlayerClickOutMenu()
    {
        Time.timeScale = 1;
        PanelMenu.SetActive(false);
        setOffBGAllMenu();
        SetOffOutlinebtnAllMenu();
        BtnMenuBg.GetComponent<Outline>().enabled = true;
        BGMenuPanel.SetActive(true);
        UIImgOffMenupn.SetActive(true);
    }

    /// <summary>
    /// Resets the HUD for a new round or level. It restores the flags, the bar fill and tint,
    /// Direc, the hold-hand position and the jump choices, and it hides every sub-panel.
    /// </summary>
    public void setonStart()
    {
        StartCoroutine(DelayLoaddingPanel(2));

        if (SceneManager.GetActiveScene().name != "Tutorial")
        {
            // Outside the tutorial, the start button and the push image stop catching UI raycasts.
            // Input then reaches the TouchScreen found just below.
            btnStart.GetComponent<Image>().raycastTarget = false;
            _ImagePush.GetComponent<Image>().raycastTarget = false;
            _Touch = GameObject.FindGameObjectWithTag("TouchScreen").GetComponent<TouchScreen>();
            _Touch.setonStart();
        }
        setupTweenbtn(false);
        setupTweenShop(true);

        CountinPanel.GetComponent<Coutin>().setonStart();

        //set BGMenuScreen
        setOffBGAllMenu();
        SetOffOutlinebtnAllMenu();
        BtnMenuBg.GetComponent<Outline>().enabled = true;
        BGMenuPanel.SetActive(true);

        TriggerSlow.SetActive(true);
        PanelMenu.SetActive(false);
        PanelChooseJump.SetActive(false);
        PanelChooseItem.SetActive(false);
        PanelPower.SetActive(false);
        RestartPanel.SetActive(false);
        CountinPanel.SetActive(false);
        // Tween-driven moves leave this button somewhere else, so it is put back at the position
        // Start recorded.
        tweenbtnOffHoldHand.gameObject.transform.localPosition = StartposHoldHand;
        tweenbtnOffHoldHand.enabled = false;
        CanPress = true;
        ispressed = false;
        pressed = false;
        _ImagePush.fillAmount = 0;
        _ImagePush.color = _ColorPush;
        // Set back to -1 so the next charge starts by filling, as described for the field.
        Direc = -1;
        SetupChooseJump();
    }

    public void setOffBGAllMenu() {
        BGMenuPanel.SetActive(false);
        BGBloodPanel.SetActive(false);
        BGSoundPanel.SetActive(false);
    }

    public  void SetOffOutlinebtnAllMenu() {
        BtnMenuBg.GetComponent<Outline>().enabled = false;
        BtnBloodBg.GetComponent<Outline>().enabled = false;
        BtnSoundBg.GetComponent<Outline>().enabled = false;
    }

    public void setoffTweenbtn()
    {
        foreach (var l in _Tweenbtn)
        {
            l.enabled = false;
        }
    }

    /// <summary>
    /// Each tween is enabled before it plays, because setoffTweenbtn may have disabled it. true
    /// plays forward and false plays in reverse.
    /// </summary>
    public void setupTweenbtn(bool state)
    {
        if (state == true)
        {
            foreach (var l in _Tweenbtn)
            {
                l.enabled = true;
                l.PlayForward();
            }
        }
        else
        {
            foreach (var l in _Tweenbtn)
            {
                l.enabled = true;
                l.PlayReverse();
            }
        }
    }

    /// <summary>
    /// Unlike setupTweenbtn, these tweens are not re-enabled first.
    /// </summary>
    public void setupTweenShop(bool state)
    {
        if (state == true)
        {
            foreach (var l in _TweenPosTypeShop)
            {
                l.PlayForward();
            }
        }
        else
        {
            foreach (var l in _TweenPosTypeShop)
            {
                l.PlayReverse();
            }
        }
    }

    private void Update()
    {
        if (CanPress)
        {
            if (ispressed)
            {
                pressed = true;
                // If the zoom view is on when charging starts, the camera snaps back to size 20
                // and isZoom is cleared.
                if (isZoom)
                {
                    _ProCam.UpdateScreenSize(20f, 0.0f, EaseType.Linear);
                    isZoom = false;
                }
                // Makes the bar bounce between its ends. From fill 0 with Direc -1, the sign flips
                // to +1. At 60 fps each frame adds 1.5/60 = 0.025, so the bar goes from empty to
                // full in about 0.67 s and then flips back. Image.fillAmount is clamped to 0..1,
                // so the bar stays in range.
                if (_ImagePush.fillAmount >= 1 || _ImagePush.fillAmount <= 0)
                {
                    Direc = -Direc;
                }

                _ImagePush.fillAmount += (Direc) * Time.deltaTime * 1.5f;
                if (_ImagePush.GetComponent<Image>().color.g <= 1f)
                {
                    var color = _ImagePush.GetComponent<Image>().color;

                    // The green channel shifts opposite to the bar direction at the same rate, kept
                    // within 0..1, so the bar tint changes with charge.
                    if (color.g <= 1 && color.g >= 0)
                    {
                        color.g = Mathf.Clamp01(color.g - Direc * Time.deltaTime * 1.5f);
                        _ImagePush.GetComponent<Image>().color = color;
                    }
                }
                // Xforce follows the current fill in 0..1, and PointerUp_Click sends that value as
                // the launch force.
                Xforce = Mathf.Abs(_ImagePush.fillAmount);
            }
        }

        // Zoom view blocks pushes. When not zoomed and no charge has started, pushes are allowed
        // and the camera is forced back to size 20. Once pressed is true, neither branch runs and
        // isCanPush keeps its last value.
        if (isZoom)
        {
            _GameControl.isCanPush = false;
        }
        else if (pressed == false)
        {
            _GameControl.isCanPush = true;
            if (_MainCamera.orthographicSize != 20)
            {
                _ProCam.UpdateScreenSize(20f, 0.0f, EaseType.Linear);
            }
        }

        // TriggerSlow is hidden once the player has jumped. setonStart turns it back on for the
        // next round.
        if (_GameControl._PlayerController.isjumped && TriggerSlow.activeSelf == true)
        {
            TriggerSlow.SetActive(false);
        }
        // Runs every frame, so the shop tween endpoints follow changes in resolution or
        // orientation.
        CheckSizeScreen();
    }

    public void PointerDown_Click()
    {
        // A charge starts only while GameController allows pushes.
        if (_GameControl.isCanPush)
        {
            ispressed = true;
            this.PostEvent(EventID.OnPlayerpressed);
        }
    }

    public void PointerUp_Click()
    {
        if (_GameControl.isCanPush)
        {
            float force;
            // The tutorial always launches at 0.99, whatever the bar shows.
            if (isTutorial == false) { force = Xforce; }
            else { force = 0.99f; }
            ispressed = false;
            // Later releases in the same round still post OnPlayerPointerUp and replay the tweens,
            // but they send no new launch.
            if (CanPress == true)
            {
                _GameControl.btnStartClick(force);
                CanPress = false;
            }
            this.PostEvent(EventID.OnPlayerPointerUp);
            setupTweenShop(false);
            setupTweenbtn(true);
        }
    }

    #endregion

    #region Shop Function

    /// <summary>
    /// For each choice, the choice is reset and its label text and jump state are copied into
    /// StorageLocal._JumpTypeChoosed at the same index. That array must be at least as long as
    /// _ListChoose, or this throws IndexOutOfRangeException.
    /// </summary>
    public void SetupChooseJump()
    {
        for (int i = 0; i < _ListChoose.Length; i++)
        {
            _ListChoose[i].isClick = false;
            _ListChoose[i].SetOnStart();
            TypeJump temp = new TypeJump();
            temp._txtnameTypeJump = _ListChoose[i].ThisText.text;
            temp._JumpState = _ListChoose[i]._JumpState;
            Singleton<StorageLocal>.Instance._JumpTypeChoosed[i] = temp;
        }
    }

    public void PanelChooseJumpExit_Click()
    {

        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        SetupChooseJump();
        this.PostEvent(EventID.OnPlayerClickXChoosseJump);
        PanelChooseJump.SetActive(false);
    }
    public void PanelChooseJump_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        if (_GameControl.isCanPush)
        {
            PanelChooseJump.SetActive(true);
        }
    }

    public void NextLevel()
    {
        // The HUD is reset before GameController loads the next level, and the win panel is hidden
        // afterwards.
        setonStart();
        _GameControl.LoadNextLevel();
        var level = Singleton<StorageLocal>.Instance.Level;

        PanelWin.SetActive(false);
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
    }

    public void ActivePanelWin()
    {
        PanelWin.SetActive(true);
    }

    public void PanelChooseItem_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        if (_GameControl.isCanPush)
        {
            PanelChooseItem.SetActive(true);
        }
    }

    public void PanelChooseItem_Exit()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        PanelChooseItem.SetActive(false);
        this.PostEvent(EventID.OnPlayerClickXPnWeapon);
    }

    public void btnOffHoldHand_Active()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        tweenbtnOffHoldHand.enabled = true;
        tweenbtnOffHoldHand.PlayForward();
    }

    /// <summary>
    /// GameController is told to turn the hold hand off first. Then the button slides back by
    /// reversing the tween that btnOffHoldHand_Active played forward.
    /// </summary>
    public void btnOffHoldhand_off_click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        _GameControl.OffHoldHand();
        tweenbtnOffHoldHand.PlayReverse();
    }

    public void btnPower_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        if (_GameControl.isCanPush)
        {
            PanelPower.SetActive(true);
        }
    }

    public void btnPowerOff_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        PanelPower.SetActive(false);
    }

    public void PanelClothes_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        if (_GameControl.isCanPush)
        {
            PanelClothes.SetActive(true);
        }
    }

    public void PanelClothes_off_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        PanelClothes.SetActive(false);
    }

    /// <summary>
    /// Ignored once a charge has begun. Zooming out makes the camera follow the drag target at size
    /// 35 and disables the trigger zooms so they do not change the size. Zooming back sets size 20,
    /// follows the player again, moves the drag target to StartTarget and re-enables the triggers.
    /// FindObjectsOfType only finds triggers on active objects.
    /// </summary>
    public void CameraZoom_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        if (pressed == false)
        {
            isZoom = !isZoom;
            DragCameraControl _DragCamConTrol = UICameraControl.GetComponent<DragCameraControl>();
            var _OutZoom = FindObjectsOfType<ProCamera2DTriggerZoom>();
            if (isZoom)
            {
                UIZoom.sprite = UISpriteZoomOut;
                UICameraControl.SetActive(true);
                _ProCam.RemoveAllCameraTargets();
                _ProCam.AddCameraTarget(_DragCamConTrol.Target.transform);
                _ProCam.UpdateScreenSize(35, 0, EaseType.Linear);
                foreach (var l in _OutZoom)
                {
                    l.enabled = false;
                }
            }
            else
            {
                UIZoom.sprite = UiSpriteZoomIn;
                _ProCam.UpdateScreenSize(20f, 0.0f, EaseType.Linear);
                _ProCam.RemoveAllCameraTargets();
                _ProCam.AddCameraTarget(_GameControl._PlayerController.transform);
                _DragCamConTrol.Target.transform.position = _DragCamConTrol.StartTarget;
                UICameraControl.SetActive(false);
                foreach (var l in _OutZoom)
                {
                    l.enabled = true;
                }
            }
        }
    }

    public void RestartPanel_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        RestartPanel.SetActive(true);
    }

    public void CountinPanel_Active(bool isactive)
    {
        CountinPanel.SetActive(isactive);
    }

    IEnumerator DelayCamera()
    {
        yield return new WaitForSeconds(0.02f);
    }

    /// <summary>
    /// Resets the stored data first, then GameController, then its map controller.
    /// </summary>
    public void resetData()
    {
        Singleton<StorageLocal>.Instance.SetonStart();
        _GameControl.setonStart();
        _GameControl._MapController.setonStart();
    }

    /// <summary>
    /// Launches with the given forces and distance instead of the bar value. ispressed is set and
    /// cleared in this same call, so Update never sees it true.
    /// </summary>
    public void Simulator_Action_Click(float Yforce, float Xforce, float Distance)
    {
        ispressed = true;
        if (CanPress == true)
        {
            _GameControl.btnStartClick(Xforce, Yforce, Distance);
            CanPress = false;
        }
        setupTweenShop(false);
        setupTweenbtn(true);
        ispressed = false;
    }

    /// <summary>
    /// The menu tabs follow one pattern: clear all tab backgrounds and outlines, then turn on the
    /// chosen one. Only the Blood tab hides UIImgOffMenupn.
    /// </summary>
    public void MenuPanel_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        setOffBGAllMenu();
        SetOffOutlinebtnAllMenu();
        BtnMenuBg.GetComponent<Outline>().enabled = true;
        BGMenuPanel.SetActive(true);
        UIImgOffMenupn.SetActive(true);
    }

    public void BloodPanel_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        setOffBGAllMenu();
        SetOffOutlinebtnAllMenu();
        BtnBloodBg.GetComponent<Outline>().enabled = true;
        BGBloodPanel.SetActive(true);
        UIImgOffMenupn.SetActive(false);
    }

    public void SoundPanel_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        setOffBGAllMenu();
        SetOffOutlinebtnAllMenu();
        BtnSoundBg.GetComponent<Outline>().enabled = true;
        BGSoundPanel.SetActive(true);
        UIImgOffMenupn.SetActive(true);
    }

    #endregion

    #region Private fuction

    /// <summary>
    /// Picks the shop tween endpoints from the width-to-height ratio. At 16:9 (1.78) the first
    /// branch runs and changes only the tutorial layout. A ratio from 1.8 up to but not including 2
    /// changes nothing. At 2 or more, for example 19.5:9 (2.17), both layouts are set, with indices
    /// 10 and 11 added in killer mode, which needs at least 12 entries. At 1.65 or below, including
    /// 4:3 (1.33) and portrait, the tutorial gets its own layout and other scenes show the iPad
    /// panels. Only from and to are written, and nothing is played.
    /// </summary>
    public void CheckSizeScreen()
    {
        // Both panels are hidden first, so only the last branch leaves them visible.
        PnIpadTop.SetActive(false);
        PnIpadBot.SetActive(false);

        // The 1.0f factor makes this a float division. Integer division would round 1920/1080 down
        // to 1.
        float aspectRatio = Screen.width * 1.0f / Screen.height;

        if (aspectRatio > 1.65f && aspectRatio < 1.8f)
        {
            PnIpadTop.SetActive(false);
            PnIpadBot.SetActive(false);
            if (isTutorial)
            {
                _TweenPosTypeShop[2].GetComponent<TweenPosition>().from = new Vector3(670, -786, 0);
                _TweenPosTypeShop[2].GetComponent<TweenPosition>().to = new Vector3(670, -254, 0);

                _TweenPosTypeShop[3].GetComponent<TweenPosition>().from = new Vector3(670, -786, 0);
                _TweenPosTypeShop[3].GetComponent<TweenPosition>().to = new Vector3(670, -254, 0);

                _TweenPosTypeShop[9].GetComponent<TweenPosition>().from = new Vector3(850, 831, 0);
                _TweenPosTypeShop[9].GetComponent<TweenPosition>().to = new Vector3(850, 480, 0);

                _TweenPosTypeShop[0].GetComponent<TweenPosition>().from = new Vector3(77, -848, 0);
                _TweenPosTypeShop[0].GetComponent<TweenPosition>().to = new Vector3(77, -440, 0);

                _TweenPosTypeShop[1].GetComponent<TweenPosition>().from = new Vector3(242, -848, 0);
                _TweenPosTypeShop[1].GetComponent<TweenPosition>().to = new Vector3(242, -440, 0);

                _TweenPosTypeShop[4].GetComponent<TweenPosition>().from = new Vector3(-86, -848, 0);
                _TweenPosTypeShop[4].GetComponent<TweenPosition>().to = new Vector3(-86, -440, 0);

                _TweenPosTypeShop[5].GetComponent<TweenPosition>().from = new Vector3(-251, -848, 0);
                _TweenPosTypeShop[5].GetComponent<TweenPosition>().to = new Vector3(-251, -440, 0);
            }
        }
        else if (aspectRatio < 2f && aspectRatio >= 1.8f)
        {

        }
        else if (aspectRatio >= 2)
        {
            PnIpadTop.SetActive(false);
            PnIpadBot.SetActive(false);
            // Outside the tutorial, indices 0, 1, 4 and 5 keep their existing endpoints. Only 2, 3
            // and 9 move, plus 10 and 11 in killer mode.
            if (!isTutorial)
            {
                _TweenPosTypeShop[2].GetComponent<TweenPosition>().from = new Vector3(500, -786, 0);
                _TweenPosTypeShop[2].GetComponent<TweenPosition>().to = new Vector3(500, -161, 0);

                _TweenPosTypeShop[3].GetComponent<TweenPosition>().from = new Vector3(500, -786, 0);
                _TweenPosTypeShop[3].GetComponent<TweenPosition>().to = new Vector3(500, -161, 0);

                _TweenPosTypeShop[9].GetComponent<TweenPosition>().from = new Vector3(738, 531, 0);
                _TweenPosTypeShop[9].GetComponent<TweenPosition>().to = new Vector3(738, 370, 0);

                if (Singleton<StorageLocal>.Instance.iskillerMode)
                {

                    _TweenPosTypeShop[10].GetComponent<TweenPosition>().from = new Vector3(771, 531, 0);
                    _TweenPosTypeShop[10].GetComponent<TweenPosition>().to = new Vector3(771, 280, 0);

                    _TweenPosTypeShop[11].GetComponent<TweenPosition>().from = new Vector3(771, 538, 0);
                    _TweenPosTypeShop[11].GetComponent<TweenPosition>().to = new Vector3(771, 210, 0);
                }

            }
            else
            {
                _TweenPosTypeShop[2].GetComponent<TweenPosition>().from = new Vector3(760, -786, 0);
                _TweenPosTypeShop[2].GetComponent<TweenPosition>().to = new Vector3(760, -195, 0);

                _TweenPosTypeShop[3].GetComponent<TweenPosition>().from = new Vector3(760, -786, 0);
                _TweenPosTypeShop[3].GetComponent<TweenPosition>().to = new Vector3(760, -195, 0);

                _TweenPosTypeShop[9].GetComponent<TweenPosition>().from = new Vector3(946, 631, 0);
                _TweenPosTypeShop[9].GetComponent<TweenPosition>().to = new Vector3(946, 429, 0);

                _TweenPosTypeShop[0].GetComponent<TweenPosition>().from = new Vector3(77, -848, 0);
                _TweenPosTypeShop[0].GetComponent<TweenPosition>().to = new Vector3(77, -384, 0);

                _TweenPosTypeShop[1].GetComponent<TweenPosition>().from = new Vector3(242, -848, 0);
                _TweenPosTypeShop[1].GetComponent<TweenPosition>().to = new Vector3(242, -384, 0);

                _TweenPosTypeShop[4].GetComponent<TweenPosition>().from = new Vector3(-86, -848, 0);
                _TweenPosTypeShop[4].GetComponent<TweenPosition>().to = new Vector3(-86, -384, 0);

                _TweenPosTypeShop[5].GetComponent<TweenPosition>().from = new Vector3(-251, -848, 0);
                _TweenPosTypeShop[5].GetComponent<TweenPosition>().to = new Vector3(-251, -384, 0);
            }


        }
        else if (isTutorial)
        {
            _TweenPosTypeShop[2].GetComponent<TweenPosition>().from = new Vector3(530, -886, 0);
            _TweenPosTypeShop[2].GetComponent<TweenPosition>().to = new Vector3(530, -320, 0);

            _TweenPosTypeShop[3].GetComponent<TweenPosition>().from = new Vector3(530, -886, 0);
            _TweenPosTypeShop[3].GetComponent<TweenPosition>().to = new Vector3(530, -320, 0);

            _TweenPosTypeShop[9].GetComponent<TweenPosition>().from = new Vector3(706, 872, 0);
            _TweenPosTypeShop[9].GetComponent<TweenPosition>().to = new Vector3(706, 565, 0);

            _TweenPosTypeShop[0].GetComponent<TweenPosition>().from = new Vector3(77, -848, 0);
            _TweenPosTypeShop[0].GetComponent<TweenPosition>().to = new Vector3(77, -523, 0);

            _TweenPosTypeShop[1].GetComponent<TweenPosition>().from = new Vector3(242, -848, 0);
            _TweenPosTypeShop[1].GetComponent<TweenPosition>().to = new Vector3(242, -523, 0);

            _TweenPosTypeShop[4].GetComponent<TweenPosition>().from = new Vector3(-86, -848, 0);
            _TweenPosTypeShop[4].GetComponent<TweenPosition>().to = new Vector3(-86, -523, 0);

            _TweenPosTypeShop[5].GetComponent<TweenPosition>().from = new Vector3(-251, -848, 0);
            _TweenPosTypeShop[5].GetComponent<TweenPosition>().to = new Vector3(-251, -523, 0);
        }
        else
        {
            PnIpadTop.SetActive(true);
            PnIpadBot.SetActive(true);
        }
    }

    #endregion
}
