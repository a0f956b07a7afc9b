using UnityEngine;

/// <summary>
/// An item the lucky wheel can give. NameItem is a PlayerController.ItemState name.
/// </summary>
public class ItemObjectableScript : ScriptableObject
{
    public string NameItem;
    public Sprite Avatar_spin;
}
