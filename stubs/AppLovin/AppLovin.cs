// Stand-in for the AppLovin SDK: nothing preloads unless the host says so; a preload that finds no
// ad sends "onAppLovinEventReceived" with "LOADFAILED" to the listener object.
using UnityEngine;

public static class AppLovin
{
    /// <summary>Set by the host: a test, or the start's `ads` command.</summary>
    public static bool adAvailable;
    static bool preloaded;
    static string listener;

    public static void SetSdkKey(string key) { }
    public static void InitializeSdk() { }
    public static void SetListener(string gameObjectName) { listener = gameObjectName; }

    public static void PreloadInterstitial()
    {
        preloaded = adAvailable;
        GameObject target = listener == null ? null : GameObject.Find(listener);
        if (!preloaded && target != null) target.SendMessage("onAppLovinEventReceived", "LOADFAILED");
    }

    public static bool HasPreloadedInterstitial() { return preloaded; }

    public static void ShowInterstitial()
    {
        if (!preloaded) return;
        preloaded = false;
        Host.Record("AppLovin interstitial shown");
    }

    internal static void Reset()
    {
        adAvailable = preloaded = false;
        listener = null;
    }
}
