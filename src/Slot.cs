using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A place for one jump-type item; the item is the slot's first child.
/// </summary>
public class Slot : MonoBehaviour, IDropHandler
{
    public GameObject item
    {
        get
        {
            if (transform.childCount > 0)
            {
                return transform.GetChild(0).gameObject;
            }
            return null;
        }
    }

    /// <summary>
    /// Only an empty slot takes the dragged item; a full one leaves it to go back on drag end.
    /// </summary>
    public void OnDrop(PointerEventData eventData)
    {
        if (!item && Draggable.itemBeingDragged)
        {
            Draggable.itemBeingDragged.transform.SetParent(transform);
            this.PostEvent(EventID.OnChangeSlot);
            GetComponentInParent<IhasChanged>().HasChanged();
        }
    }
}
