// Stand-in for the OneSignal push-notification plug-in: no service is reached; EndInit only marks it started.
public class OneSignal
{
    public enum OSInFocusDisplayOption
    {
        Notification
    }

    public delegate void NotificationOpened(OSNotificationOpenedResult result);

    public static bool Initialized;
    public static OSInFocusDisplayOption inFocusDisplayType;

    public static OneSignalBuilder StartInit(string appId)
    {
        return new OneSignalBuilder();
    }
}
