// Stands in for the AppLovin SDK: a preload makes an interstitial ready, a show logs it and uses
// it up; the SDK's events go to onAppLovinEventReceived of the listener object. No network.
using UnityEngine;

public static class AppLovin
{
    static bool ready;
    static string listener;

    static AppLovin() { Host.Resetting += () => { ready = false; listener = null; }; }

    public static void InitializeSdk() { }

    public static void SetSdkKey(string key) { }

    public static void SetUnityAdListener(string gameObjectName) { listener = gameObjectName; }

    public static bool HasPreloadedInterstitial() { return ready; }

    public static void PreloadInterstitial()
    {
        ready = true;
        Send("LOADEDINTER");
    }

    public static void ShowInterstitial()
    {
        if (!ready) return;
        ready = false;
        Debug.Log("AppLovin interstitial shown");
        Send("DISPLAYEDINTER");
        Send("HIDDENINTER");
    }

    static void Send(string ev)
    {
        GameObject target = listener == null ? null : GameObject.Find(listener);
        if (target != null) target.SendMessage("onAppLovinEventReceived", ev);
    }
}
