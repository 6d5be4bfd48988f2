/*
 * Sets up the ad plugin at start. It picks a banner size from the screen resolution width,
 * subscribes logging handlers to banner and interstitial events, shows a banner at the bottom, and
 * requests an interstitial that is displayed as soon as it arrives.
 */
using UnityEngine;

public class MDotManager : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		MdotMAndroid.init("YOUR_MDOTM_APP_KEY", 20, false, false);
		
		MdotMBanner bannerSize = MdotMBanner.BANNER_SIZE_320;
		// The widest size that fits wins. A width of 600 gets the 468 banner, and anything under
		// 468 keeps 320.
		if( Screen.currentResolution.width >= 728 )
		{
			bannerSize = MdotMBanner.BANNER_SIZE_728;
		}
		else if( Screen.currentResolution.width >= 468 )
		{
			bannerSize = MdotMBanner.BANNER_SIZE_468;
		}
		// Register for interstitial ads.
		MdotMAndroidManager.onReceiveInterstitialAdEvent += OnReceiveInterstitionalAd;
		MdotMAndroidManager.onReceiveInterstitialAdErrorEvent += OnReceiveInterstitionalAdError;
		
		MdotMAndroidManager.onReceiveBannerAdEvent += OnReceiveBanner;
		MdotMAndroidManager.onReceiveBannerAdErrorEvent += OnReceiveBannerError;
		
		MdotMAndroid.createBanner(bannerSize, MdotMAdLocation.BOTTOM);
		MdotMAndroid.requestInterstitialAd();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnReceiveBanner() {
		Debug.LogWarning("Mdotm - ReceiveBanner");
	}
	
	void OnReceiveBannerError() {
		Debug.LogWarning("Mdotm - ReceiveBannerError");
		
	}
	
	void OnReceiveInterstitionalAd() {
		Debug.LogWarning("Mdotm - ReceiveInterstitional");
		
		// The ad is shown the moment it is received, so the request made in Start amounts to
		// showing one.
		MdotMAndroid.showInterstitialAd();
	}
	
	void OnReceiveInterstitionalAdError() {
		Debug.LogWarning("Mdotm - ReceiveInterstitionalError");
	}
}
