/*
 * A jump-selection button. At Start it restores the label, jump state and icon saved for its
 * IdJump slot in StorageLocal, and caches the player, the game controller and every ChooseJump in
 * the scene. SetOnStart reads the state from the Slot on JumpType: it takes the sprite and jump
 * state from that slot's item, or falls back to the default sprite, the saved label and
 * JumpState.None. A click clears isClick on the other buttons and toggles this one; turning it on
 * pushes the jump state to the PlayerController and to StorageLocal. Update copies isClick to the
 * highlight image every frame, which is how deselected buttons lose their highlight.
 */
using Assets.Scripts.Singleton;
using UnityEngine;
using UnityEngine.UI;

public class ChooseJump : MonoBehaviour {
    

    public Sprite _DefaultSprite;
    public Image BGJump;
    public Image ThisImgClickChoosed;

    public Text ThisText;
    public Image ImageBtn;
    /// <summary>
    /// Slot on the JumpType object. When it has an item, that item supplies the sprite and jump
    /// state in SetOnStart and makes ChooseJumpClick post OnPlayerClickTichJump.
    /// </summary>
    Slot _JumpTypeSlot;

    public PlayerController.JumpState _JumpState;
    public bool isClick;

    public GameObject JumpType;

    GameController _GameControll;
    PlayerController _MainPlayerController;
    /// <summary>
    /// Every ChooseJump found at Start, this one included; ChooseJumpClick walks it to clear the
    /// others' selection.
    /// </summary>
    ChooseJump[] _ListChoose;

    public int IdJump;

    [SerializeField]
    JumpTypeObjectableScript[] ListJumpType;

    #region override
    private void Awake()
    {
        // Start indexes this array by jump state, so it must hold at least 12 icons in the order
        // the switch there expects.
        ListJumpType = JumpTypeManager.Instance.LoadAllSkinObject();

    }
    void Start()
    {
        // With nothing saved, the icon keeps its Inspector sprite. IdJump must be below the saved
        // array's length or the lookup throws.
        if (StorageLocal.Instance._JumpTypeChoosed.Length > 0)
        {
            if (StorageLocal.Instance._JumpTypeChoosed[IdJump] != null)
            {
                TypeJump t = StorageLocal.Instance._JumpTypeChoosed[IdJump];
                if (t._txtnameTypeJump != string.Empty)
                {
                    ThisText.text = t._txtnameTypeJump;
                    print(t._txtnameTypeJump);
                }

                _JumpState = t._JumpState;
                // Each state maps to a fixed icon index, e.g. Rock reads ListJumpType[1]; a state
                // with no case, such as None, leaves the sprite unchanged.
                switch (_JumpState)
                {
                    case PlayerController.JumpState.Wounded:
                        ImageBtn.sprite = ListJumpType[0].Icon;
                        break;
                    case PlayerController.JumpState.Rock:
                        ImageBtn.sprite = ListJumpType[1].Icon;
                        break;
                    case PlayerController.JumpState.Twerk:
                        ImageBtn.sprite = ListJumpType[2].Icon;
                        break;
                    case PlayerController.JumpState.Stretch:
                        ImageBtn.sprite = ListJumpType[3].Icon;
                        break;
                    case PlayerController.JumpState.Frontflip:
                        ImageBtn.sprite = ListJumpType[4].Icon;
                        break;
                    case PlayerController.JumpState.Star:
                        ImageBtn.sprite = ListJumpType[5].Icon;
                        break;
                    case PlayerController.JumpState.BreakDance:
                        ImageBtn.sprite = ListJumpType[6].Icon;
                        break;
                    case PlayerController.JumpState.Butterfly:
                        ImageBtn.sprite = ListJumpType[7].Icon;
                        break;
                    case PlayerController.JumpState.Butterfly2:
                        ImageBtn.sprite = ListJumpType[8].Icon;
                        break;
                    case PlayerController.JumpState.Backflip:
                        ImageBtn.sprite = ListJumpType[9].Icon;
                        break;
                    case PlayerController.JumpState.Superman:
                        ImageBtn.sprite = ListJumpType[10].Icon;
                        break;
                    case PlayerController.JumpState.Ninja:
                        ImageBtn.sprite = ListJumpType[11].Icon;
                        break;
                }
            }
            else
            {
                ImageBtn.sprite = _DefaultSprite;
            }
        }

        // Snapshot of the label after any saved name was applied; SetOnStart puts it back when the
        // slot is empty.
        strJump = ThisText.text;

        isClick = false;
        _MainPlayerController = FindObjectOfType<PlayerController>();

        _ListChoose = FindObjectsOfType<ChooseJump>();

        _JumpTypeSlot = JumpType.GetComponent<Slot>();

        _GameControll = FindObjectOfType<GameController>();

        ImageBtn.preserveAspect = true;
        BGJump.enabled = true;
        ThisImgClickChoosed.enabled = isClick;
    }

    public void SetOnStart()
    {

        _MainPlayerController = FindObjectOfType<PlayerController>();

        _JumpTypeSlot = JumpType.GetComponent<Slot>();

        if (_JumpTypeSlot.item)
        {
            GameObject myItem = _JumpTypeSlot.item;
            ImageBtn.sprite = myItem.GetComponent<Image>().sprite;
            ImageBtn.preserveAspect = true;
            _JumpState = myItem.GetComponent<items>()._JumpState;

        }
        else
        {

            ThisText.text = strJump;
            ImageBtn.sprite = _DefaultSprite;
            ImageBtn.preserveAspect = true;
            _JumpState = PlayerController.JumpState.None;
        }
    }

    string strJump = string.Empty;


    void Update()
    {
        ThisImgClickChoosed.enabled = isClick;
    }

    #endregion
    public void ChooseJumpClick()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));

        for (int i = 0; i < _ListChoose.Length; i++)
        {
            // Matching is by GameObject name, so another button with the same name as this one
            // keeps its isClick.
            if (_ListChoose[i].gameObject.name != name)
            {
                _ListChoose[i].isClick = false;
            }
        }



        // A second click on a selected button deselects it and skips the block below, so the
        // player's jump state stays as it was.
        isClick = !isClick;

        if (isClick)
        {
            if (_JumpTypeSlot.item != null)
            {
                this.PostEvent(EventID.OnPlayerClickTichJump);
            }

            _MainPlayerController.CurrentStateJump = _JumpState;
            _MainPlayerController.ChangeJumpState();
            _MainPlayerController.CheckClickJumpWhenJumped();

            StorageLocal.Instance._JumpPlayerChoosed = _JumpState;
            _GameControll.CaculatorRestart();
        }
    }
}
