// Stand-ins for the ad networks' Unity plug-ins: Unity Ads, AdMob (GoogleMobileAd), AppLovin,
// AppTracker (Leadbolt) and Chartboost. No network and no ads: each keeps only whether an ad is
// ready (initialised, loaded, preloaded or cached), a show uses that ad up, and every ad shown is
// written with Debug.Log.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Advertisements {
    public static class Advertisement {
        static bool ready;

        public static void Initialize(string gameId) {
            // Ready at once here; Unity Ads initialises asynchronously, so IsReady turns true only
            // once an ad has loaded.
            ready = true;
        }

        public static bool IsReady() {
            return ready;
        }

        public static void Show() {
            if (ready) {
                ready = false;
                Debug.Log("Ad shown: Unity Ads");
            }
        }

        internal static void Reset() {
            ready = false;
        }
    }
}

public class GoogleMobileAdBanner { }

public static class GoogleMobileAd {
    static bool initialised;
    static bool loaded;

    public static event Action OnInterstitialLoaded;
    public static event Action OnInterstitialOpened;

    public static void Init() {
        initialised = true;
    }

    // Sets up the interstitial unit; LoadInterstitialAd fetches its ad.
    public static void StartInterstitialAd() { }

    public static void LoadInterstitialAd() {
        if (initialised) {
            loaded = true;
            OnInterstitialLoaded?.Invoke();
        }
    }

    public static void ShowInterstitialAd() {
        if (loaded) {
            loaded = false;
            Debug.Log("Ad shown: AdMob interstitial");
            OnInterstitialOpened?.Invoke();
        }
    }

    internal static void Reset() {
        initialised = loaded = false;
        OnInterstitialLoaded = OnInterstitialOpened = null;
    }
}

public static class AppLovin {
    static bool initialised;
    static bool preloaded;

    public static void InitializeSdk() {
        initialised = true;
    }

    public static void PreloadInterstitial() {
        // The preload completes at once here; the AppLovin SDK fetches the ad over the network, so
        // HasPreloadedInterstitial turns true only later.
        preloaded = initialised;
    }

    public static bool HasPreloadedInterstitial() {
        return preloaded;
    }

    public static void ShowInterstitial() {
        if (preloaded) {
            preloaded = false;
            Debug.Log("Ad shown: AppLovin interstitial");
        }
    }

    internal static void Reset() {
        initialised = preloaded = false;
    }
}

namespace AppTrackerUnitySDK {
    public static class AppTrackerAndroid {
        static bool session;
        static readonly HashSet<string> cached = new HashSet<string>();

        public static void startSession(string apiKey) {
            session = true;
        }

        public static void loadModuleToCache(string module) {
            if (session) {
                cached.Add(module);
            }
        }

        public static bool isAdReady(string module) {
            return cached.Contains(module);
        }

        public static void loadModule(string module) {
            if (cached.Remove(module)) {
                Debug.Log("Ad shown: AppTracker " + module);
            }
        }

        internal static void Reset() {
            session = false;
            cached.Clear();
        }
    }
}

namespace ChartboostSDK {
    public sealed class CBLocation {
        public static readonly CBLocation Default = new CBLocation("Default");
        readonly string name;

        CBLocation(string name) {
            this.name = name;
        }

        public override string ToString() {
            return name;
        }
    }

    public static class Chartboost {
        static bool autoCache;
        static readonly HashSet<CBLocation> interstitials = new HashSet<CBLocation>();
        static readonly HashSet<CBLocation> moreApps = new HashSet<CBLocation>();

        public static void setAutoCacheAds(bool autoCacheAds) {
            autoCache = autoCacheAds;
        }

        public static void cacheInterstitial(CBLocation location) {
            interstitials.Add(location);
        }

        public static void cacheMoreApps(CBLocation location) {
            moreApps.Add(location);
        }

        public static bool hasInterstitial(CBLocation location) {
            return interstitials.Contains(location);
        }

        public static bool hasMoreApps(CBLocation location) {
            return moreApps.Contains(location);
        }

        public static void showInterstitial(CBLocation location) {
            Show(interstitials, location, "interstitial");
        }

        public static void showMoreApps(CBLocation location) {
            Show(moreApps, location, "more apps");
        }

        // With auto-caching on, the location is cached again after its show.
        static void Show(HashSet<CBLocation> cache, CBLocation location, string kind) {
            if (cache.Contains(location)) {
                Debug.Log($"Ad shown: Chartboost {kind} at {location}");
                if (!autoCache) {
                    cache.Remove(location);
                }
            }
        }

        internal static void Reset() {
            // Auto-caching starts off here, whereas Chartboost has it on by default.
            autoCache = false;
            interstitials.Clear();
            moreApps.Clear();
        }
    }
}
