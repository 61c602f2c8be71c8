// Stand-in for the ads SDK (not the SDK itself): an ad is always ready, and showing one reports
// Result (Finished unless the host sets another) to the caller's result callback.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        /// <summary>Host setting, not SDK API: what the ads shown from now on report.</summary>
        public static ShowResult Result { get; set; } = ShowResult.Finished;

        public static bool IsReady(string placementId) => true;

        public static void Show(string placementId, ShowOptions showOptions = null)
        {
            System.Console.WriteLine("Ad shown: " + placementId);
            showOptions?.resultCallback?.Invoke(Result);
        }
    }
}
