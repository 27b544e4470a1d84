// Stand-in for the Unity Ads service, not rebuilt: an ad is always ready, showing one prints a line, and the viewer's result
// is Finished unless a test sets another.
using System;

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
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static ShowResult result = ShowResult.Finished;

        public static bool IsReady(string placementId = null) => true;

        public static void Show(string placementId = null, ShowOptions showOptions = null)
        {
            Console.WriteLine("[an ad is shown: " + (placementId ?? "video") + "]");
            showOptions?.resultCallback?.Invoke(result);
        }
    }
}
