using UnityEngine;

/// <summary>
/// A player skin: its name, its lucky-wheel icon and one sprite per PlayerClothes part, named as
/// PlayerClothes' fields.
/// </summary>
public class skinsObjectableScript : ScriptableObject
{
    public string Name;
    public Sprite Icon_Spin;
    public Sprite _HeadSprite;
    public Sprite _NeckSprite;
    public Sprite _BodyTop;
    public Sprite _ArmPlayerTopRight;
    public Sprite _ArmPlayerBotRight;
    public Sprite _ArmPlayerTopLeft;
    public Sprite _ArmPlayerBotLeft;
    public Sprite _BodyBot;
    public Sprite _LegsRightPlayerTop;
    public Sprite _LegsRightPlayerBot;
    public Sprite _InstepRight;
    public Sprite _LegsLeftPlayerTop;
    public Sprite _LegsLeftPlayerBot;
    public Sprite _InstepLeft;
}
