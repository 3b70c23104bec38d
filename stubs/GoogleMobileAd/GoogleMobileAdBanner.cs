// Stand-in for the Android Native plug-in's GoogleMobileAdBanner (an AdMob banner): keeps its
// pixel height and whether it is on screen; Show and Hide are logged.
using UnityEngine;

public class GoogleMobileAdBanner
{
	public int height { get; private set; }
	public bool IsOnScreen { get; private set; }

	public GoogleMobileAdBanner(int height) { this.height = height; }

	public void Show() { Debug.Log("GoogleMobileAdBanner.Show()"); IsOnScreen = true; }
	public void Hide() { Debug.Log("GoogleMobileAdBanner.Hide()"); IsOnScreen = false; }
}
