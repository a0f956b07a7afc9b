/*
 * Shows the lucky-wheel reward popup. setonStart fills in the title, colors, button label, icon
 * and text for the reward type and, for every type except Lucky, spawns a win particle under this
 * object. BtnOk_Click adds the gold for a Gold reward, plays a coin burst and closes the popup
 * after two seconds; other reward types close it at once. The OK button is disabled during the
 * coin burst and enabled again when the popup is disabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Singleton;

public class UIGiftLuchkyWheel : MonoBehaviour {
    public GameObject Winparticle;
    public GameObject CoinParticle;
    public Text txtTopGiftWheel;
    public Text txtBtnOk;
    public Image Avatar;
    public Color _ColortxtTopGiftWheelYellow;
    public Color _ColortxtTopGiftWheelWhite;
    public Text txtContent;
    ItemSpinType _Types;
    ItemSpinObjectableScript _ItemSpins;
    Button _btnOk;
    GameObject GoWinParticle;
    // Use this for initialization
    void Start () {
        // The OK button is the parent of its label text.
        _btnOk = txtBtnOk.transform.parent.gameObject.GetComponent<Button>();
    }
    /// <summary>
    /// Switches on the spawned win particle and destroys it after 5 seconds; it does nothing when
    /// no particle exists, as after a Lucky result.
    /// </summary>
    public void setGowinParticle(bool isactice)
    {
        if (GoWinParticle != null)
        {
            GoWinParticle.SetActive(true);
            Destroy(GoWinParticle, 5);
        }
    }
    /// <summary>
    /// Parenting the particle and then resetting its local position and scale centers it on the
    /// popup, whatever the parent's scale is.
    /// </summary>
    public void SetupParticle()
    {
        GoWinParticle = Instantiate(Winparticle, transform.position, Quaternion.identity);        
        GoWinParticle.transform.SetParent(transform);
        GoWinParticle.transform.localPosition = new Vector2(0, 0);
        GoWinParticle.transform.localScale = new Vector3(1, 1, 1);
    }
    /// <summary>
    /// Waits, then hides and destroys the coin effect and hides the popup; WaitForSeconds uses
    /// scaled time, so a time scale of 0 keeps the popup open.
    /// </summary>
    IEnumerator DelayOffParticleWin(GameObject go,float time, GameObject _thisGo)
    {
        yield return new WaitForSeconds(time);
        go.SetActive(false);
        Destroy(go);
        if(_thisGo != null)
        {
            _thisGo.SetActive(false);
        }
        
    }
    public void setonStart(ItemSpinType _Type,ItemSpinObjectableScript _ItemSpin,skinsObjectableScript MySkin,ItemObjectableScript item, JumpTypeObjectableScript _JumpType)
    {
        _Types = _Type;
        _ItemSpins = _ItemSpin;
        // Item and Skins rewards keep the previous icon and text when their object is null.
        switch (_Type)
        {
            case ItemSpinType.Gold:
                txtTopGiftWheel.text = "Great Spin !";
                txtTopGiftWheel.color = txtBtnOk.color = _ColortxtTopGiftWheelYellow;
                txtBtnOk.text = "COLLECT";
                Avatar.sprite = _ItemSpin.Icon;
                print(_ItemSpin.name);
                txtContent.text = " it is great ! You win " + _ItemSpin.Gold;
                SetupParticle();
                break;
            case ItemSpinType.Item:
                txtTopGiftWheel.text = " Amazing Spin !";
                txtTopGiftWheel.color = txtBtnOk.color = _ColortxtTopGiftWheelYellow;
                txtBtnOk.text = "COLLECT";
                if (item != null)
                {
                    Avatar.sprite = item.Avatar_spin;
                    txtContent.text = "you win a random Item _" + item.NameItem;
                }
                print("zooo items");
                SetupParticle();
                break;
            case ItemSpinType.Lucky:
                txtTopGiftWheel.text ="Lucky Again";
                txtTopGiftWheel.color = txtBtnOk.color = _ColortxtTopGiftWheelWhite;
                txtBtnOk.text = "AGAIN";
                Avatar.sprite = _ItemSpin.Icon;
                txtContent.text = "You will be lucky again !";
                // Clearing the reference makes a later setGowinParticle call do nothing for a
                // Lucky result.
                GoWinParticle = null;
                break;
            case ItemSpinType.Skins:
                txtTopGiftWheel.text =" Perfect Spin !";
                txtTopGiftWheel.color = txtBtnOk.color = _ColortxtTopGiftWheelYellow;
                txtBtnOk.text = "COLLECT";
                if (MySkin != null )
                {
                    Avatar.sprite = MySkin.Icon_Spin;
                    txtContent.text = "you win a random skin -" + MySkin.Name;
                }
                SetupParticle();
                break;
            case ItemSpinType.TypeJump:
                txtTopGiftWheel.text =" Amazing Spin !";
                txtTopGiftWheel.color = txtBtnOk.color = _ColortxtTopGiftWheelYellow;
                txtBtnOk.text = "COLLECT";
                txtContent.text = "you win a random new type jump -";
                Avatar.sprite = _JumpType.Icon_Spin;
                SetupParticle();
                break;
            default:
                break;
        }
    }
    public void BtnOk_Click()
    {
        HUDGameControl.instance.SoundBtn_Click();
        // Gold is read, added to and written back: 120 stored plus a reward of 50 saves 170.
        if (_Types == ItemSpinType.Gold)
        {
            print("zoo coin");
            int _goldInit = Singleton<StorageLocal>.Instance.getGold();
            _goldInit += _ItemSpins.Gold;
            Singleton<StorageLocal>.Instance.setGold(_goldInit);

            GameObject InstantCoinGo1 = Instantiate(CoinParticle, transform.position, Quaternion.identity);
            InstantCoinGo1.transform.SetParent(transform);
            InstantCoinGo1.transform.localScale = new Vector3(100, 100, 1);
            InstantCoinGo1.SetActive(true);
            // The coroutine runs on this object and hides it after 2 seconds.
            StartCoroutine(DelayOffParticleWin(InstantCoinGo1, 2,gameObject));
            // Disabling OK stops a second collection while the coin burst plays.
            _btnOk.enabled = false;
        }else
        {
            gameObject.SetActive(false);
        }
        
    }
    /// <summary>
    /// Turns OK back on for the next time the popup opens; the null check covers a disable that
    /// happens before Start has assigned the button.
    /// </summary>
    private void OnDisable()
    {
        if(_btnOk != null)
        {
            _btnOk.enabled = true;
        }
    }
}
