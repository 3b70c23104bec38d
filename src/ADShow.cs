/*
 * Sets up ads and analytics the first time any instance starts in the process, using the static
 * m_start flag. Every later Start, such as in a newly loaded scene, asks ZYADManager to show an
 * interstitial instead. AwakeAD configures an Android Java cross-promotion class with the ADManger
 * banner ID. CheckSameDay compares the date saved in PlayerPrefs with today's date.
 */
using UnityEngine;
using System;
public class ADShow : MonoBehaviour {	
	static bool m_start = false;
	public static bool m_firstopen = true;
    private static bool m_start1 = false;
    private int mYear = 0;
    private int mMonth = 0;
    private int mDay = 0;


#region Yao
    private float d_y = 0;
    private float new_y = 0;
    private float old_y = 0;
#endregion

    void Awake() {        	
	}

	void Start() {
		if(!m_start) {
			InitInterface();
			m_start = true;
		}
		else {
            ZYADManager.instance.ShowInterstitial();
		}
	}
	
	/// <summary>
	/// Runs at most once per process through m_firstopen. That flag is cleared as soon as the work
	/// is posted to the activity's UI thread, not after the work runs. Inside the posted work, the
	/// context and banner ID are set before init, and init runs before both requests.
	/// </summary>
	void AwakeAD() {
		if(!m_firstopen)
			return;		
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaClass jcLog = new AndroidJavaClass("com.veldalio.crosspromotion.LogEx");
        activity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            //设置当前LOG是否打印
            jcLog.CallStatic("setDebug", false);

            AndroidJavaClass jcAD = new AndroidJavaClass("com.veldalio.crosspromotion.ZYCrossPromotion");
            //设置当前Activity对象

            jcAD.CallStatic("setCurrentContext", activity);
            jcAD.CallStatic("setDefaultBannerAdId", ADManger.getAdmobBannerId);
            jcAD.CallStatic("init");

            //请求退出推广页面
            jcAD.CallStatic("requestExitCP");
             //请求新窗口弹出推广页面
            jcAD.CallStatic("requestNewPopWindow");

        }));

		m_firstopen = false;
	}
	
	void ShowAd() {
		Debug.Log("Same");
	}

    void SetTime()
    {
        PlayerPrefs.SetInt("AdYear", DateTime.Now.Year);
        PlayerPrefs.SetInt("AdMonth", DateTime.Now.Month);
        PlayerPrefs.SetInt("AdDay", DateTime.Now.Day);
    }

    void GetTime()
    {
        mYear = PlayerPrefs.GetInt("AdYear", 0);

        mMonth = PlayerPrefs.GetInt("AdMonth", 0);

        mDay = PlayerPrefs.GetInt("AdDay", 0);

    }

    /// <summary>
    /// GetTime must run before SetTime so the fields hold the previously saved date; in the other
    /// order this would always return true. With nothing saved, the fields stay 0 and the first
    /// call returns false. Every call overwrites the saved date with today's.
    /// </summary>
    bool CheckSameDay()
    {
        GetTime();
        SetTime();
        if (mYear == DateTime.Now.Year)
        {
            if (mMonth == DateTime.Now.Month)
            {
                if (mDay == DateTime.Now.Day)
                {
                    return true;
                }
            }
        }
        return false;
    }

    #region Yao
    void Yao()
    {      
 }
    #endregion

    void InitInterface() {        
        ZYADManager.instance.Init();

        //友盟统计
        UMengManger.inter.Init();
	}
}
