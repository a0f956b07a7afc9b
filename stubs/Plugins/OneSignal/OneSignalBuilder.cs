// Stand-in for the OneSignal plug-in's start-up builder (returned by OneSignal.StartInit).
public class OneSignalBuilder
{
    public OneSignal.NotificationOpened notificationOpenedDelegate;

    public OneSignalBuilder HandleNotificationOpened(OneSignal.NotificationOpened inNotificationOpenedDelegate)
    {
        notificationOpenedDelegate = inNotificationOpenedDelegate;
        return this;
    }

    public void EndInit()
    {
        OneSignal.Initialized = true;
    }
}
