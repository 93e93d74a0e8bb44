/*
 * Persistent singleton that initializes Chartboost, AppLovin, Unity Ads and AdMob when it starts,
 * then shows interstitial or rewarded video ads through them. Interstitial requests cascade:
 * Chartboost falls back to AppLovin when nothing is cached, AppLovin falls back to Unity Ads, and
 * an unready Unity Ads is re-initialized instead of shown. SDK callbacks extend this chain: a
 * Chartboost load failure triggers AppLovin, and an AppLovin load failure triggers AdMob. The
 * startup and general entry points skip ads when the RemoveAds preference is the string "true" or
 * GameData marks a pro version. Rewarded Unity videos report their outcome to the scene's Timer.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using System.Threading;


public class AdManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so the last AdManager to awaken is the one other code reaches.
    /// </summary>
    public static AdManager Instance;
    GoogleMobileAds.Api.InterstitialAd interstitial;

    public static int InterstitialAdsCountrer = 0;


    private void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        // Keeps this object across scene loads, and with it the AppLovin listener registered below
        // by the object's name.
        DontDestroyOnLoad(gameObject);
        ChartboostSDK.Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
        // AppLovin delivers its events to this object by name, and they arrive in
        // onAppLovinEventReceived.
        AppLovin.SetListener(gameObject.name);
        // Initialize the Ads service:
        if (Advertisement.isSupported)
        {
            // The second argument false leaves test mode off.
            Advertisement.Initialize(GameData.Instance.unityAdID, false);
        }
        else
            Debug.Log("Platform not supported");

        ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);//Initialzing Chartboost

        //Initialzing Applovin
        AppLovin.SetSdkKey(GameData.Instance.applovinSDKKey);
        AppLovin.InitializeSdk();
        AppLovin.PreloadInterstitial();

        cacheAdMobInterstitial();
        interstitial = new GoogleMobileAds.Api.InterstitialAd(GameData.Instance.adMobId);
        GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }

 

     

    //...UNITY ADS ........UNITY ADS......UNITY ADS .......UNITY ADS
    public bool showUnityAds()
    {


        Debug.Log("->Call In UnityAds<-");
        if (Advertisement.IsReady())
        { // Check if UnityAds ready before calling Show method:
            var options = new ShowOptions();
            // The result is only logged, so unlike MoreCoins and RewardedVideo no reward path
            // runs.
            options.resultCallback = result =>
			{
				Debug.Log(result.ToString());
			};

            // A null placement id shows the default placement.
            Advertisement.Show(null, options);

            return true;

        }
        else
        {
            // Nothing is shown here. Initialization is requested again so that a later call can
            // find an ad ready, and false tells the caller no ad played.
            Advertisement.Initialize(GameData.Instance.unityAdID, false);

            return false;
        }

    }


    //........ CHARTBOOST .......... CHARTBOOST ......CHARTBOOST ......
    public bool showChartboostAds()
    {

        Debug.Log("--!!--CALL IN CHARTBOOST--!!--");
        if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
        {
            Debug.Log("--!!-- CHARTBOOST AVAILABLE--!!--");
			ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
			// The next interstitial is cached right after showing, so the following call can find
			// one.
			ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
			return true;
        }
        else
        {
            // Control falls through to the AppLovin chain, but true is still reported even if no
            // network ends up showing an ad.
            showApplovinAds();


            return true;
        }
    }

    //        ......APPLOVIN .......... APPLOVIN ....... APPLOVIN....APPLOVIN...

    public bool showApplovinAds()
    {
        Debug.Log("--!!--CALL IN APPLOVin--!!--");
        if (AppLovin.HasPreloadedInterstitial())
        {
            Debug.Log("--!!-- APPLOVin AVAILABLE --!!--");
            AppLovin.ShowInterstitial();
            // A new preload is requested after each show, so the next call can find an
            // interstitial.
            AppLovin.PreloadInterstitial();


            return true;

        }
        else
        {
            // Unity Ads is tried next and AppLovin preloads again; false is returned whatever
            // Unity Ads did.
            showUnityAds();
            AppLovin.PreloadInterstitial();

            return false;
        }
    }

    public bool ShowAdMobInterstitial()
    {
        Debug.Log("->Call In AdMob<-");

        // A load is requested on every call, including calls where the checks below suppress the
        // ad.
        cacheAdMobInterstitial();
		if (PlayerPrefs.GetString (SharedPreferences.RemoveAds, "false") != "true") 
		{
			if (!GameData.Instance.isProVersion) {
				AdmobMIRETRA_Interstitial.instance.showInterstitial ();

			}
		}
        // Returns true in every case, whether or not an ad was shown.
        return true;
    }

    public void cacheAdMobInterstitial()
    {


        AdmobMIRETRA_Interstitial.instance.loadInterstitialAd();
    }

    /// <summary>
    /// Only Chartboost and AppLovin are cached here; AdMob and Unity Ads are left untouched.
    /// </summary>
    public void CacheAdsOnStartUp()
    {
        ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
        AppLovin.PreloadInterstitial();


    }

    public void ShowAdOnStartUp()
    {


		// A missing RemoveAds preference reads as "false", so ads show until the stored value is
		// exactly "true".
		if (PlayerPrefs.GetString (SharedPreferences.RemoveAds, "false") != "true") 
		{
			if (!GameData.Instance.isProVersion) {
				showChartboostAds();
			}
		
		}

    }

    public void ShowAds()
    {

		if (PlayerPrefs.GetString (SharedPreferences.RemoveAds, "false") != "true") 
		{
			if (!GameData.Instance.isProVersion) {
				ShowAdMobInterstitial ();

			}
		
		}
    }

    /// <summary>
    /// Picks the first network whose stored level equals i, checking Chartboost, then AppLovin,
    /// then AdMob. For example, with CB=2, AL=1, AM=3: i=3 picks AdMob, and i=4 matches nothing and
    /// falls back to the level-1 network, AppLovin. Only the AdMob path applies the remove-ads and
    /// pro checks.
    /// </summary>
    public void showAdsWithPref(int i)
    {

        // GetInt returns 0 for a missing key, so an unset network matches i=0.
        int _CB_level = PlayerPrefs.GetInt(SharedPreferences.CB);
        int _AL_level = PlayerPrefs.GetInt(SharedPreferences.AL);
        int _AM_level = PlayerPrefs.GetInt(SharedPreferences.AM);

        if (_CB_level == i)
        {

            showChartboostAds();
        }
        else if (_AL_level == i)
        {

            showApplovinAds();

        }
        else if (_AM_level == i)
        {

            ShowAdMobInterstitial();

        }
		else if (_CB_level == 1) 
		{

			// No level equals i, so the network ranked 1 is used, in the same order; if no network
			// is ranked 1, nothing is shown.
			showChartboostAds();
		}
		else if (_AL_level == 1) 
		{

			showApplovinAds();

		}
		else if (_AM_level == 1) 
		{

			ShowAdMobInterstitial();

		}
    }



    //  ..........................CHARTBOOST .......................CHARTBOOST ........................
    void didFailToLoadInterstitial(ChartboostSDK.CBLocation location, ChartboostSDK.CBImpressionError error)
    {

        // A failed Chartboost load starts the AppLovin chain at once, without any caller asking
        // for an ad.
        showApplovinAds();
    }


    //......................APPLOVIN .......................APPLOVIN .................APPLOVIN .............

    void onAppLovinEventReceived(string ev)
    {
        // Only LOADFAILED is handled. It hands over to AdMob, which applies its own remove-ads and
        // pro checks.
        if (string.Equals(ev, "LOADFAILED"))
        {

            ShowAdMobInterstitial();
        }



    }


    //...UNITY ADS ........UNITY ADS......UNITY ADS .......UNITY ADS
    public void MoreCoins()
    {

		Debug.LogError ("^^^ CALLING MORE COINS ^^^");

        var options = new ShowOptions();
        options.resultCallback = AdCallbackhanler;


        // Show is called whether or not Unity Ads is ready; only the log line differs between the
        // branches.
        if (Advertisement.IsReady())
        {
			Debug.Log ("- Advertisement.isReady is True ");
            Advertisement.Show(null, options);

        }
        else
        {
			Debug.Log("- Advertisement.isReady is FALSE ");
			Advertisement.Show(null, options);


        }




    }

	public void RewardedVideo()
	{
		Debug.Log ("Calling Rewarded Video");
		var options = new ShowOptions();
		options.resultCallback = AdCallbackhanler;

		// Unlike MoreCoins, nothing is shown and no callback runs when Unity Ads is not ready.
		if (Advertisement.IsReady ()) {
			Debug.Log ("Rewarded Video Ready");
			Advertisement.Show(null, options);
		}

	}

    void AdCallbackhanler(ShowResult result)
    {
        // Each outcome is forwarded to Timer.VideoCallBack as a string matching the enum name.
        switch (result)

        {
            case ShowResult.Finished:

            Debug.Log("-- Ad Finished. Rewarding player...");

                // An active object tagged Timer with a Timer component must exist when the ad
                // ends, because FindGameObjectWithTag returns null otherwise.
                GameObject.FindGameObjectWithTag("Timer").GetComponent<Timer>().VideoCallBack("Finished");
                break;

            case ShowResult.Skipped:
                Debug.Log("-- Ad Skipped");

            GameObject.FindGameObjectWithTag("Timer").GetComponent<Timer>().VideoCallBack("Skipped");
                break;

            case ShowResult.Failed:
            Debug.Log("-- Ad failed");

            GameObject.FindGameObjectWithTag("Timer").GetComponent<Timer>().VideoCallBack("Failed");

            break;

        }

    }

}
