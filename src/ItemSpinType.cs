/// <summary>
/// What a lucky-wheel slot gives.
/// </summary>
public enum ItemSpinType
{
    Gold,
    Item,
    Lucky,
    Skins,
    TypeJump
}
