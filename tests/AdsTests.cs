/*
 * xUnit tests for the allAds calls: how they load each ad network and how they show ads. The ads
 * that appeared are read back from "Ad shown: " lines written to the console. Shown redirects
 * Console.Out around one call and collects those lines. ShownInTurn resets the engine, switches to
 * Android, loads every network and repeats one show call, so each fallback becomes visible as
 * earlier ads are used. Engine.Reset must come before Application.platform is set, because a reset
 * world is not Android.
 */
using System;
using System.IO;
using System.Linq;
using AppTrackerUnitySDK;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdsTests {
    [Fact]
    public void LoadingSetsUpEveryNetworkOnAndroidAndOnlyUnityAdsElsewhere() {
        // Right after a reset the platform is not Android, so loading readies Unity Ads alone and
        // adMobInt shows nothing.
        Engine.Reset();
        allAds.LoadAdsInterstitial();
        Assert.True(Advertisement.IsReady());
        Assert.False(AppLovin.HasPreloadedInterstitial() || AppTrackerAndroid.isAdReady("inapp") || Chartboost.hasInterstitial(CBLocation.Default));
        Assert.Equal("", Shown(allAds.adMobInt));

        Engine.Reset();
        // The platform is set before loading because loading decides which networks to set up.
        Application.platform = RuntimePlatform.Android;
        allAds.LoadAdsInterstitial();
        Assert.True(Advertisement.IsReady() && AppLovin.HasPreloadedInterstitial());
        Assert.True(AppTrackerAndroid.isAdReady("inapp") && AppTrackerAndroid.isAdReady("video"));
        Assert.True(Chartboost.hasInterstitial(CBLocation.Default) && Chartboost.hasMoreApps(CBLocation.Default));
        Assert.Equal("AdMob interstitial", Shown(allAds.adMobInt));
    }

    [Fact]
    public void EachShowTriesItsNetworkFirstThenFallsBackOneAdACall() {
        // Each array holds what three calls in a row show: the method's own network, then a second
        // network, then nothing on the third call.
        Assert.Equal(new[] { "Unity Ads", "AdMob interstitial", "" }, ShownInTurn(allAds.adMobIntWithUnity, 3));
        Assert.Equal(new[] { "Unity Ads", "AppTracker inapp", "" }, ShownInTurn(allAds.unityAds, 3));
        Assert.Equal(new[] { "AppLovin interstitial", "AppTracker inapp", "" }, ShownInTurn(allAds.appLovinAd, 3));
    }

    [Fact]
    public void LeadboltOnlyOnAndroidAndChartboostAgainWhileAutoCaching() {
        Assert.Equal(new[] { "AppTracker inapp", "" }, ShownInTurn(allAds.leadboltAds, 2));
        Assert.Equal(new[] { "AppTracker video", "" }, ShownInTurn(allAds.leadboltVideoAds, 2));
        // Chartboost shows the same ad on both calls, unlike the other networks, which go empty
        // after one.
        Assert.Equal(Enumerable.Repeat("Chartboost interstitial at Default", 2), ShownInTurn(allAds.chartboostAdsInter, 2));
        Assert.Equal(Enumerable.Repeat("Chartboost more apps at Default", 2), ShownInTurn(allAds.CBMoreAppsAds, 2));

        // Zero calls only resets, switches to Android and loads, so the next check runs with
        // Leadbolt ads ready but on Linux.
        ShownInTurn(allAds.leadboltAds, 0);
        Application.platform = RuntimePlatform.LinuxPlayer;
        Assert.Equal("", Shown(allAds.leadboltAds) + Shown(allAds.leadboltVideoAds));
    }

    [Fact]
    public void AnAdShowsTwoSecondsAfterAWin() {
        LevelManager lvl = LevelScene.Build();
        Engine.Step(0.05f);
        // The kill step ends 0.2 s in and wins M1 with no ad yet; nothing shows by 1.95 s after
        // the kill step starts and Unity Ads shows by 2.25 s.
        Assert.Equal("", Shown(() => LevelTests.Kill(lvl, 5, 1)));
        Assert.Equal("M2", lvl.curMissions);
        Assert.Equal("", Shown(() => Engine.Step(1.8f)));
        Assert.Equal("Unity Ads", Shown(() => Engine.Step(0.3f)));

        lvl = LevelScene.Build();
        Application.platform = RuntimePlatform.Android;
        Engine.Step(0.05f);
        // Setting levelDecsion to 1 directly triggers the same delayed ad with no kill, and Unity
        // Ads is still chosen on Android.
        lvl.levelDecsion = 1;
        Assert.Equal("Unity Ads", Shown(() => Engine.Step(2.5f)));
    }

    // On Android with every network loaded, the ads that each call in turn shows.
    static string[] ShownInTurn(Action call, int times) {
        Engine.Reset();
        Application.platform = RuntimePlatform.Android;
        allAds.LoadAdsInterstitial();
        // Each call is captured on its own, so element i holds what call i showed, or "" if
        // nothing.
        return Enumerable.Range(0, times).Select(_ => Shown(call)).ToArray();
    }

    // The ads that the stand-ins log while the call runs.
    static string Shown(Action call) {
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try {
            call();
        } finally {
            // Restoring in finally keeps later output off this writer even when the call throws.
            Console.SetOut(console);
        }
        // Substring(10) drops the ten-character "Ad shown: " prefix; Trim removes a '\r' left by
        // splitting on '\n'; several ads join as "a, b".
        var ads = output.ToString().Split('\n').Where(line => line.StartsWith("Ad shown: "));
        return string.Join(", ", ads.Select(line => line.Substring(10).Trim()));
    }
}
