/*
 * Shop entry for one jump type. It copies name, cost and description from _MyJump and reads from
 * StorageLocal whether that name is bought. It shows the tick image if so and the lock image
 * otherwise. Start and setonStart also call setOnStart on every Draggable in the scene. ItemClick
 * shows the jump's details and opens the buy panel only when the player can afford the jump and
 * has not yet bought it.
 */
using Assets.Scripts.Singleton;
using UnityEngine;
using UnityEngine.UI;


public class items : MonoBehaviour
{
    public JumpTypeObjectableScript _MyJump;
    public Image ImgLock;
    public Image ImgKey;
    public Text txtNameJump;
    public string NameJump = string.Empty;
    public string ContentJump = string.Empty;
    public int cost = 0;
    public int isBuyedItem = 0;
    public PlayerController.JumpState _JumpState;
    public GameObject _BuyJumpPanel;
    public Text txtTop;
    public Text txtContent;
    public Text txtCost;
    public Draggable[] _listDrag;

    public bool CanBuy = false;

    void Start()
    {
        ImgKey.enabled = false;
        ImgLock.enabled = false;
        // Collected once here; setonStart reuses this array.
        _listDrag = FindObjectsOfType<Draggable>();
        setInfomationJumpType();
        NameJump = _MyJump.NameJump;
        isBuyedItem = Singleton<StorageLocal>.Instance.GetIdJumpBuyed(NameJump);
        if (isBuyedItem == 1)
        {
            ImgLock.enabled = false;
            ImgKey.enabled = true;
        }
        else
        {
            ImgLock.enabled = true;
            ImgKey.enabled = false;
        }
        foreach (Draggable d in _listDrag)
        {
            d.setOnStart();
        }

    }
    public void setInfomationJumpType()
    {
        if (_MyJump != null)
        {
            txtNameJump.text = _MyJump.NameJump;
            NameJump = _MyJump.NameJump;
            cost = _MyJump.Cost;
            ContentJump = _MyJump.ContentJump;
        }
    }
    public void setonStart()
    {
        isBuyedItem = Singleton<StorageLocal>.Instance.GetIdJumpBuyed(NameJump);
        if (isBuyedItem == 1)
        {
            ImgLock.enabled = false;
            ImgKey.enabled = true;
        }
        else
        {
            ImgLock.enabled = true;
            ImgKey.enabled = false;
        }
        foreach (Draggable d in _listDrag)
        {
            d.setOnStart();
        }
        setInfomationJumpType();

    }
    public Sprite SpriteLock;
    public Sprite SpriteTick;
    private void Awake()
    {
        ImgLock.sprite = SpriteLock;
        ImgKey.sprite = SpriteTick;
    }
    public void ItemClick()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        this.PostEvent(EventID.OnPlayerClickBuyJumpType);
        // The displayed label text, not _MyJump, becomes the name used as the purchase key below.
        NameJump = txtNameJump.text;
        int gold = Singleton<StorageLocal>.Instance.getGold();
        // Gold 100 with cost 150 gives CanBuy false; gold 200, cost 150 and a stored purchase flag
        // of 0 give true.
        if (gold < cost)
        {
            CanBuy = false;
        }
        else if (Singleton<StorageLocal>.Instance.GetIdJumpBuyed(NameJump) == 0)
        {
            CanBuy = true;
        }
        else
        {
            CanBuy = false;
        }
        if (CanBuy)
        {
            // isBuyedItem is the value cached at Start or setonStart, so the else branch runs only
            // when that cached value is non-zero while storage still reports 0.
            if (isBuyedItem == 0)
            {
                txtTop.text = NameJump;
                txtContent.text = ContentJump;
                txtCost.text = cost.ToString();
                UIBuyJumpPanel buyJump = _BuyJumpPanel.GetComponent<UIBuyJumpPanel>();

                buyJump.setonStart(cost, null, NameJump);
                _BuyJumpPanel.SetActive(true);
            }
            else
            {
                txtTop.text = NameJump;
                txtContent.text = ContentJump;
                txtCost.text = string.Empty;
            }
        }
        else
        {
            //top

            txtTop.text = NameJump;
            //content
            txtContent.text = ContentJump;
            //cost
            txtCost.text = cost.ToString();

        }
    }

    public void setImgLockAndImgKey(bool isactive)
    {
        // Toggles the two images' GameObjects, separately from the enabled flags set elsewhere; an
        // image shows only when both are on.
        ImgLock.gameObject.SetActive(isactive);
        ImgKey.gameObject.SetActive(isactive);
    }
    private void OnDestroy()
    {
    }
}
