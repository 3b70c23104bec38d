using UnityEngine;

public class UmengManager : MonoBehaviour {
    /// <summary>
    /// Starts true, so the first pause callback closes the session that Start opened.
    /// </summary>
    private bool isPause = true;
	// Use this for initialization
	void Start () {
        // Survives scene loads, so one analytics session spans the whole game.
        DontDestroyOnLoad(transform.gameObject);
        Umeng.Analytics.onResume(Umeng.Analytics.AppKey, Umeng.Analytics.ChannelId);
	}
	void OnApplicationPause(){
        if (isPause)
        {
            Umeng.Analytics.onPause();
        }
        else {
            Umeng.Analytics.onResume(Umeng.Analytics.AppKey, Umeng.Analytics.ChannelId);
        }
        // Toggles on every call without reading the pause flag, so it depends on calls strictly
        // alternating.
        isPause = !isPause;
    }
    void OnApplicationQuit()
    {
        Umeng.Analytics.onKillProcess();
    }
}
