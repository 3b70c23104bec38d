/*
 * Keeps one scene-surviving instance, created on first access, that sets up a bottom-centred smart
 * banner and interstitial ads through the GoogleMobileAd plugin. Init does this only once the show
 * date has passed and the network is reachable. ShowInterstitial only requests a load; the loaded
 * callback then displays the ad at once. Static Show, Hide and ADHight all reach the banner
 * through inter, so calling any of them creates the instance if it does not exist yet.
 */
using UnityEngine;
using System;

public class ADManger : MonoBehaviour {
	
	static string androidBanner = "ca-app-pub-XXXXXXXXXXXXXXXX/ANDROID_BANNER_ID";
	static string androidInterstitial = "ca-app-pub-XXXXXXXXXXXXXXXX/ANDROID_INTERSTITIAL_ID";
	
	static string iosBanner = "ca-app-pub-XXXXXXXXXXXXXXXX/IOS_BANNER_ID";
	static string iosInterstitial = "ca-app-pub-XXXXXXXXXXXXXXXX/IOS_INTERSTITIAL_ID";

    /// <summary>
    /// Set to true when an interstitial finishes loading and back to false once it opens.
    /// </summary>
    private bool IsInterstisialsAdReady = false;

    private GoogleMobileAdBanner banner1;

    private static ADManger _inter;

    /// <summary>
    /// Returns 0 when there is no banner or it is off screen. Otherwise it scales the banner's
    /// pixel height to a reference screen 720 units tall, using integer division. For example, a
    /// 100 px banner on a 1440 px screen gives 50. On iPhone the result is doubled unless the
    /// screen is 768 px tall, so that case gives 100.
    /// </summary>
    public static int ADHight {
        get {
            if (inter.banner1 == null) {
                return 0;
            }
            if (inter.banner1.IsOnScreen == false) {
                return 0;
            }
            int height = inter.banner1.height * 720 / Screen.height;
            if (Application.platform == RuntimePlatform.IPhonePlayer && Screen.height != 768) {
                height = height * 2;
            }
            return height;
        }
    }
	
	/// <summary>
	/// Returns the Android banner unit ID on every platform; ADShow passes it to the Java
	/// cross-promotion setup.
	/// </summary>
	public static string getAdmobBannerId
	{
		get
		{
			return androidBanner;
		}
	}

    private static DateTime showDate = new DateTime(2014, 8, 18);
    

    /// <summary>
    /// On first access, builds a new GameObject, adds this component and marks it to survive scene
    /// loads.
    /// </summary>
    public static ADManger inter
    {
        get
        {
            if (_inter == null)
            {
                GameObject g = new GameObject();
                g.AddComponent<ADManger>();
                DontDestroyOnLoad(g);
                _inter = g.GetComponent<ADManger>();
            }
            return _inter;

        }
    }


    /// <summary>
    /// Banner unit IDs are set before the banner is created. The interstitial handlers are attached
    /// before the first load request, so the loaded event cannot fire before anything is listening.
    /// </summary>
    public void Init()
    {
        if (isShowDate == false)
        {
            return;
        }
		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			Debug.Log("Not Reachable");
			return;	
		}
        Debug.Log("InitAD");
        GoogleMobileAd.Init();

        GoogleMobileAd.SetBannersUnitID(androidBanner, iosBanner, string.Empty);
        banner1 = GoogleMobileAd.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER);
        GoogleMobileAd.SetInterstisialsUnitID(androidInterstitial, iosInterstitial, string.Empty);

        GoogleMobileAd.AddTestDevice("YOUR_TEST_DEVICE_ID");

        GoogleMobileAd.OnInterstitialLoaded += OnInterstisialsLoaded;
        GoogleMobileAd.OnInterstitialOpened += OnInterstisialsOpen;
        GoogleMobileAd.LoadInterstitialAd();

    }



    void OnLevelWasLoaded()
    {
    }

    /// <summary>
    /// Returns true after only requesting a load; the ad appears later, in OnInterstisialsLoaded.
    /// When offline it returns false without a request.
    /// </summary>
    public static bool ShowInterstitial()
    {
		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			Debug.Log("Not Reachable");
			return false;	
		}

        GoogleMobileAd.LoadInterstitialAd();
        return true;
    }

    public static void Hide()
    {
        if (inter.banner1 != null)
        {
            inter.banner1.Hide();
        }


    }

    public static void Show()
    {
        if (inter.banner1 != null)
        {
            inter.banner1.Show();
        }
    }


    /// <summary>
    /// Displays each interstitial as soon as it loads, which is how ShowInterstitial ends up
    /// showing an ad.
    /// </summary>
    private void OnInterstisialsLoaded()
    {
        IsInterstisialsAdReady = true;
        GoogleMobileAd.ShowInterstitialAd();
    }

    private void OnInterstisialsOpen()
    {
        IsInterstisialsAdReady = false;

        if(Application.internetReachability == NetworkReachability.NotReachable)
		return;
    }

    /// <summary>
    /// Compare gives zero or a negative value when showDate is at or before the current local time,
    /// so this is true from that moment on and logs each time.
    /// </summary>
    public static bool isShowDate
    {

        get
        {
            DateTime cur = System.DateTime.Now;
            int compRet = System.DateTime.Compare(showDate, cur);
            if (compRet <= 0)
            {
                Debug.Log("Is Show AD Date.");
                return true;
               
            }
            return false;
        }
    }
}
