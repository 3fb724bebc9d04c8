// Stand-in for the Heyzap ad SDK: no ad network is reached. A fetch after HeyzapAds.start makes an ad
// available (the interstitial per tag); showing one tells the display listener "show", then "hide" as the
// ad closes at once, and uses the ad up.
using System.Collections.Generic;
using UnityEngine;

namespace Heyzap
{
    public static class HeyzapAds
    {
        internal static bool started;
        /// <summary>
        /// options is ignored in this stub, unlike Heyzap, which reads start flags from it.
        /// </summary>
        public static void start(string publisherId, int options)
        {
            started = true;
            Debug.Log("Heyzap started for " + publisherId);
        }
        /// <summary>
        /// This stub only logs, unlike Heyzap, which opens its mediation test suite.
        /// </summary>
        public static void ShowMediationTestSuite() => Debug.Log("Heyzap mediation test suite");
        internal static void Reset()
        {
            started = false;
            HZInterstitialAd.ads.Clear(); HZInterstitialAd.listener = null;
            HZIncentivizedAd.ads.Clear(); HZIncentivizedAd.listener = null;
        }

        internal static void Show(HashSet<string> ads, string tag, System.Action<string, string> listener)
        {
            if (!ads.Remove(tag)) { listener?.Invoke("failed", tag); return; }
            Debug.Log("Heyzap ad shown: " + tag);
            listener?.Invoke("show", tag);
            listener?.Invoke("hide", tag);
        }

        internal static void Fetch(HashSet<string> ads, string tag, System.Action<string, string> listener)
        {
            if (!started) { listener?.Invoke("fetch_failed", tag); return; }
            ads.Add(tag);
            listener?.Invoke("available", tag);
        }
    }

    public class HZShowOptions { public string Tag = "default"; }

    public static class HZInterstitialAd
    {
        public delegate void AdDisplayListener(string state, string tag);
        internal static AdDisplayListener listener;
        internal static readonly HashSet<string> ads = new HashSet<string>();
        public static void SetDisplayListener(AdDisplayListener l) => listener = l;
        public static void Fetch() => Fetch("default");
        public static void Fetch(string tag) => HeyzapAds.Fetch(ads, tag, (s, t) => listener?.Invoke(s, t));
        public static bool IsAvailable() => ads.Contains("default");
        public static void Show() => ShowWithOptions(new HZShowOptions());
        public static void ShowWithOptions(HZShowOptions options) => HeyzapAds.Show(ads, options.Tag, (s, t) => listener?.Invoke(s, t));
    }

    public static class HZIncentivizedAd
    {
        public delegate void AdDisplayListener(string state, string tag);
        internal static AdDisplayListener listener;
        internal static readonly HashSet<string> ads = new HashSet<string>();
        public static void SetDisplayListener(AdDisplayListener l) => listener = l;
        public static void Fetch() => HeyzapAds.Fetch(ads, "default", (s, t) => listener?.Invoke(s, t));
        public static bool IsAvailable() => ads.Contains("default");
        public static void Show() => HeyzapAds.Show(ads, "default", (s, t) => listener?.Invoke(s, t));
    }
}
