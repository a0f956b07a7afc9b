using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the listeners of its scene; EventDispatcher forwards every call here. Every scene holds
/// one, made first.
/// </summary>
public class EventManager : MonoBehaviour
{
    public static EventManager instance;

    public List<EventInfo> OnEventListenee = new List<EventInfo>();

    private void Awake()
    {
        instance = this;
    }

    public void RegisterListener(EventID eventID, Action<object> listener)
    {
        OnEventListenee.Add(new EventInfo(eventID, listener));
    }

    public void PostEvent(EventID eventID, object param)
    {
        // Runs over a copy, so a listener may add or remove listeners meanwhile.
        List<EventInfo> listeners = new List<EventInfo>(OnEventListenee);
        for (int i = 0; i < listeners.Count; i++)
        {
            if (listeners[i].eventID == eventID)
            {
                listeners[i].action(param);
            }
        }
    }

    public void RemoveEvent(EventID eventID, Action<object> listener)
    {
        for (int i = 0; i < OnEventListenee.Count; i++)
        {
            if (OnEventListenee[i].eventID == eventID && OnEventListenee[i].action == listener)
            {
                OnEventListenee.RemoveAt(i);
                return;
            }
        }
    }
}
