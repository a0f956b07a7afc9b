using Assets.Scripts.Singleton;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Confirms the purchase of one jump type.
/// </summary>
public class UIBuyJumpPanel : MonoBehaviour
{
    public Text txtCost;
    public Text txtNameJump;
    int _Cost;
    string _NameJump;

    public void setonStart(int cost, Sprite avatar, string name)
    {
        _Cost = cost;
        _NameJump = name;
        txtCost.text = cost.ToString();
        txtNameJump.text = name;
    }

    public void Buy_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        int gold = Singleton<StorageLocal>.Instance.getGold();
        if (gold >= _Cost)
        {
            Singleton<StorageLocal>.Instance.setGold(gold - _Cost);
            Singleton<StorageLocal>.Instance.SetIdJumpBuyed(_NameJump, 1);
            this.PostEvent(EventID.OnPlayerClickBuyedJumpType);
            // Refreshes every shop entry, which also lets the bought item be dragged.
            foreach (items i in FindObjectsOfType<items>())
            {
                i.setonStart();
            }
            gameObject.SetActive(false);
        }
    }
}
