using UnityEngine;

/// <summary>
/// A jump type of the shop. NameJump is a PlayerController.JumpState name.
/// </summary>
public class JumpTypeObjectableScript : ScriptableObject
{
    public string NameJump;
    public string ContentJump;
    public int Cost;
    public Sprite Icon;
    public Sprite Icon_Spin;
}
