/*
 * Runs the purchase part of the tutorial. Start shows a gold bonus panel and hides the weapon and
 * choose-jump panels. Confirming the bonus adds the gold to local storage and opens the
 * choose-jump panel with its button unlocked, and closing the weapon panel leads there too.
 * Closing the choose-jump panel posts OnPlayerNeedLockBtnStart with true, which unlocks the start
 * button, and hides this object.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
public class UITutorialPucharse : MonoBehaviour
{
    public GameObject BonusGold;
    public GameObject PucharseWeapon;
    public GameObject PucharseChooseJump;
    public Text txtGold;
    /// <summary>
    /// Gold granted by the bonus and shown in txtGold; 500 unless set in the inspector.
    /// </summary>
    public int GoldBonus = 500;
    public GameObject btnWeapon;
    private UILockButton _UILockWeapon;

    public GameObject btnChooseJump;
    private UILockButton _UILockButtonChooseJump;
    void Awake()
    {

        this.RegisterListener(EventID.OnPlayerClickXPnWeapon, OnPlayerClickXpnWeaponClick);
        this.RegisterListener(EventID.OnPlayerClickXChoosseJump, OnPlayerClickXChooseJumpClick);
    }

    private void OnPlayerClickXChooseJumpClick(object obj)
    {

        this.PostEvent(EventID.OnPlayerNeedLockBtnStart, true);
        gameObject.SetActive(false);
    }

    private void OnPlayerClickXpnWeaponClick(object obj)
    {
        SetActivePucharseChooseJump();
    }

    // Use this for initialization
    void Start()
    {
        BonusGold.SetActive(true);
        txtGold.text = GoldBonus.ToString();
        PucharseWeapon.SetActive(false);
        PucharseChooseJump.SetActive(false);
        // Both lock components are looked up in Start, so the handlers registered in Awake rely on
        // Start having run.
        _UILockWeapon = btnWeapon.GetComponent<UILockButton>();
        _UILockButtonChooseJump = btnChooseJump.GetComponent<UILockButton>();

        SoundManager.PlaySFX(SoundManager.Load("SuccessTut"), false);
    }

    public void btnOk_Click()
    {
        BonusGold.SetActive(false);
        // Credits GoldBonus, 500 by default, through the StorageLocal singleton before moving on.
        Assets.Scripts.Singleton.Singleton<Assets.Scripts.Singleton.StorageLocal>.Instance.AddGold(GoldBonus);
        SetActivePucharseChooseJump();
    }
    public void setActivePucharseWeapon()
    {
        PucharseWeapon.SetActive(false);
    }
    public void SetActivePucharseChooseJump()
    {
        PucharseWeapon.SetActive(false);
        PucharseChooseJump.SetActive(true);
        _UILockButtonChooseJump.setIsLock(false);
        _UILockButtonChooseJump.ChangeStateMyButton();
    }

    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnPlayerClickXPnWeapon, OnPlayerClickXpnWeaponClick);
        this.RemoveEvent(EventID.OnPlayerClickXChoosseJump, OnPlayerClickXChooseJumpClick);
    }
}
