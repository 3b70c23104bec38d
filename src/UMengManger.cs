/*
 * Keeps one scene-surviving instance, created on first access, whose Init starts Umeng analytics
 * with a per-platform app key and channel, turns on SDK logging and records the start of a level
 * named Start.
 */
using UnityEngine;
using Umeng;



public class UMengManger : MonoBehaviour
{
    private static UMengManger _inter;
    public static UMengManger inter
    {
        get
        {
            if (_inter == null)
            {
                GameObject g = new GameObject();
                g.AddComponent<UMengManger>();
                DontDestroyOnLoad(g);
                _inter = g.GetComponent<UMengManger>();
            }
            return _inter;

        }
    }

    private string androidID = "YOUR_UMENG_ANDROID_APP_KEY";
    private string iosID = "YOUR_UMENG_IOS_APP_KEY";

    /// <summary>
    /// Defaults to the iOS key and channel and switches both only on Android. Any other platform,
    /// the editor included, therefore reports with the iOS values.
    /// </summary>
    public void Init()
    {

        string appKey = iosID;
        string channelId = "App Store";
        if (Application.platform == RuntimePlatform.Android)
        {
            appKey = androidID;
            channelId = "Google Play";
        }
        Analytics.StartWithAppKeyAndChannelId(appKey, channelId);//设置您在友盟后台生成应用时分配的AppKey
        Analytics.SetLogEnabled(true);//开启 SDK 日志的输出

        GA.StartLevel("Start");

    }

    void Update()
    {
    }

}
