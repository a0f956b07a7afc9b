/*
 * Looks up the saved skin name among the skin assets under Resources/skins. It copies the matching
 * skin's fourteen body-part sprites onto the PlayerClothes parts, so a reset or a return from
 * another scene shows the saved outfit.
 */
using Assets.Scripts.Singleton;
using UnityEngine;

/// <summary>
/// Dresses the player in the saved skin.
/// </summary>
public class PlayerClothesCtrl : MonoBehaviour
{
    public PlayerClothes _PlayerClothes;

    /// <summary>
    /// A saved name that matches no skin leaves the current sprites as they are.
    /// </summary>
    public void SetCurrentSkinWhenResetorOutGame()
    {
        string currentSkin = Singleton<StorageLocal>.Instance.GetCurrentSkin();
        // The assets are loaded again on each call; nothing is cached between calls.
        skinsObjectableScript[] _ListSkins = Resources.LoadAll<skinsObjectableScript>("skins");
        foreach (skinsObjectableScript skin in _ListSkins)
        {
            // Exact, case-sensitive string equality; a saved name that differs only in letter case
            // matches nothing.
            if (skin.Name == currentSkin)
            {
                _PlayerClothes._HeadSprite.sprite = skin._HeadSprite;
                _PlayerClothes._NeckSprite.sprite = skin._NeckSprite;
                _PlayerClothes._BodyTop.sprite = skin._BodyTop;
                _PlayerClothes._ArmPlayerTopRight.sprite = skin._ArmPlayerTopRight;
                _PlayerClothes._ArmPlayerBotRight.sprite = skin._ArmPlayerBotRight;
                _PlayerClothes._ArmPlayerTopLeft.sprite = skin._ArmPlayerTopLeft;
                _PlayerClothes._ArmPlayerBotLeft.sprite = skin._ArmPlayerBotLeft;
                _PlayerClothes._BodyBot.sprite = skin._BodyBot;
                _PlayerClothes._LegsRightPlayerTop.sprite = skin._LegsRightPlayerTop;
                _PlayerClothes._LegsRightPlayerBot.sprite = skin._LegsRightPlayerBot;
                _PlayerClothes._InstepRight.sprite = skin._InstepRight;
                _PlayerClothes._LegsLeftPlayerTop.sprite = skin._LegsLeftPlayerTop;
                _PlayerClothes._LegsLeftPlayerBot.sprite = skin._LegsLeftPlayerBot;
                _PlayerClothes._InstepLeft.sprite = skin._InstepLeft;
                // The first match wins, and any later asset with the same Name is ignored.
                break;
            }
        }
    }
}
