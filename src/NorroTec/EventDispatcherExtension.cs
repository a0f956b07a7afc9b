/*
 * Lets any MonoBehaviour reach the shared EventDispatcher through extension-method calls such as
 * this.PostEvent. Each method forwards straight to EventDispatcher.Instance and never uses the
 * behaviour it is called on, so registering does not tie a callback to that object.
 */
using System;
using UnityEngine;

namespace NorroTec
{
    public static class EventDispatcherExtension
    {
        public static void RegisterListener(this MonoBehaviour listener, EventID eventID, Action<object> callback)
        {
            EventDispatcher.Instance.RegisterListener(eventID, callback);
        }

        public static void PostEvent(this MonoBehaviour listener, EventID eventID, object param)
        {
            EventDispatcher.Instance.PostEvent(eventID, param);
        }

        public static void PostEvent(this MonoBehaviour sender, EventID eventID)
        {
            EventDispatcher.Instance.PostEvent(eventID);
        }

        public static void RemoveEvent(this MonoBehaviour listener, EventID id, Action<object> callBack)
        {
            EventDispatcher.Instance.RemoveListener(id, callBack);
        }
    }
}
