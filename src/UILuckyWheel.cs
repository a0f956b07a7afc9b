using Assets.Scripts.Singleton;
using UnityEngine;

/// <summary>
/// The lucky wheel on the Spin panel: fills its slots, and a spin (only with spins left) takes one
/// spin, picks a slot at random, grants the skin, jump type or item it names and opens the popup.
/// Gold is paid by the popup's OK.
/// </summary>
public class UILuckyWheel : MonoBehaviour
{
    public UiItemCustom[] _ListItem;
    public ItemSpinObjectableScript[] _ListItemSpin;
    public skinsObjectableScript[] _ListSkins;
    public ItemObjectableScript[] _ListItems;
    public JumpTypeObjectableScript[] _ListJumpTypes;
    public UIGiftLuchkyWheel _GiftPopup;

    void Start()
    {
        for (int i = 0; i < _ListItem.Length; i++)
        {
            _ListItem[i].setOnStart(_ListItemSpin[i]);
        }
    }

    public void Spin_Click()
    {
        int numberSpin = StorageLocal.Instance.GetNumberSpinning();
        if (numberSpin <= 0)
        {
            return;
        }
        StorageLocal.Instance.SetNumberSpining(numberSpin - 1);

        ItemSpinObjectableScript itemSpin = _ListItem[Random.Range(0, _ListItem.Length)].itemSpinObj;
        skinsObjectableScript skin = null;
        ItemObjectableScript item = null;
        JumpTypeObjectableScript jumpType = null;
        switch (itemSpin.Type)
        {
            case ItemSpinType.Skins:
                skin = _ListSkins[Random.Range(0, _ListSkins.Length)];
                StorageLocal.Instance.SetCurrentSkin(skin.Name);
                break;
            case ItemSpinType.TypeJump:
                jumpType = _ListJumpTypes[Random.Range(0, _ListJumpTypes.Length)];
                StorageLocal.Instance.SetIdJumpBuyed(jumpType.NameJump, 1);
                break;
            case ItemSpinType.Item:
                item = _ListItems[Random.Range(0, _ListItems.Length)];
                StorageLocal.Instance._ItemPlayeChoosed = (PlayerController.ItemState)System.Enum.Parse(typeof(PlayerController.ItemState), item.NameItem);
                break;
            default:
                break;
        }

        _GiftPopup.gameObject.SetActive(true);
        _GiftPopup.setonStart(itemSpin.Type, itemSpin, skin, item, jumpType);
    }
}
