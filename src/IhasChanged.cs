/// <summary>
/// Told by a Slot when an item has been dropped into it.
/// </summary>
public interface IhasChanged
{
    void HasChanged();
}
