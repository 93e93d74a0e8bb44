// Stand-in for the Chartboost SDK: nothing is cached unless the host says so; a cache that finds
// no ad raises didFailToLoadInterstitial.
using System;
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    public enum CBImpressionError { NoAdFound }

    public static class Chartboost
    {
        /// <summary>Set by the host: a test, or the start's `ads` command.</summary>
        public static bool adAvailable;
        static bool cached;

        public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;

        public static void cacheInterstitial(CBLocation location)
        {
            cached = adAvailable;
            if (!cached) didFailToLoadInterstitial?.Invoke(location, CBImpressionError.NoAdFound);
        }

        public static bool hasInterstitial(CBLocation location) { return cached; }

        public static void showInterstitial(CBLocation location)
        {
            if (!cached) return;
            cached = false;
            Host.Record("Chartboost interstitial shown");
        }

        internal static void Reset()
        {
            adAvailable = cached = false;
            didFailToLoadInterstitial = null;
        }
    }
}
