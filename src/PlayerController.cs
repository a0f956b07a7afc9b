/*
 * Moves a jointed 2D player body made of many rigidbodies. The player runs, enters trigger zones
 * that open a short window for touch input and slow motion, and is then launched by forces on its
 * feet and hands, with its hinge joints enabled and limited by the table for the current jump
 * pose. FixedUpdate drives it: it runs the slow-motion state machine, consumes the isjump request
 * that JumperClick sets, and turns the touch direction into LevelUptoForceX and LevelUptoForceY.
 * Trigger callbacks set the shared flags that FixedUpdate, Update and the coroutines read, and
 * every OnTriggerEnter2D ends by reapplying the current joint table. Rope grabbing, swinging and
 * release go through ChangeHoldRopebyHand, RotationLeft/RotationRight and OffHandHold, which share
 * isSwinging and tempspeedRotate.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Com.LuisPedroFonseca.ProCamera2D;
using Assets.Scripts.Singleton;

public class PlayerController : MonoBehaviour
{
    /// <summary>
    /// Chooses which pair of _ListItems is shown in ChangeItemState: a value n above None turns on
    /// entries 2(n-1) and 2(n-1)+1, so sword (11) uses entries 20 and 21, and _ListItems must hold
    /// at least 22 entries.
    /// </summary>
    public enum ItemState
    {
        None,
        BoxingGloves,//1
        baseball,//2
        batons,//3
        axe,//4
        axe2,//5
        knife,//6
        axe3,//7
        knife2,//8
        knife3,//9
        shortgun,//10
        sword//11
    }
    /// <summary>
    /// Chooses the joint angle limit table that ChangeJumpState applies to _ListHingeJoin; every
    /// named value has its own case there.
    /// </summary>
    public enum JumpState
    {
        None,
        Stretch,//1
        Frontflip,//2
        Star,//3
        BreakDance,//4
        Butterfly,//5
        Butterfly2,//6
        Backflip,//7
        Superman,//8
        Ninja,//9
        Wounded,//10
        Rock,//11
        Twerk,//12
        breaker,
        hold//14
    }
    /// <summary>
    /// Loaded from StorageLocal in Start and SetonStart, then shown through ChangeItemState.
    /// </summary>
    public ItemState CurrentStateItems;
    /// <summary>
    /// Saved into SaveJumpWhenHold when a rope is grabbed and restored on release; DelayNormalState
    /// switches it to breaker half a second after landing.
    /// </summary>
    public JumpState CurrentStateJump;
    public GameObject BufferHitPref;
    public GameObject PointWarning;
    public GameObject GroundHitPref;

    public GameObject HandRight;
    public GameObject HandLeft;

    public PlayerMoverMent _PlayerMove;
    [HideInInspector]
    public GameController _GameControll;
    private Animator _Anim;
    public TouchScreen _Touch;

    /// <summary>
    /// Indexed directly: entry 8 is turned in ConfigHand, and entries 12 and 13 mark where the
    /// ground-hit effects spawn, so the array must reach at least index 13.
    /// </summary>
    public Transform[] _ListComponentPlayer; // #0>> Transform - #1>> head    2   3   4   5   6   7   8   9   10
    /// <summary>
    /// Receives limits from the pose tables, two floats per entry. Every table here holds 14 pairs,
    /// so this array may hold at most 14 entries; null entries are skipped but still use up their
    /// pair.
    /// </summary>
    public HingeJoint2D[] _ListHingeJoin; //0/1  2/3  4/5  6/7   8/9  10/11   12/13   14/15     16/17
    /// <summary>
    /// Turned on and off as joints by connectHingeJoin and shown or hidden as objects by
    /// ChangeItemState; its rigidbodies are copied into _ListRigiItems in Start.
    /// </summary>
    public HingeJoint2D[] _ListItems;//0/1  2/3  4/5  6/7   8/9  10/11   12/13   14/15     16/17
    /// <summary>
    /// Start appends to this list and never clears it, so entries set in the inspector stay in
    /// front of the ones added there.
    /// </summary>
    public List<Rigidbody2D> _ListRigiItems;
    public FixedJoint2D[] _FixJoin2D; //0- Leghead  1-HeadBody 
    /// <summary>
    /// Every body of the player. Fixed indices are used across the class (1, 2, 4, 6, 8, 10, 13,
    /// 15, 16), so the order set in the inspector matters.
    /// </summary>
    public Rigidbody2D[] _listRigi;
    public CollisionControler[] _CollisionCtrl;

    [HideInInspector]
    public Rigidbody2D _RigiPlayer;
    /// <summary>
    /// Holds the jump pose from the moment a rope is grabbed until OffHandHold restores it.
    /// </summary>
    private JumpState SaveJumpWhenHold;
    private RotateLevelPlayer _RotateLVPlayer;
    private LevelController _LevelControler;

    /// <summary>
    /// Each pose table is a flat list of min/max angle pairs in degrees, and pair k goes to hinge k
    /// of _ListHingeJoin. For example, entries 6 and 7 here give hinge 3 the range -170 to -150.
    /// Every table in this group holds 28 values, which is 14 pairs.
    /// </summary>
    private float[] _normalState = { -5f, 5, 0, 0, -5, 5,
                                     -170, -150,
                                     0, -10,
                                     -170, -150,
                                     -10, 0,
                                     -360, 360,
                                     0, 10,
                                     0, 90,
                                     30, 20,
                                     0, 10,
                                     0, 90,
                                    30, 20 };

    private float[] _breaker = { -2.5f, 20f,
                                 -5, 5,
                                 -2.5f, 2.5f,
                                 -180, 0,
                                 -120, 0,
                                 -180, 0,
                                 -120, 10,
                                 360,-360,
                                 -120,10,
                                 30,90,
                                 2,10,
                                 -120,10,
                                 30,90,
                                 2,10};

    private float[] _blockStateJumpStretch = { -5f, 5,//#0 - Leg  #1 -Leg
                                               0, 0,
                                               -5f, 5,//#2 - Leg  #3 -Leg

                                               -170,-150,
                                               -10,0,
                                               -170,-150,
                                               -10,0,
                                               -360,360,
                                               0,10,
                                               0,90,
                                               30,20,
                                               0,10,
                                               0,90,
                                               30,20
                                              };

    private float[] _blockStateJumpFronflip = { 40, 50f,
                                                0, 0,
                                                -5, 5,
                                                -60, -50,
                                                -120, -100,
                                                -60, -50,
                                                -120, -100,
                                                -360, 360,
                                                -140, -120,
                                                130,140,
                                                2f,10,
                                                -140,-120,
                                                130,140,
                                                2f,10
                                              };

    private float[] _blockStateJumpStar = {    -5, 5,
                                               -2.5f,2.5f,
                                               -5,5,
                                               90,80,
                                               -40,-20,
                                               -90,-80,
                                               -50,-30,
                                               -360,360,
                                               -70,-50,
                                               30,50,
                                               25,30,
                                               10,30,
                                               30,55,
                                               25,30
                                              };

    private float[] _blockStateJumpBreakDane = { 30, 50,
                                                -5f,5f,
                                                0,10,
                                                70,75,
                                                -55,-65,
                                                70f,75f,
                                                -50f,-60f,
                                                -360f,360f,
                                                -95f,-110f,
                                                25f,35f,
                                                5f,30f,
                                                -85f,-95f,
                                                30f,40f,
                                                5,35
                                              };
    private float[] _blockStateJumpButterfly = {   10,20,
                                                   -20f,22.5f,
                                                   -5f,5f,
                                                   40,30,
                                                   -40,-20,
                                                   20,40,
                                                   -40,-20,
                                                   -360f,360f,
                                                   10f,20f,
                                                   35f,50f,
                                                   30f,2f,
                                                   10f,20f,
                                                   0f,20f,
                                                   30f,2f
                                              };

    private float[] _blockStateJumpButterfly2 = { 10f, 20f,
                                                  -20f,-22.5f,
                                                  -5,5,
                                                  30,50,
                                                  -40,-20,
                                                  30,50,
                                                  -45,-25,
                                                  -360,360,
                                                  10,30,
                                                  50,71,
                                                  70,5,
                                                  10,30,
                                                  50,70,
                                                  75,5
                                              };
    private float[] _blockStateJumpBackflip = {  -5,5,//#0 -Hand
                                                 -20,-22.5f,//#1 -
                                                 -15,-10,//#2

                                                 50,80,//#3 -
                                                 -40,-20,//#4 

                                                 50,80,//#5
                                                 -40,-30,//#6

                                                 -360,360,//#7
                                                 0,25,//#8
                                                 130,155,//#9
                                                 70,5,//#10
                                                 0,25,//#11
                                                 135,150,//#12
                                                 75,5
                                              };
    private float[] _blockStateJumpSuperman = {  -1,10,//#0
                                                 -5,5,//#1
                                                 -5,5,//#2


                                                 10,40,
                                                 -120,-90,
                                                 -170,-160,
                                                 -20,0,
                                                 -360,360,
                                                 -20.5f,-10,
                                                 40,60,
                                                 5,50,
                                                 0,15,
                                                 0,10,
                                                 5,50
                                              };

    private float[] _blockStateJumpNinja = {    -2.5f,2.5f,//#0
                                                -5,5,//#1
                                                20,20,//#2

                                                45,55,
                                                -100,-120,
                                                -45,-55,
                                                -100,-120,
                                                -360,360,
                                                -70,-50,
                                                -2.5f,2.5f,
                                                5,50,
                                                -20,-25,
                                                145,160,
                                                5,50
                                              };

    private float[] _blockStateJumpWounded = {  -5,5,//#0
                                                -25,25,//#1
                                                -5,5,//#2


                                                -30,0,
                                                -120,-95,
                                                -30,0,
                                                -90,-70,
                                                -360,360,
                                                -120,-90,
                                                50,70,
                                                30,0,
                                                -70,-80,
                                                60,70,
                                                30,40
                                                };

    /// <summary>
    /// Applied when CurrentStateJump is hold. It is not set automatically when a rope is grabbed;
    /// ChangeHoldRopebyHand only saves the current state.
    /// </summary>
    private float[] _blockStateHold = {    -40f,0,
                                           0,0,
                                           -30,-50,
                                           140,-150,
                                           -40,-60,
                                           140,-150,
                                           -40,-60,
                                           -360,360,
                                           -90,-50,
                                          60,90,
                                          30,40,
                                          -90,-50,
                                          60,90,
                                          30,40
                                              };

    private float[] _blockStateJumpRock = {  -5f,5f,
                                             -2.5f,2.5f,
                                             -5,5f,
                                             20,40,
                                             -50,-70,
                                             -50,-30,
                                             -40,-60,
                                             -360,360,
                                             -70,-50,
                                             140,155,
                                             5,30,
                                             -60f,-40f,
                                             155f,160f,
                                             5f,30f
                                              };

    private float[] _blockStateJumpTwerk = {   -5,5,
                                               -2.5f,2.5f,
                                               10,20,
                                               -20,0,
                                               -70,-30,
                                               -20,0,
                                               -70,-40,
                                               -360,360,
                                               -40,-10,
                                               50,70,
                                               5,30,
                                               -40,-15,
                                               50,70,
                                               5,30
                                              };
    /// <summary>
    /// Gravity scale of the main body while airborne or hanging; PlayersetupJump,
    /// ChangeHoldRopebyHand and OffHandHold apply it after the limb bodies are set.
    /// </summary>
    private float RigiGra = 5f;

    private bool isGrounded;
    public bool isslowmoting;
    private bool Slowmotioned;
    [HideInInspector]
    public bool iswined;
    public bool isjump;
    /// <summary>
    /// Multiplier applied to both launch forces in PlayersetupJump and reset to 0 afterwards, so
    /// each jump needs a fresh value set from outside.
    /// </summary>
    public float luc;
    public bool CanControlRotate;
    public bool CanInputMouse;
    public bool isFly;
    public bool isjumped;
    public bool isChooseDirec;
    public bool isSlowmotion;
    public bool isChangeColor;
    public bool isSwinging;
    public bool xepJump;

    private PlayerClothesCtrl _PlayerClothesCtr;
    private PlayerAnimatorCtrl _PlayerAnimCtrl;
    private PlayerItemsController _PlayerItemController;
    public float BreakForceValue = 50000f;

    [HideInInspector]
    public bool isSimulator;
    [HideInInspector]
    public float DistanceSimulator;

    /// <summary>
    /// Both default to true, but Start overwrites them from StorageLocal (stored 0 means off) and
    /// the OnSlowmotionOnStart/OnSlowmotionOnKill events can change them later.
    /// </summary>
    private bool isActiveSlowmotionOnStart = true;
    private bool isActiveSlowmotionOnKill = true;

    private CollisionControler[] _MyCpn;
    public bool isZoomping;
    /// <summary>
    /// Divisor for the per-step share of force: 30 split into 10 steps gives 3 per step.
    /// </summary>
    private int CoundAllLuc = 10; //Count Value Xforce and Yforce
    /// <summary>
    /// Upper bound for numCountConfig, so ConfigHand does its work only once per object lifetime,
    /// because the counter is never reset here.
    /// </summary>
    private int countConfid = 1;
    private int numCoundAdd;
    private int numCountConfig;
    private bool isLockConfig;
    /// <summary>
    /// Set while a short slow-motion burst is pending and cleared by
    /// SlowmotionNotTriggerSlowmotion; while set, the landing, enemy and win triggers do not start
    /// another burst.
    /// </summary>
    private bool slowedWithEnemy;
    /// <summary>
    /// Used as a Quaternion.Lerp factor: at 0.02 s per frame, 0.02 * 100 = 2, which Lerp clamps to
    /// 1, so the hand snaps to the target angle in one step.
    /// </summary>
    private float speedConfigHand = 100;
    public float countimeRotate;
    private float timeRotate = .75f;
    private bool isPostEventSlowmotion;
    private bool slowing;
    public bool isRotate;
    /// <summary>
    /// Swing speed factor. It grows toward MAXROTATE while the swing input is held, decays back
    /// toward 1 in Update when isRotate is false, and is set to 1 on rope release.
    /// </summary>
    public float tempspeedRotate = -1;
    public float xforce = 1f; // Toc do nhay ngang
    public float yforce = 1f; // Toc do nhay doc
    public float LevelUptoForceX = 10f; //Speed of player
    public float LevelUptoForceY = 5f;//Speed of player

    [HideInInspector]
    public float speedRotate = 10f;


    public float swingForce = 20000f;
    public float DameForce = 20f;
    private float MAXROTATE = 5f;

    /// <summary>
    /// Runs before any Start, so every child CollisionControler already points back to this
    /// controller when collisions begin.
    /// </summary>
    private void Awake()
    {
        _MyCpn = GetComponentsInChildren<CollisionControler>();

        foreach (var sub in _MyCpn)
        {
            sub._PlayerControl = this;
        }
    }

    // Use this for initialization
    void Start()
    {
        // Inertia is forced first so that the later joint and gravity setup acts on bodies with a
        // fixed inertia.
        FixIteriaPlayer();
        setMultiComponentRigi();

        //Set Luc
        isjumped = false;
        CanControlRotate = false;
        isSlowmotion = false;
        Slowmotioned = false;
        isLockConfig = false;
        iswined = false;
        _Touch = FindObjectOfType<TouchScreen>();
        PointWarning.GetComponent<SpriteRenderer>().color = Color.red;
        PointWarning.transform.position = new Vector3(transform.position.x, transform.position.y - 7.5f);
        PointWarning.SetActive(true);
        _RigiPlayer = GetComponent<Rigidbody2D>();
        _RotateLVPlayer = GetComponent<RotateLevelPlayer>();

        _Anim = GetComponent<Animator>();
        _GameControll = FindObjectOfType<GameController>();
        _PlayerAnimCtrl = GetComponent<PlayerAnimatorCtrl>();
        // Gravity is turned off on every body, so the player does not fall while the Animator
        // drives the run; PlayersetupJump turns it back on.
        setGravity(0);
        // With xepJump set, the player starts with its joints enabled and no Animator; otherwise
        // the Animator runs and the joints are off until launch.
        if (xepJump)
        {
            _Anim.enabled = false;
            connectHingeJoin(true);
        }
        else
        {
            _Anim.enabled = true;
            connectHingeJoin(false);
        }
        // Assumes every _ListItems entry is non-null and has a Rigidbody2D. A missing body adds
        // null to _ListRigiItems, and setIsRigiConstrain would later fail on it.
        foreach (var i in _ListItems)
        {
            var getRigi = i.gameObject.GetComponent<Rigidbody2D>();
            _ListRigiItems.Add(getRigi);
        }
        if (Singleton<StorageLocal>.Instance.GetisActiveSlowmotionOnStart() == 0)
        {
            isActiveSlowmotionOnStart = false;
        }
        else
        {
            isActiveSlowmotionOnStart = true;
        }
        if (Singleton<StorageLocal>.Instance.getSlowmotionOnKill() == 0)
        {
            isActiveSlowmotionOnKill = false;
        }
        else
        {
            isActiveSlowmotionOnKill = true;
        }

        // Listeners registered here are removed again in OnDestroy.
        this.RegisterListener(EventID.OnSlowmotionOnStart, OnPostEvenSlowmotionOnStart);
        this.RegisterListener(EventID.OnSlowmotionOnKill, OnPostEvenSlowmotionOnKill);

        _LevelControler = GetComponent<LevelController>();
        _RotateLVPlayer = GetComponent<RotateLevelPlayer>();

        // Both helpers are reset before the skin and item are applied, the same order SetonStart
        // uses.
        _RotateLVPlayer.setonStart();
        _LevelControler.setonStart();

        _PlayerClothesCtr = GetComponent<PlayerClothesCtrl>();
        _PlayerClothesCtr.SetCurrentSkinWhenResetorOutGame();
        CurrentStateItems = Singleton<StorageLocal>.Instance._ItemPlayeChoosed;
        ChangeItemState();
    }

    /// <summary>
    /// The payload must be a boxed bool; any other type makes the cast throw.
    /// </summary>
    private void OnPostEvenSlowmotionOnKill(object param)
    {
        isActiveSlowmotionOnKill = (bool)param;
    }

    private void OnPostEvenSlowmotionOnStart(object v)
    {
        isActiveSlowmotionOnStart = (bool)v;

    }
    private void OnPostEventHit()
    {
    }

    /// <summary>
    /// Resets the player for a new attempt without recreating it. Unlike Start, it also reloads the
    /// jump pose, clears isjump, and colours the warning marker green instead of red.
    /// </summary>
    public void SetonStart()
    {
        FixIteriaPlayer();
        //Set Luc
        isjump = false;
        isjumped = false;
        isSlowmotion = false;
        isslowmoting = false;
        Slowmotioned = false;
        isPostEventSlowmotion = false;

        // Gravity goes back to 0 so the reset body stays still until the next launch.
        setGravity(0);
        CurrentStateJump = Singleton<StorageLocal>.Instance._JumpPlayerChoosed;
        CurrentStateItems = Singleton<StorageLocal>.Instance._ItemPlayeChoosed;
        ChangeItemState();

        PointWarning.GetComponent<SpriteRenderer>().color = Color.green;
        PointWarning.transform.position = new Vector3(transform.position.x, transform.position.y - 7.5f);
        PointWarning.SetActive(true);
        isChangeColor = false;
        // Both hands are released logically, but rope joints already added to them are not removed
        // here.
        HandLeft.GetComponent<HandController>().holded = false;
        HandRight.GetComponent<HandController>().holded = false;
        _RotateLVPlayer = GetComponent<RotateLevelPlayer>();
        _LevelControler = GetComponent<LevelController>();

        _RotateLVPlayer.setonStart();
        _LevelControler.setonStart();

        _PlayerClothesCtr = GetComponent<PlayerClothesCtrl>();
        _PlayerClothesCtr.SetCurrentSkinWhenResetorOutGame();
    }
    /// <summary>
    /// Sets the same scale on every body of _listRigi; the main body's own scale is set separately
    /// where needed.
    /// </summary>
    public void setGravity(float gra)
    {
        foreach (var i in _listRigi)
        {
            i.gravityScale = gra;
        }
    }

    /// <summary>
    /// Adds the deltas to the current values instead of replacing them, so calling it twice with 2
    /// raises LevelUptoForceX by 4.
    /// </summary>
    public void setonChangePlayer(float DfXForce, float DfYforce, float dfSwingForce)
    {
        LevelUptoForceX += DfXForce;
        LevelUptoForceY += DfYforce;
        swingForce += dfSwingForce;
    }

    /// <summary>
    /// Turns on or off every hinge, item joint and fixed joint together, skipping null entries,
    /// which switches the body between loose parts and a linked skeleton.
    /// </summary>
    public void connectHingeJoin(bool issconnect)
    {
        foreach (var item in _ListHingeJoin)
        {
            if (item != null)
            {
                item.enabled = issconnect;
            }
        }
        foreach (var item in _ListItems)
        {
            if (item != null)
            {
                item.enabled = issconnect;
            }
        }
        foreach (var item in _FixJoin2D)
        {
            if (item != null)
            {
                item.enabled = issconnect;
            }
        }
    }

    /// <summary>
    /// Zooms by -5 and later by +5 so the net zoom change is zero. The wait uses scaled time, so
    /// under slow motion it lasts longer in real time: 0.5 s at a time scale of 0.075 is about 6.7
    /// real seconds. Clearing isSlowmotion at the end starts the return to normal speed in
    /// setSlowmotion.
    /// </summary>
    public IEnumerator ZoomCamera(float time)
    {
        // A second call while a zoom is running does nothing, so zooms never stack.
        if (!isZoomping)
        {
            isZoomping = true;
            _GameControll._ProCam.Zoom(-5f, 0.5f, EaseType.Linear);
            yield return new WaitForSeconds(time);
            isZoomping = false;
            isSlowmotion = false;
            _GameControll._ProCam.Zoom(5f, 0.5f, EaseType.Linear);
        }
    }

    /// <summary>
    /// Two-phase state machine driven by isSlowmotion (requested) and isslowmoting (active). A
    /// request while inactive drops the time scale once. Clearing the request while active raises
    /// the time scale step by step until it reaches 1.
    /// </summary>
    public void setSlowmotion()
    {
        if (isSlowmotion && !isslowmoting)
        {
            if (!isslowmoting)
            {
                isslowmoting = true;
                // If the time scale is already below 1, the state still becomes active but the
                // time scale and the zoom are left unchanged.
                if (Time.timeScale >= 1f)
                {
                    Time.timeScale = 0.075f;
                    // The physics step is scaled with time so that motion stays smooth: 0.075 *
                    // 0.02 gives a step of 0.0015 s.
                    Time.fixedDeltaTime = Time.timeScale * 0.02f;
                    if (isjump)
                    {
                        StartCoroutine(ZoomCamera(0.5f));
                    }
                    else
                    {
                        StartCoroutine(ZoomCamera(0.05f));
                    }
                }
            }
        }
        else if (!isSlowmotion && isslowmoting)
        {
            if (Time.timeScale < 1f)
            {
                // When called from FixedUpdate, Time.deltaTime equals fixedDeltaTime, which is
                // timeScale * 0.02, so each step multiplies the scale by 1.02. From 0.075 this
                // takes about 131 physics steps to reach 1.
                Time.timeScale += Time.deltaTime;
                Time.fixedDeltaTime = Time.timeScale * 0.02f;
            }
            else
            {
                Time.timeScale = 1;
                isslowmoting = false;
            }
        }

    }

    /// <summary>
    /// Locks or frees rotation on body 2 and on every item body; DelayLockItemsRotation uses it to
    /// hold them for half a second.
    /// </summary>
    public void setIsRigiConstrain(bool islock)
    {
        if (islock)
        {
            _listRigi[2].constraints = RigidbodyConstraints2D.FreezeRotation;
            foreach (var i in _ListRigiItems)
            {
                i.constraints = RigidbodyConstraints2D.FreezeRotation;
            }
        }
        else
        {
            _listRigi[2].constraints = RigidbodyConstraints2D.None;
            foreach (var i in _ListRigiItems)
            {
                i.constraints = RigidbodyConstraints2D.None;
            }
        }
    }

    /// <summary>
    /// Slow motion is updated first, so a launch in the same step already sees the updated time
    /// scale.
    /// </summary>
    private void FixedUpdate()
    {
        setSlowmotion();

        // isjump stays pending until the game controller allows a jump; PlayerJump then clears
        // CanPushtoJump, so one request launches once.
        if (_GameControll.CanPushtoJump)
        {
            if (isjump)
            {
                isjump = false;

                // Makes the Animator run on real time, so its animation is not slowed by the slow
                // motion active at launch.
                _Anim.updateMode = AnimatorUpdateMode.UnscaledTime;
                _GameControll.OffArrow();
                PlayerJump();
            }
        }

        if (!isSimulator)
        {
            if (CanInputMouse)
            {
                // A missing TouchScreen returns from the whole method, which also skips the
                // warning colour update at the end.
                if (_Touch == null) { return; }
                // First touch in the zone: the aim arrow is shown once, and isChooseDirec stops it
                // from being shown again.
                if (_Touch.isChoosedDirec && !isChooseDirec)
                {
                    isChooseDirec = true;
                    _GameControll.ActiveArrow(transform.position);
                }
                // When the touch is released after aiming and before any jump, the direction
                // becomes the launch force.
                if (_Touch.isChoosseDieced && isChooseDirec && !isjumped)
                {
                    // Aiming below the player (after truncating both y values to int) takes x from
                    // the touch and makes the vertical force negative while keeping its old size.
                    // Otherwise y comes from the touch. Example: touch (10, -2) with the player at
                    // y = 3 gives X = 10 and a stored Y of 6 becomes -6.
                    if ((int)_Touch._Direction.y < (int)transform.position.y)
                    {
                        LevelUptoForceX = _Touch._Direction.x;
                        if (LevelUptoForceY > 0)
                        {
                            LevelUptoForceY = -LevelUptoForceY;
                        }
                    }
                    else
                    {
                        LevelUptoForceY = _Touch._Direction.y;
                    }
                    // Horizontal force is capped at 30: a touch at x = 45 gives 30, and x = 12
                    // gives 12.
                    if (_Touch._Direction.x < 30)
                    {
                        LevelUptoForceX = _Touch._Direction.x;
                    }
                    else
                    {
                        LevelUptoForceX = 30;
                    }
                    JumperClick();
                    // The touch is reset and input is closed right away, so the same release is
                    // not read again on the next step.
                    _Touch.setonStart();
                    CanInputMouse = false;
                }
            }
        }
        else
        {
            // In simulation, a jump is requested on every step once the player is more than 11
            // units past DistanceSimulator; the requests are merged into isjump.
            if (transform.position.x - 11 > DistanceSimulator)
            {
                JumperClick();
            }
        }

        if (isChangeColor)
        {
            // Sets a fixed mix that is 90% green and 10% red; it does not change over time.
            PointWarning.GetComponent<SpriteRenderer>().color = Color.Lerp(Color.red, Color.green, 0.9f);
        }

    }

    private void Update()
    {
        // The swing factor falls by Time.deltaTime per frame but only while it is above 1, so it
        // settles at or just below 1.
        if (!isRotate)
        {
            if (tempspeedRotate > 1)
            {

                tempspeedRotate -= Time.deltaTime;
            }
        }
        // After launch, a near-stop (squared speed under 0.5) while not on a rope lets the game
        // controller restart. Every other frame clears the flag again.
        if (isjumped)
        {
            if (_RigiPlayer.velocity.sqrMagnitude >= 0)
            {
                if (_RigiPlayer.velocity.sqrMagnitude < .5f && !isSwinging)
                {
                    _GameControll.isStartRestart = true;
                    return;
                }
            }
        }
        _GameControll.isStartRestart = false;
    }

    /// <summary>
    /// Hinge i gets entries 2i and 2i+1 of the table as its min and max. The index moves on even
    /// for null hinges, so tables stay aligned with the array. The table must hold at least twice
    /// as many values as there are hinges.
    /// </summary>
    public void NormalState(HingeJoint2D[] _ListHighJoin2d, float[] __ListLimit)
    {
        int limitIndex = 0;
        for (int i = 0; i < _ListHighJoin2d.Length; i++)
        {
            JointAngleLimits2D limits = new JointAngleLimits2D();
            limits.min = __ListLimit[limitIndex];
            limits.max = __ListLimit[limitIndex + 1];
            if (_ListHighJoin2d[i] != null)
            {
                _ListHighJoin2d[i].limits = limits;
            }
            limitIndex += 2;
        }
    }

    /// <summary>
    /// Called when a hand grabs a rope. The pose is saved for OffHandHold, and all body velocities
    /// are zeroed so that the swing starts from rest instead of keeping the momentum of the jump.
    /// </summary>
    public void ChangeHoldRopebyHand()
    {
        SaveJumpWhenHold = CurrentStateJump;
        isSwinging = true;
        foreach (var a in _listRigi)
        {
            a.velocity = Vector2.zero;
        }

        _RigiPlayer.gravityScale = RigiGra;

        // CanoffHold is what allows OffHandHold to release later.
        _GameControll.CanoffHold = true;

        _GameControll.OnHoldHand();
        this.PostEvent(EventID.OnHand);
    }

    /// <summary>
    /// Releases the rope only when the game controller allows it. The joints are torn down only if
    /// both hands report holding; gravity and the swing factor are reset either way.
    /// </summary>
    public void OffHandHold()
    {
        if (_GameControll.CanoffHold)
        {
            HandController _HandRight = HandRight.GetComponent<HandController>();
            HandController _HandLeft = HandLeft.GetComponent<HandController>();

            if (_HandLeft.isholding && _HandRight.isholding)
            {
                // Index 1 is the second HingeJoint2D on the hand, and each holding hand must carry
                // at least two or this throws. connectedBody is cleared before Destroy so that the
                // link breaks immediately, because Destroy only takes effect at the end of the
                // frame.
                HingeJoint2D[] _getHingHandRight = HandRight.GetComponents<HingeJoint2D>();
                if (_getHingHandRight[1] != null)
                {
                    _getHingHandRight[1].connectedBody = null;
                    Destroy(_getHingHandRight[1]);
                }
                HingeJoint2D[] _getHingHandLeft = HandLeft.GetComponents<HingeJoint2D>();
                if (_getHingHandLeft[1] != null)
                {
                    _getHingHandLeft[1].connectedBody = null;
                    Destroy(_getHingHandLeft[1]);
                }
                // The hands keep isholding for a further 0.25 s, while the state below changes at
                // once.
                StartCoroutine(DelayHolding(_HandRight, _HandLeft));
                isSwinging = false;
                _GameControll.CanoffHold = false;
                CurrentStateJump = SaveJumpWhenHold;
            }
            _RigiPlayer.gravityScale = RigiGra;
            tempspeedRotate = 1;
        }
    }
    /// <summary>
    /// Waits in real time, so the 0.25 s delay is the same with or without slow motion.
    /// </summary>
    private IEnumerator DelayHolding(HandController _HandRight, HandController _HandLeft)
    {
        yield return new WaitForSecondsRealtime(0.25f);
        _HandRight.isholding = false;
        _HandLeft.isholding = false;
    }
    /// <summary>
    /// Only sets body 1's gravity; setGravity calls made later override it.
    /// </summary>
    public void setMultiComponentRigi()
    {

        _listRigi[1].gravityScale = 1;
    }

    /// <summary>
    /// Turns stored aim into launch forces. Example: with X = 30, Y = 12 and luc = 1, xforce =
    /// 30/10 = 3 and yforce = 12/8 = 1.5. Each foot body (15, 16) gets (19.5, 9.75) and each hand
    /// body (10, 13) gets (4.5, 2.25).
    /// </summary>
    public void PlayersetupJump()
    {

        // Joints and gravity must be on before the forces are added, or the limbs would fly apart
        // or float.
        connectHingeJoin(true);
        setGravity(1);
        _RigiPlayer.gravityScale = RigiGra;

        PointWarning.SetActive(false);
        xforce = LevelUptoForceX * luc;
        yforce = LevelUptoForceY * luc;
        isjumped = true;

        isSlowmotion = false;

        float timedelta = 0.25f / CoundAllLuc;
        float _xforce = xforce / CoundAllLuc;
        float _yforce = yforce / CoundAllLuc;

        xforce = xforce / 10;
        yforce = yforce / 8;
        Vector2 _feetForce = new Vector2(xforce, yforce);
        Vector2 _handForce = new Vector2(xforce, yforce);
        _feetForce *= 6.5f;
        _handForce *= 1.5f;

        _listRigi[15].AddForce(_feetForce);
        _listRigi[16].AddForce(_feetForce);
        _listRigi[10].AddForce(_handForce);
        _listRigi[13].AddForce(_handForce);

        // Launch always returns to normal speed, unless the game is paused.
        if (!_GameControll.isPause)
        {
            Time.timeScale = 1;
            Time.fixedDeltaTime = Time.timeScale * 0.02f;
        }
        // The pose table is applied after launch, so the limits shape the flight.
        ChangeJumpState();
        // Forces and luc are cleared so that a later call without new aim adds no force.
        yforce = xforce = 0;
        LevelUptoForceX = LevelUptoForceY = 0;

        luc = 0;
    }

    /// <summary>
    /// Marks the player as launched and airborne and stops the run. The physical forces come from
    /// PlayersetupJump, not from here.
    /// </summary>
    public void PlayerJump()
    {
        _GameControll.CanPushtoJump = false;
        CanControlRotate = true;
        isFly = true;
        _PlayerMove.isrun = false;
        _PlayerAnimCtrl._UpdateState();
    }

    /// <summary>
    /// Self-restarting coroutine: each pass turns hand component 8 toward the pose angle, counts
    /// up, yields and starts a new copy. It stops once numCountConfig reaches countConfid.
    /// </summary>
    private IEnumerator ConfigHand()
    {
        if (numCountConfig < countConfid)
        {
            switch (CurrentStateJump)
            {
                case JumpState.Stretch:
                    _ListComponentPlayer[8].rotation = Quaternion.Lerp(_ListComponentPlayer[8].rotation, Quaternion.Euler(0f, 0f, 150), (Time.deltaTime * speedConfigHand));
                    break;
                case JumpState.None:
                    _ListComponentPlayer[8].rotation = Quaternion.Lerp(_ListComponentPlayer[8].rotation, Quaternion.Euler(0f, 0f, 150), (Time.deltaTime * speedConfigHand));
                    break;
                case JumpState.Superman:
                    _ListComponentPlayer[8].rotation = Quaternion.Lerp(_ListComponentPlayer[8].rotation, Quaternion.Euler(0f, 0f, 100), (Time.deltaTime * speedConfigHand));
                    _ListComponentPlayer[8].transform.localPosition = new Vector2(0, _ListComponentPlayer[8].localPosition.y);
                    break;
            }

            numCountConfig++;
            yield return new WaitForSeconds(0f);
            StartCoroutine(ConfigHand());
        }
        else
        {
            yield return null;
        }
    }

    /// <summary>
    /// Same restart pattern as ConfigHand, pushing body 8 once per pass until CoundAllLuc pushes
    /// are done. Dividing by timeScale keeps the push strong in slow motion: at 0.075 each push is
    /// about 13.3 times larger.
    /// </summary>
    private IEnumerator Addluctutu(float deltatime, float _xforce, float _yforce)
    {
        if (numCoundAdd < CoundAllLuc)
        {
            _listRigi[8].AddForce(new Vector2(_xforce, _yforce) / Time.timeScale);
            numCoundAdd++;
            yield return new WaitForSeconds(0f);
            StartCoroutine(Addluctutu(deltatime, _xforce, _yforce));
        }
        else
        {
            yield return null;
        }
    }

    /// <summary>
    /// Only queues the request; FixedUpdate performs the jump once CanPushtoJump is true.
    /// </summary>
    public void JumperClick()
    {
        isjump = true;
    }

    private IEnumerator DelayLockItemsRotation()
    {
        setIsRigiConstrain(true);
        yield return new WaitForSeconds(0.5f);

        setIsRigiConstrain(false);
    }

    /// <summary>
    /// Reapplies the limit table for CurrentStateJump. A value outside the enum matches no case and
    /// leaves the current limits in place.
    /// </summary>
    public void ChangeJumpState()
    {
        switch (CurrentStateJump)
        {
            case JumpState.None:
                NormalState(_ListHingeJoin, _normalState);
                break;
            case JumpState.Stretch:
                NormalState(_ListHingeJoin, _blockStateJumpStretch);
                break;
            case JumpState.Frontflip:
                NormalState(_ListHingeJoin, _blockStateJumpFronflip);
                break;
            case JumpState.Star:
                NormalState(_ListHingeJoin, _blockStateJumpStar);
                break;
            case JumpState.BreakDance:
                NormalState(_ListHingeJoin, _blockStateJumpBreakDane);
                break;
            case JumpState.Butterfly:
                NormalState(_ListHingeJoin, _blockStateJumpButterfly);
                break;
            case JumpState.Butterfly2:
                NormalState(_ListHingeJoin, _blockStateJumpButterfly2);
                break;
            case JumpState.Backflip:
                NormalState(_ListHingeJoin, _blockStateJumpBackflip);
                break;
            case JumpState.Superman:
                NormalState(_ListHingeJoin, _blockStateJumpSuperman);
                break;
            case JumpState.Ninja:
                NormalState(_ListHingeJoin, _blockStateJumpNinja);
                break;
            case JumpState.Wounded:
                NormalState(_ListHingeJoin, _blockStateJumpWounded);
                break;
            case JumpState.Rock:
                NormalState(_ListHingeJoin, _blockStateJumpRock);
                break;
            case JumpState.Twerk:
                NormalState(_ListHingeJoin, _blockStateJumpTwerk);
                break;
            case JumpState.breaker:
                NormalState(_ListHingeJoin, _breaker);
                break;
            case JumpState.hold:
                NormalState(_ListHingeJoin, _blockStateHold);
                break;
        }
    }

    private IEnumerator DelayBlockLimitHingeJoin()
    {
        yield return new WaitForSecondsRealtime(.05f);
    }

    /// <summary>
    /// Switches to the breaker pose half a real second after landing. The new limits take effect
    /// only when ChangeJumpState next runs, for example at the end of the next trigger entry.
    /// </summary>
    private IEnumerator DelayNormalState()
    {
        yield return new WaitForSecondsRealtime(.5f);
        CurrentStateJump = JumpState.breaker;
    }

    private IEnumerator DelayWin()
    {
        yield return new WaitForSecondsRealtime(5f);
        _GameControll.ActivePanelWin();
    }

    /// <summary>
    /// Several tags can match the same collider in one call; the checks are independent, and
    /// ChangeJumpState runs at the end whichever tag was hit.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("SLOWMOTION"))
        {
            // In the Tutorial scene the event is posted once and slow motion is cancelled. The
            // setting check below runs afterwards and can ask for slow motion again.
            string TutorialScene = "Tutorial";
            string currentScene = SceneManager.GetActiveScene().name;
            if (TutorialScene == currentScene)
            {
                if (!isPostEventSlowmotion)
                {
                    this.PostEvent(EventID.OnPlayerRunInSlowmotion);
                    isslowmoting = false;
                    isSlowmotion = false;
                    isPostEventSlowmotion = true;                 
                }
               
            }
           
            if (isActiveSlowmotionOnStart)
            {
                // No new request is made while a zoom or slow motion is running, which keeps zooms
                // from stacking.
                if (!isZoomping && !isslowmoting)
                {
                    isSlowmotion = true;
                }

            }
            else
            {
                isSlowmotion = false;
            }

            CanInputMouse = true;
            if (!isSimulator)
            {
                if (SceneManager.GetActiveScene().name != TutorialScene)
                {
                    _Touch.Cantouch = true;
                }
            }

            // The arrow is shown only once per attempt (isactiveArrowed) and never after launch.
            if (!_GameControll.isactiveArrowed && !isjumped)
            {
                _GameControll.ActiveArrow(transform.position);
                _GameControll.isactiveArrowed = true;
            }
            isChangeColor = true;
            PointWarning.SetActive(true);
        }
        if (collision.gameObject.CompareTag("FLAG"))
        {
            // Reaching this trigger without having jumped launches the player with zero force in
            // the normal pose and ends touch input.
            if (!isFly)
            {
                xforce = 0;
                yforce = 0;
                LevelUptoForceX = 0;
                LevelUptoForceY = 0;

                PlayerJump();
                NormalState(_ListHingeJoin, _normalState);
                _GameControll.OffArrow();
                if (!isSimulator)
                {
                    _Touch.Cantouch = false;
                }
            }
            PointWarning.SetActive(false);
        }
        if (collision.gameObject.CompareTag("FLAGWIN"))
        {
            // Handled once per attempt: a short slow motion is started if nothing is slowing time,
            // completion is posted, and the restart flag is raised.
            if (!iswined)
            {
                if (!isslowmoting && !Slowmotioned && !slowedWithEnemy)
                {
                    slowedWithEnemy = true;
                    if (!isslowmoting)
                    {
                        isSlowmotion = true;
                        StartCoroutine(SlowmotionNotTriggerSlowmotion(.05f));
                    }
                }
                this.PostEvent(EventID.OnPlayerCompleted, true);
                iswined = true;
                _GameControll.isStartRestart = true;

            }
        }
        if (collision.gameObject.CompareTag("Platform") || collision.gameObject.CompareTag("Place") || collision.gameObject.CompareTag("box"))
        {
            // Landing after a launch: the breaker pose is queued, inertia is reset, the player is
            // marked grounded, and a short slow motion plays unless one is already pending.
            if (isjumped)
            {
                StartCoroutine(DelayNormalState());
                FixIteriaPlayer();
                isGrounded = true;
                if (!slowedWithEnemy)
                {

                    slowedWithEnemy = true;
                    if (!isslowmoting)
                    {
                        isSlowmotion = true;
                        StartCoroutine(SlowmotionNotTriggerSlowmotion(0.01f));
                    }
                }
            }
        }
        if (collision.gameObject.CompareTag("Slowmotion_withEnemy"))
        {
            // The trigger object is switched off, so each enemy zone gives slow motion only once.
            // This happens only when the kill slow-motion setting is on.
            if (isActiveSlowmotionOnKill)
            {
                if (!slowedWithEnemy)
                {
                    slowedWithEnemy = true;
                    if (!isslowmoting)
                    {
                        isSlowmotion = true;
                        StartCoroutine(SlowmotionNotTriggerSlowmotion(.05f));
                    }
                }
                collision.gameObject.SetActive(false);
            }
        }
        ChangeJumpState();
    }

    /// <summary>
    /// Ends a short slow-motion burst. Marking slow motion active with no request makes
    /// setSlowmotion start the return to normal speed. The wait is in scaled time: 0.05 s at 0.075
    /// is about 0.67 real seconds.
    /// </summary>
    private IEnumerator SlowmotionNotTriggerSlowmotion(float time)
    {
        yield return new WaitForSeconds(time);
        isslowmoting = true;
        isSlowmotion = false;
        slowedWithEnemy = false;
    }

    /// <summary>
    /// Setting Rigidbody2D.inertia replaces the value computed from the collider, so every part
    /// turns with the same fixed resistance.
    /// </summary>
    private void FixIteriaPlayer()
    {
        foreach (var s in _listRigi)
        {
            s.inertia = .04f;
        }
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("SLOWMOTION"))
        {
            // Keeps input open while the player stays inside the zone.
            CanInputMouse = true;
            if (isSlowmotion)
            {
                slowing = true;
            }
        }
        if (collision.gameObject.CompareTag("Platform") || collision.gameObject.CompareTag("Place"))
        {
            if (isjumped)
            {
                isGrounded = true;
            }
        }
    }

    /// <summary>
    /// Leaving the zone closes input and hides the arrow even if no jump was made.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("SLOWMOTION"))
        {
            CanInputMouse = false;
            _GameControll.OffArrow();
            if (!isSlowmotion)
            {
                slowing = false;
            }
        }
        if (collision.gameObject.CompareTag("Platform") || collision.gameObject.CompareTag("Place"))
        {
            if (isjumped)
            {
                isGrounded = false;
            }
        }
        else
            if (collision.gameObject.CompareTag("Slowmotion_withEnemy"))
        {
            if (!isSlowmotion)
            {

                slowing = false;
            }
        }

        // After a win, leaving the win trigger cancels a slow motion that is still active.
        if (collision.gameObject.CompareTag("FLAGWIN"))
        {
            if (iswined)
            {
                if (isslowmoting && isSlowmotion)
                {
                    isSlowmotion = false;
                    Slowmotioned = false;
                }
            }
        }
    }

    /// <summary>
    /// Active only while the Animator is off. On a rope it speeds up the swing and pushes body 8 in
    /// the negative direction; otherwise it spins bodies 4 and 6 with positive torque.
    /// </summary>
    public void RotationLeft()
    {

        if (!_Anim.enabled)
        {
            if (isSwinging)
            {

                // Hinges 3 and 5 are limited to -170 to 0 degrees while swinging, replacing the
                // pose table values.
                JointAngleLimits2D limits = new JointAngleLimits2D();
                limits.min = -170;
                limits.max = 0;
                _ListHingeJoin[3].limits = limits;
                _ListHingeJoin[5].limits = limits;


                isRotate = true;
                // The check comes before the increase, so the factor can pass MAXROTATE by one
                // step: 4.9 + 0.02 * 10 gives 5.1.
                if (tempspeedRotate < MAXROTATE)
                {
                    tempspeedRotate += Time.deltaTime * speedRotate;
                }

                // Example: swingForce 20000, Time.deltaTime 0.02 and factor 5 give a push of
                // (-2000, -100).
                _listRigi[8].AddForce(new Vector3(1f, 0.05f, 0) * swingForce * Time.deltaTime * -tempspeedRotate);
            }
            else
            {
                _listRigi[4].AddTorque(100);
                _listRigi[6].AddTorque(100);
            }
        }
    }

    /// <summary>
    /// Mirror of RotationLeft: the same limits and speed-up, but the push on body 8 goes in the
    /// positive direction and the torque on bodies 4 and 6 is negative.
    /// </summary>
    public void RotationRight()
    {
        if (!_Anim.enabled)
        {


            if (isSwinging)
            {
                JointAngleLimits2D limits = new JointAngleLimits2D();
                limits.min = -170;
                limits.max = 0;
                _ListHingeJoin[3].limits = limits;
                _ListHingeJoin[5].limits = limits;

                if (tempspeedRotate < MAXROTATE)
                {
                    tempspeedRotate += Time.deltaTime * speedRotate;
                }


                _listRigi[8].AddForce(new Vector3(1f, 0.05f, 0) * swingForce * Time.deltaTime * tempspeedRotate);


                isRotate = true;
            }

            else
            {
                _listRigi[4].AddTorque(-100);
                _listRigi[6].AddTorque(-100);
            }

        }
    }

    /// <summary>
    /// Force in the body's local frame, so the 250-unit push follows the body's rotation.
    /// </summary>
    public void AutoAddForceAnimRun()
    {
        _RigiPlayer.AddRelativeForce(new Vector2(0, 250));

    }

    /// <summary>
    /// All items are hidden first so that exactly one pair is visible afterwards. Every entry must
    /// be non-null, because there is no null check here.
    /// </summary>
    public void ChangeItemState()
    {
        foreach (var a in _ListItems)
        {
            a.gameObject.SetActive(false);
        }
        switch (CurrentStateItems)
        {
            case ItemState.None:
                foreach (var a in _ListItems)
                {
                    a.gameObject.SetActive(false);
                }
                break;
            case ItemState.BoxingGloves:
                _ListItems[0].gameObject.SetActive(true);
                _ListItems[1].gameObject.SetActive(true);
                break;
            case ItemState.baseball:
                _ListItems[2].gameObject.SetActive(true);
                _ListItems[3].gameObject.SetActive(true);
                break;
            case ItemState.batons:
                _ListItems[4].gameObject.SetActive(true);
                _ListItems[5].gameObject.SetActive(true);
                break;
            case ItemState.axe:
                _ListItems[6].gameObject.SetActive(true);
                _ListItems[7].gameObject.SetActive(true);
                break;
            case ItemState.axe2:
                _ListItems[8].gameObject.SetActive(true);
                _ListItems[9].gameObject.SetActive(true);
                break;
            case ItemState.knife:
                _ListItems[10].gameObject.SetActive(true);
                _ListItems[11].gameObject.SetActive(true);
                break;
            case ItemState.axe3:
                _ListItems[12].gameObject.SetActive(true);
                _ListItems[13].gameObject.SetActive(true);
                break;
            case ItemState.knife2:
                _ListItems[14].gameObject.SetActive(true);
                _ListItems[15].gameObject.SetActive(true);
                break;
            case ItemState.knife3:
                _ListItems[16].gameObject.SetActive(true);
                _ListItems[17].gameObject.SetActive(true);
                break;
            case ItemState.shortgun:
                _ListItems[18].gameObject.SetActive(true);
                _ListItems[19].gameObject.SetActive(true);
                break;
            case ItemState.sword:
                _ListItems[20].gameObject.SetActive(true);
                _ListItems[21].gameObject.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Spawns a ground-hit effect 0.05 units below component 12 for one second. Each call adds 0.5
    /// to the run speed, and nothing here limits that growth.
    /// </summary>
    public void Effect_Animation_Right()
    {
        Vector2 _Postion = new Vector2(_ListComponentPlayer[12].position.x, _ListComponentPlayer[12].position.y - .05f);
        GameObject _GroundHit = Instantiate(GroundHitPref, _Postion, Quaternion.identity);
        _PlayerMove.moveSpeed += .5f;
        Destroy(_GroundHit, 1);
    }

    /// <summary>
    /// Same as Effect_Animation_Right, but at component 13.
    /// </summary>
    public void Effect_Animation_Left()
    {
        Vector2 _Postion = new Vector2(_ListComponentPlayer[13].position.x, _ListComponentPlayer[13].position.y - .05f);
        GameObject _GroundHit = Instantiate(GroundHitPref, _Postion, Quaternion.identity);
        _PlayerMove.moveSpeed += .5f;
        Destroy(_GroundHit, 1);
    }

    //For Animation
    public void PlayerUpdateRotateForceAdd()
    {
        _RotateLVPlayer.LevelRotateUpdateAddforce();
    }
    //For Animation
    public void PlayerUpdateRotateSub()
    {
        _RotateLVPlayer.LevelRotateUpdateSubforce();
    }

    /// <summary>
    /// A second tap after launch works only while touching a platform: it zeroes the main body's
    /// velocity and then pushes it straight up with 5000.
    /// </summary>
    public void CheckClickJumpWhenJumped()
    {
        if (isjumped)
        {
            if (isGrounded)
            {
                _RigiPlayer.velocity = Vector2.zero;
                _RigiPlayer.AddForce(new Vector2(0, 5000));
            }
        }
    }

    /// <summary>
    /// direc 1 makes every negative gravity scale positive; any other value makes every positive
    /// scale negative. Zero stays zero, and a body already pointing the right way is left
    /// unchanged. A fixed push of (4500, 6000) follows.
    /// </summary>
    public void ChangeDirectionGra(int direc)
    {
        if (direc == 1)
        {
            for (int i = 0; i < _listRigi.Length; i++)
            {
                if (_listRigi[i].gravityScale < 0)
                {
                    _listRigi[i].gravityScale = -1 * _listRigi[i].gravityScale;
                }
            }
        }
        else
        {
            for (int i = 0; i < _listRigi.Length; i++)
            {
                if (_listRigi[i].gravityScale > 0)
                {
                    _listRigi[i].gravityScale = -1 * _listRigi[i].gravityScale;
                }
            }
        }
        _RigiPlayer.AddForce(new Vector2(4500, 6000));
    }

    /// <summary>
    /// Same gravity flip as ChangeDirectionGra, but it skips null bodies when direc is 1 and pushes
    /// harder upward with (4500, 10000).
    /// </summary>
    public void ChangeDirectionGra2(int direc)
    {
        if (direc == 1)
        {
            for (int i = 0; i < _listRigi.Length; i++)
            {
                if(_listRigi[i] != null)
                {
                    if (_listRigi[i].gravityScale < 0)
                    {
                        _listRigi[i].gravityScale = -1 * _listRigi[i].gravityScale;
                    }
                }
              
            }
        }
        else
        {
            for (int i = 0; i < _listRigi.Length; i++)
            {
                if (_listRigi[i].gravityScale > 0)
                {
                    _listRigi[i].gravityScale = -1 * _listRigi[i].gravityScale;
                }
            }
        }
        _RigiPlayer.AddForce(new Vector2(4500, 10000));
    }

    /// <summary>
    /// Removes the two listeners registered in Start, so events no longer reach this destroyed
    /// object.
    /// </summary>
    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnSlowmotionOnStart, OnPostEvenSlowmotionOnStart);
        this.RemoveEvent(EventID.OnSlowmotionOnKill, OnPostEvenSlowmotionOnKill);
    }
}
