// Stand-in for the Android Native plug-in's GoogleMobileAd (AdMob): no network, each call is
// logged and the plug-in's events come at once, in the order the service sends them.
using System;
using UnityEngine;

public static class GoogleMobileAd
{
	public static event Action OnInterstitialLoaded;
	public static event Action OnInterstitialOpened;
	public static event Action OnInterstitialClosed;
	// An ad's in-app purchase request. Only a purchase from an ad would raise it; there are no ads
	// here, so nothing does. The game listens to it (ZYADManager).
	public static Action<string> OnAdInAppRequest;

	static bool inited;
	static bool interstitialLoaded;

	public static void Init()
	{
		Debug.Log("GoogleMobileAd.Init()");
		inited = true;
	}

	public static void SetBannersUnitID(string android, string ios, string wp8) { Debug.Log("GoogleMobileAd.SetBannersUnitID(" + android + ", " + ios + ", " + wp8 + ")"); }
	public static void SetInterstisialsUnitID(string android, string ios, string wp8) { Debug.Log("GoogleMobileAd.SetInterstisialsUnitID(" + android + ", " + ios + ", " + wp8 + ")"); }
	public static void AddTestDevice(string deviceId) { Debug.Log("GoogleMobileAd.AddTestDevice(" + deviceId + ")"); }

	public static void LoadInterstitialAd()
	{
		if (!Ready("LoadInterstitialAd")) return;
		interstitialLoaded = true;
		if (OnInterstitialLoaded != null) OnInterstitialLoaded();
	}

	// Shows the loaded interstitial, which the user then closes; with none loaded nothing shows.
	public static void ShowInterstitialAd()
	{
		if (!Ready("ShowInterstitialAd")) return;
		if (!interstitialLoaded) { Debug.Log("GoogleMobileAd: no interstitial loaded, nothing shown"); return; }
		interstitialLoaded = false;
		if (OnInterstitialOpened != null) OnInterstitialOpened();
		if (OnInterstitialClosed != null) OnInterstitialClosed();
	}

	public static GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
	{
		return Ready("CreateAdBanner") ? new GoogleMobileAdBanner(anchor, size) : null;
	}

	public static void RecordInAppResolution(GADInAppResolution resolution) { Debug.Log("GoogleMobileAd.RecordInAppResolution(" + resolution + ")"); }

	static bool Ready(string call)
	{
		Debug.Log("GoogleMobileAd." + call + "()");
		if (!inited) Debug.LogWarning("GoogleMobileAd." + call + " came before Init; nothing done");
		return inited;
	}
}
