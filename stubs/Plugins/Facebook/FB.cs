// Stand-in for the Facebook SDK's FB class (analytics only): nothing is sent; each logged event is
// recorded in LoggedEvents as text: its name, the value to sum if given, then key=value per parameter.
using System.Collections.Generic;

namespace Facebook.Unity
{
    public static class FB
    {
        public static List<string> LoggedEvents = new List<string>();

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
            string text = logEvent;
            if (valueToSum.HasValue)
            {
                text += " " + valueToSum.Value;
            }
            if (parameters != null)
            {
                foreach (KeyValuePair<string, object> p in parameters)
                {
                    text += " " + p.Key + "=" + p.Value;
                }
            }
            LoggedEvents.Add(text);
        }
    }
}
