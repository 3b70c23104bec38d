/*
 * Provides one scene-surviving instance that starts the GoogleMobileAd plugin, attaches
 * interstitial and in-app request handlers, and loads the first interstitial. ShowInterstitial
 * displays the loaded ad and requests the next one, and closing an ad requests another as well.
 * IsInited turns true only after Init has run.
 */
using UnityEngine;
using System;
/// <summary>
/// 统一的广告接口
/// </summary>
public class ZYADManager : MonoBehaviour
{

    private bool _IsInited = false;

    private static ZYADManager _instance;
    public static ZYADManager instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject g = new GameObject();
                g.AddComponent<ZYADManager>();
                DontDestroyOnLoad(g);
                _instance = g.GetComponent<ZYADManager>();
            }
            return _instance;

        }
    }

    public void Init()
    {
        GoogleMobileAd.Init();
        GoogleMobileAd.AddTestDevice("YOUR_TEST_DEVICE_ID");
        GoogleMobileAd.OnInterstitialLoaded += OnInterstisialsLoaded;
        GoogleMobileAd.OnInterstitialOpened += OnInterstisialsOpen;
        GoogleMobileAd.OnInterstitialClosed += OnInterstisialsClosed;
        GoogleMobileAd.OnAdInAppRequest += OnInAppRequest;
        GoogleMobileAd.LoadInterstitialAd();
        _IsInited = true;
    }

    /// <summary>
    /// Records success for every in-app request, whatever the product ID.
    /// </summary>
    private void OnInAppRequest(String productId)
    {
        Debug.Log("In App Request for product Id: " + productId + " received");

        // You may record the transaction as success or failure
        GoogleMobileAd.RecordInAppResolution(GADInAppResolution.RESOLUTION_SUCCESS);
    }

    /// <summary>
    /// Calls ShowInterstitial after one second. Invoke finds the method by its name string, so
    /// renaming ShowInterstitial breaks this call.
    /// </summary>
    public void ShowInterstitialAtNow()
    {
        this.Invoke("ShowInterstitial", 1);
    }
    /// <summary>
    /// Shows whatever interstitial is loaded and immediately requests the next one, so another is
    /// loading for the following call. When offline it does neither.
    /// </summary>
    public void ShowInterstitial()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("Not Reachable");
            return;
        }
         GoogleMobileAd.ShowInterstitialAd();
         GoogleMobileAd.LoadInterstitialAd();
           
       
    }
        
    private void OnInterstisialsLoaded()
    {
    }
    /// <summary>
    /// Reloading on close keeps an interstitial on the way after every dismissal.
    /// </summary>
    private void OnInterstisialsClosed() 
    {
        GoogleMobileAd.LoadInterstitialAd();
    }
    private void OnInterstisialsOpen()
    {
    }
    public bool IsInited
    {
        get
        {
            return _IsInited;
        }
    }
}
