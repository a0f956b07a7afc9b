/*
 * Walks the direct children of slots, reads each Slot component's item, and appends the names of
 * slots that hold an item to a string; with items A and B it builds " - A - B - ".
 */
using UnityEngine;
using System.Text;
using UnityEngine.EventSystems;

public class Iventory : MonoBehaviour, IhasChanged
{
    [SerializeField] Transform slots;
    // Start is called before the first frame update
    void Start()
    {

    }
    public void HasChanged()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append(" - ");
        foreach (Transform slot in slots)
        {
            GameObject item = slot.GetComponent<Slot>().item;
            if (item)
            {
                builder.Append(item.name);
                builder.Append(" - ");
            }
        }
    }
}
