/*
 * On each OnChangeSlot event, turns the lock and key images on for the item in this object's Slot,
 * or disables the Slot component when it holds no item; the listener lives from Awake to
 * OnDestroy.
 */
using UnityEngine;

public class UICheckJumpSetOffImg : MonoBehaviour
{
    Slot _MySlot;

    private void Awake()
    {
        this.RegisterListener(EventID.OnChangeSlot, OnchangeSlotEvent);
        _MySlot = GetComponent<Slot>();
    }

    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnChangeSlot, OnchangeSlotEvent);
    }

    private void OnchangeSlotEvent(object obj)
    {
        if (_MySlot.item != null)
        {
            _MySlot.item.GetComponent<items>().setImgLockAndImgKey(true);
        }
        else
        {
            _MySlot.enabled = false;
        }

    }

    // Use this for initialization
    void Start()
    {

    }
}
