using Assets.Scripts.Singleton;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// A jump-type item that can be dragged into a Slot once it is bought; its icon follows the
/// pointer while dragging.
/// </summary>
public class Draggable : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public static GameObject itemBeingDragged;
    public bool CanDrag;
    Vector3 startPosition;
    Transform startParent;

    /// <summary>
    /// Called by every items refresh, so a jump bought meanwhile becomes draggable.
    /// </summary>
    public void setOnStart()
    {
        items _Item = GetComponent<items>();
        CanDrag = Singleton<StorageLocal>.Instance.GetIdJumpBuyed(_Item.NameJump) == 1;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (!CanDrag)
        {
            return;
        }
        itemBeingDragged = gameObject;
        startPosition = transform.position;
        startParent = transform.parent;
        UIShowAvatarJumptype.instance.setOnOffImg(true);
        UIShowAvatarJumptype.instance.setImageShow(GetComponent<Image>().sprite);
        UIShowAvatarJumptype.instance.setPositionImg(eventData.position);
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (!CanDrag)
        {
            return;
        }
        transform.position = eventData.position;
        UIShowAvatarJumptype.instance.setPositionImg(eventData.position);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (!CanDrag)
        {
            return;
        }
        itemBeingDragged = null;
        // Still under its old parent means no slot took it, so it goes back where it was.
        if (transform.parent == startParent)
        {
            transform.position = startPosition;
        }
        UIShowAvatarJumptype.instance.setOnOffImg(false);
    }
}
