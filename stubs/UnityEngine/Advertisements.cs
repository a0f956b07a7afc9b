// Stands in for the Unity Ads service: a placement is ready unless a test sets Ready to false, and
// a shown ad reports Finished at once.
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public System.Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool Ready = true;
        public static List<string> Shown = new List<string>();

        public static bool IsReady(string placementId = null)
        {
            return Ready;
        }

        public static void Show(string placementId)
        {
            Show(placementId, null);
        }

        public static void Show(string placementId, ShowOptions options)
        {
            Shown.Add(placementId);
            if (Ready && options != null && options.resultCallback != null)
            {
                options.resultCallback(ShowResult.Finished);
            }
        }
    }
}
