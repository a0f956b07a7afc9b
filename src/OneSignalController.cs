/*
 * Starts the OneSignal push SDK at startup, registers an empty handler for opened notifications
 * and shows notifications while the app is in focus.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class OneSignalController : MonoBehaviour
{
    static OneSignal.NotificationOpened notificationOpened;
    void Start()
    {
        OneSignal.StartInit("YOUR_ONESIGNAL_APP_ID")
            .HandleNotificationOpened(HandleNotificationOpened)
            .EndInit();
        OneSignal.inFocusDisplayType = OneSignal.OSInFocusDisplayOption.Notification;
    }

    static void HandleNotificationOpened(OSNotificationOpenedResult result)
    {
    }

}
