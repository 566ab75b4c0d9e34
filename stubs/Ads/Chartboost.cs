// Stands in for the Chartboost SDK: caching makes a location ready, a show logs the ad and uses
// the location up. No network, no ads.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public sealed class CBLocation
    {
        readonly string name;
        CBLocation(string name) { this.name = name; }
        public static readonly CBLocation Static = new CBLocation("Static");
        public static readonly CBLocation MainMenu = new CBLocation("MainMenu");
        public static readonly CBLocation GameLoopEnd = new CBLocation("GameLoopEnd");
        public override string ToString() { return name; }
    }

    public static class Chartboost
    {
        static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

        static Chartboost() { Host.Resetting += cached.Clear; }

        public static void cacheInterstitial(CBLocation location) { cached.Add(location); }

        public static bool hasInterstitial(CBLocation location) { return cached.Contains(location); }

        public static void showInterstitial(CBLocation location)
        {
            if (cached.Remove(location)) Debug.Log("Chartboost interstitial shown at " + location);
        }
    }
}
