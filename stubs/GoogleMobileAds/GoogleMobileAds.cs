// Stand-in for the Google Mobile Ads SDK: interstitials that load only when the host says so.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class InterstitialAd
    {
        /// <summary>Set by the host: a test, or the start's `ads` command.</summary>
        public static bool fill;

        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) { loaded = fill; }
        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Host.Record("AdMob interstitial shown (" + adUnitId + ")");
        }
    }
}
