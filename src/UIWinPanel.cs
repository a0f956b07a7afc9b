using Assets.Scripts.Singleton;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Win panel: pays the level's gold reward and shows it.
/// </summary>
public class UIWinPanel : MonoBehaviour
{
    public int GoldWin = 100;
    public Text txtGoldWin;

    public void ActionDolar()
    {
        Singleton<StorageLocal>.Instance.AddGold(GoldWin);
        txtGoldWin.text = GoldWin.ToString();
    }
}
