/*
 * On each OnChangeSlot event, turns the lock and key images off for the item in this object's
 * Slot, and does nothing for an empty slot. The Slot is cached in Start, after the listener is
 * added in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIOnCheckActiveChoosed : MonoBehaviour
{
    Slot _MySlot;
    private void Awake()
    {
        this.RegisterListener(EventID.OnChangeSlot, OnchangeSlotEvent);
    }

    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnChangeSlot, OnchangeSlotEvent);
    }

    private void OnchangeSlotEvent(object obj)
    {
        if (_MySlot.item != null)
        {
            _MySlot.item.GetComponent<items>().setImgLockAndImgKey(false);
        }

    }

    // Use this for initialization
    void Start()
    {
        _MySlot = GetComponent<Slot>();
    }
}
