// Stand-in for the ads SDK (not the SDK itself): an ad is always ready, and an ad that is shown
// stays open, while the frames go on, until the host ends it with a result; that result then
// goes to the ad's result callback.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        static readonly Stack<ShowOptions> open = new Stack<ShowOptions>();

        public static bool IsReady(string placementId) => true;

        public static void Show(string placementId, ShowOptions showOptions = null)
        {
            System.Console.WriteLine("Ad shown: " + placementId);
            open.Push(showOptions ?? new ShowOptions());
        }

        /// <summary>Host action, not SDK API: ends the ad shown last with this result; false when none is open.</summary>
        public static bool End(ShowResult result)
        {
            if (open.Count == 0) return false;
            open.Pop().resultCallback?.Invoke(result);
            return true;
        }

        /// <summary>Host action, not SDK API: closes every open ad without a result.</summary>
        public static void Reset() => open.Clear();
    }
}
