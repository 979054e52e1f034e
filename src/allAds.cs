/*
 * Starts several ad networks and offers static methods that show an ad from whichever network
 * reports one ready. LoadAdsInterstitial runs from Start and must run before the show methods can
 * find cached ads; off Android it only starts Unity Ads. The static flag IsInterstisialsAdReady
 * links the Google Mobile Ad event handlers to the show methods: a load event sets it and an open
 * event clears it. Methods that try two networks use the second only when the first has nothing
 * ready.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class allAds : MonoBehaviour
{  
    GoogleMobileAdBanner banner2;
    /// <summary>
    /// Static so the static handlers and show methods share it; false until the first load event,
    /// so nothing is shown before that.
    /// </summary>
    static bool IsInterstisialsAdReady = false;

    public static string PACKAGE_NAME = "com.examplestudio.wild.fox.angry";
    public static string GAME_FULLNAME = "Life of a Wild Angry Fox";
    public static string MORE_APPS_URL = "https://play.google.com/store/apps/dev?id=0000000000000000000&hl=en";

     /// <summary>
     /// Unity runs this once when the component starts, so loading begins as soon as the object is
     /// active.
     /// </summary>
     void Start ()
    {     
        LoadAdsInterstitial();
    }

    // Update is called once per frame
    void Update ()
    {

   
    }

    public static  void LoadAdsInterstitial()
    {  
        // Runs on every platform, outside the Android check below.
        UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");

        if(Application.platform == RuntimePlatform.Android)
        {
         
            GoogleMobileAd.Init();
            // These handlers keep the ready flag in step with the Google interstitial's state.
            GoogleMobileAd.OnInterstitialLoaded += OnInterstisialsLoaded;
            GoogleMobileAd.OnInterstitialOpened += OnInterstisialsOpen;
            GoogleMobileAd.StartInterstitialAd();
            GoogleMobileAd.LoadInterstitialAd();

            AppLovin.InitializeSdk ();
            AppLovin.PreloadInterstitial();

            AppTrackerUnitySDK.AppTrackerAndroid.startSession ("YOUR_APPTRACKER_API_KEY");

            AppTrackerUnitySDK.AppTrackerAndroid.loadModuleToCache("inapp"); 
            AppTrackerUnitySDK.AppTrackerAndroid.loadModuleToCache("video"); 

            // With auto-caching on, Chartboost fetches a new ad after one is shown, so later show
            // calls can succeed.
            ChartboostSDK.Chartboost.setAutoCacheAds (true);
            ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.Default);
            ChartboostSDK.Chartboost.cacheMoreApps (ChartboostSDK.CBLocation.Default);




        }




    }


    static void OnInterstisialsLoaded()
    {
        // Lets adMobInt and adMobIntWithUnity show the ad.
        IsInterstisialsAdReady = true;
    }



    static void OnInterstisialsOpen()
    {
        // Stops an ad that is already open from being shown again before the next load.
        IsInterstisialsAdReady = false;
    }


    void OnInterstitialLoaded()
    {
        Debug.Log("OnInterstitialLoaded catched with C# Actions usage");
    }


    public static void adMobInt()
    {

        if (IsInterstisialsAdReady)
        {
            GoogleMobileAd.ShowInterstitialAd();
        }
    }

    public static void adMobIntWithUnity()
    {
        // Unity Ads takes priority; the Google interstitial is shown only if Unity has none ready.
        if (UnityEngine.Advertisements.Advertisement.IsReady())
        {
            UnityEngine.Advertisements.Advertisement.Show();

        }
        else if(IsInterstisialsAdReady)
        {
            GoogleMobileAd.ShowInterstitialAd();

        }
        
      
    }



    public static void appLovinAd()
    {

        // AppLovin first, then the cached "inapp" module as fallback.
        if (AppLovin.HasPreloadedInterstitial ()) {
              AppLovin.ShowInterstitial (); }

        else if(AppTrackerUnitySDK.AppTrackerAndroid.isAdReady("inapp"))
        {
        AppTrackerUnitySDK.AppTrackerAndroid.loadModule("inapp"); 
        }




    }


    public static void leadboltAds()
    {
        // Only on Android, where startSession and caching of the modules took place.
        if(Application.platform == RuntimePlatform.Android)
        {
                
        
        if(AppTrackerUnitySDK.AppTrackerAndroid.isAdReady("inapp"))
        {
            AppTrackerUnitySDK.AppTrackerAndroid.loadModule("inapp"); 
        }
        }
        
    }


    public static void leadboltVideoAds()
    {
        if(Application.platform == RuntimePlatform.Android)
        {
            if(AppTrackerUnitySDK.AppTrackerAndroid.isAdReady("video"))
            {
                AppTrackerUnitySDK.AppTrackerAndroid.loadModule("video"); 
            }
        }
    }



    public static void unityAds()
    {

        if (UnityEngine.Advertisements.Advertisement.IsReady()) {
        
            UnityEngine.Advertisements.Advertisement.Show (); }

        else if(AppTrackerUnitySDK.AppTrackerAndroid.isAdReady("inapp"))
        {
            AppTrackerUnitySDK.AppTrackerAndroid.loadModule("inapp"); 
        }




    }




    public static void chartboostAdsInter()
    {
        // Does nothing when no interstitial is cached for the Default location.
        if (ChartboostSDK.Chartboost.hasInterstitial (ChartboostSDK.CBLocation.Default)) {
            ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.Default);

        }
    }

    public static void CBMoreAppsAds()
    {
        if (ChartboostSDK.Chartboost.hasMoreApps (ChartboostSDK.CBLocation.Default)) {
            ChartboostSDK.Chartboost.showMoreApps (ChartboostSDK.CBLocation.Default);
        }
    }


}
