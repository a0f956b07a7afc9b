using UnityEngine;

/// <summary>
/// One lucky-wheel slot: its icon, the gold it pays (Gold type) and its type.
/// </summary>
public class ItemSpinObjectableScript : ScriptableObject
{
    public Sprite Icon;
    public int Gold;
    public ItemSpinType Type;
}
