// Plain stand-ins for the ad SDKs (AdMob plug-in, Unity Ads, Heyzap): no ad network is reached.
// Each records what the game asked for in Engine.ads. Nothing is ready to show until loaded, or
// until a test's own call sets it.
using Stubs;

namespace admob
{
    public enum AdSize { Banner, MediumRectangle }
    public enum AdPosition { TOP_LEFT, TOP_RIGHT }

    public class Admob
    {
        static readonly Admob instance = new Admob();
        public static Admob Instance() { return instance; }

        internal bool interstitialReady;
        public bool isInterstitialReady() { return interstitialReady; }
        public void loadInterstitial() { interstitialReady = true; }
        public void showInterstitial() { Engine.ads.Add("AdMob interstitial"); interstitialReady = false; }
        public void showBannerRelative(AdSize size, AdPosition position, int marginY, string instanceName) { Engine.ads.Add("AdMob banner " + size + " " + position); }
        public void removeBanner(string instanceName) { Engine.ads.Add("AdMob banner removed"); }
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool ready;
        public static bool IsReady() { return ready; }
        public static void Show() { Engine.ads.Add("Unity Ads"); }
    }
}

namespace Heyzap
{
    public static class HZInterstitialAd
    {
        public static bool available;
        public static bool IsAvailable() { return available; }
        public static void fetch() { Engine.ads.Add("Heyzap fetch"); }
        public static void show() { Engine.ads.Add("Heyzap"); }
    }
}
