using UnityEngine;

public class UmengManager : MonoBehaviour {
    /// <summary>
    /// Whether the app is paused now; Start opened the session, so it starts false.
    /// </summary>
    private bool isPause = false;
	// Use this for initialization
	void Start () {
        // Survives scene loads, so one analytics session spans the whole game.
        DontDestroyOnLoad(transform.gameObject);
        Umeng.Analytics.onResume(Umeng.Analytics.AppKey, Umeng.Analytics.ChannelId);
	}
	void OnApplicationPause(bool pauseStatus){
        // Only a change is reported: the start-up call (not paused) leaves Start's session open.
        if (pauseStatus == isPause)
        {
            return;
        }
        if (pauseStatus)
        {
            Umeng.Analytics.onPause();
        }
        else {
            Umeng.Analytics.onResume(Umeng.Analytics.AppKey, Umeng.Analytics.ChannelId);
        }
        isPause = pauseStatus;
    }
    void OnApplicationQuit()
    {
        Umeng.Analytics.onKillProcess();
    }
}
