// Stand-in for the OneSignal plug-in's opened-notification data; the game reads nothing from it.
public class OSNotificationOpenedResult
{
}
