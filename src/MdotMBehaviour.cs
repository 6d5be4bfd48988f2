/*
 * Sets up the ad plugin from inspector values whenever the component is enabled. It subscribes its
 * handlers on enable and removes them on disable, so events reach only an enabled instance. It
 * then creates a banner sized to the screen width and, if _showInterstitionalOnLoad is set,
 * requests an interstitial at once. Interstitials are shown as soon as they arrive, and ad errors
 * can switch on optional fallback objects.
 */
using UnityEngine;

public class MdotMBehaviour : MonoBehaviour {

	public string _appKeyId;
	public MdotMAdLocation _bannerLocation;
	public bool _testMode;
	public bool _enableCaching;
	public GameObject _enableObjectOnInterstitionalAdError;
	public GameObject _enableObjectOnBannerAdErrorEvent;
	public bool _showInterstitionalOnLoad;
	public int _adRefreshInterval = 20;
	
	bool _interstitionalReady;
	
	public void OnEnable() {
		MdotMAndroidManager.onReceiveBannerAdEvent += OnReceiveBannerAdEvent;
		MdotMAndroidManager.onReceiveBannerAdErrorEvent += OnReceiveBannerAdErrorEvent;
		
		MdotMAndroidManager.onReceiveInterstitialAdEvent += OnReceiveInterstitionalAdEvent;
		MdotMAndroidManager.onReceiveInterstitialAdErrorEvent += OnReceiveInterstitionalAdErrorEvent;

		MdotMAndroid.init(_appKeyId, _adRefreshInterval, _testMode, _enableCaching);
		
		MdotMBanner bannerSize = MdotMBanner.BANNER_SIZE_STANDARD;
		// Uses the window width in pixels. A width of 400 gets the 320 banner, and anything under
		// 320 gets the standard size.
		if( Screen.width >= 728 )
		{
			bannerSize = MdotMBanner.BANNER_SIZE_728;
		}
		else if( Screen.width >= 468 )
		{
			bannerSize = MdotMBanner.BANNER_SIZE_468;
		}
		else if( Screen.width >= 320 )
		{
			bannerSize = MdotMBanner.BANNER_SIZE_320;
		}
		else
		{
			bannerSize = MdotMBanner.BANNER_SIZE_STANDARD;
		}
		
		MdotMAndroid.createBanner(bannerSize, _bannerLocation);

		if (_showInterstitionalOnLoad)
			MdotMAndroid.requestInterstitialAd();
	}


	public void OnDisable() {
		MdotMAndroidManager.onReceiveBannerAdEvent -= OnReceiveBannerAdEvent;
		MdotMAndroidManager.onReceiveBannerAdErrorEvent -= OnReceiveBannerAdErrorEvent;
		
		MdotMAndroidManager.onReceiveInterstitialAdEvent -= OnReceiveInterstitionalAdEvent;
		MdotMAndroidManager.onReceiveInterstitialAdErrorEvent -= OnReceiveInterstitionalAdErrorEvent;
	}
	
	public void OnReceiveBannerAdEvent() {
		Debug.Log("OnReceiveBannerAdEvent");
	}
	
	public void OnReceiveBannerAdErrorEvent() {
		Debug.Log("OnReceiveBannerAdErrorEvent");
		
		// The fallback object is optional; with none set, the error is only logged.
		if (_enableObjectOnBannerAdErrorEvent != null) {
			_enableObjectOnBannerAdErrorEvent.SetActiveRecursively(true);
		}
	}
	
	public void OnReceiveInterstitionalAdEvent() {
		Debug.Log("ShowInterstitionalAd: interstitionalReady: "+_interstitionalReady.ToString());
		MdotMAndroid.showInterstitialAd();
	}
	
	/// <summary>
	/// This only requests the ad. OnReceiveInterstitionalAdEvent displays it when it arrives, and a
	/// failed request ends in OnReceiveInterstitionalAdErrorEvent instead.
	/// </summary>
	public void ShowInterstitionalAd() {
		MdotMAndroid.requestInterstitialAd();
	}
	
	public void OnReceiveInterstitionalAdErrorEvent() {
		Debug.Log("OnReceiveInterstitionalAdErrorEvent");
		
		if (_enableObjectOnInterstitionalAdError != null) {
			_enableObjectOnInterstitionalAdError.SetActiveRecursively(true);
		}
	}
	
}
