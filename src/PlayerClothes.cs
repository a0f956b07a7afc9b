/*
 * Serializable group of sprite renderers, one per body part from the head down to both insteps, so
 * each can be assigned in the inspector and swapped to change the player's look.
 */
using UnityEngine;

[System.Serializable]
public class PlayerClothes
{
    public SpriteRenderer _HeadSprite;
    public SpriteRenderer _NeckSprite;
    public SpriteRenderer _BodyTop;
    public SpriteRenderer _ArmPlayerTopRight;
    public SpriteRenderer _ArmPlayerBotRight;
    public SpriteRenderer _ArmPlayerTopLeft;
    public SpriteRenderer _ArmPlayerBotLeft;
    public SpriteRenderer _BodyBot;
     public SpriteRenderer _LegsRightPlayerTop;
     public SpriteRenderer _LegsRightPlayerBot;
     public SpriteRenderer _InstepRight;

     public SpriteRenderer _LegsLeftPlayerTop;
    public SpriteRenderer _LegsLeftPlayerBot;
    public SpriteRenderer _InstepLeft;
}
