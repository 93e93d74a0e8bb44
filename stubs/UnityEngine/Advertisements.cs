// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad is ready unless the host says so;
// Show reports Finished when one is, else Failed.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        /// <summary>Set by the host: a test, or the start's `ads` command.</summary>
        public static bool adReady;

        public static bool isSupported { get { return true; } }

        public static void Initialize(string appId, bool testMode) { }
        public static bool IsReady() { return adReady; }

        public static void Show(string placementId, ShowOptions options)
        {
            if (adReady) Host.Record("Unity Ads shown");
            options?.resultCallback?.Invoke(adReady ? ShowResult.Finished : ShowResult.Failed);
        }
    }
}
