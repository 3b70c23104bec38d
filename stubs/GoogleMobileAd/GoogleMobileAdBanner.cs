// Stand-in for the Android Native plug-in's GoogleMobileAdBanner (an AdMob banner). The game holds
// one but never makes it, so no banner exists: the members are those its code names.
using UnityEngine;

public class GoogleMobileAdBanner
{
	public int height { get; }
	public bool IsOnScreen { get; private set; }

	public void Show() { Debug.Log("GoogleMobileAdBanner.Show()"); IsOnScreen = true; }
	public void Hide() { Debug.Log("GoogleMobileAdBanner.Hide()"); IsOnScreen = false; }
}
