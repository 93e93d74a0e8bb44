/*
 * A new ad object is built only when none exists or the last one has not loaded, so a loaded ad is
 * kept until shown; Awake points the static instance at the latest component.
 */
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Loads and shows the AdMob interstitial for GameData's ad unit.
/// </summary>
public class AdmobMIRETRA_Interstitial : MonoBehaviour
{
	public static AdmobMIRETRA_Interstitial instance;

	private InterstitialAd interstitial;

	void Awake()
	{
		instance = this;
	}

	public void loadInterstitialAd()
	{
		if (interstitial == null || !interstitial.IsLoaded())
		{
			interstitial = new InterstitialAd(GameData.Instance.adMobId);
			interstitial.LoadAd(new AdRequest.Builder().Build());
		}
	}

	public void showInterstitial()
	{
		if (interstitial != null && interstitial.IsLoaded())
		{
			interstitial.Show();
		}
	}
}
