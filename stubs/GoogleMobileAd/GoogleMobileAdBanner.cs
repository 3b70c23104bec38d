// Stand-in for the Android Native plug-in's GoogleMobileAdBanner (an AdMob banner): no network, so
// the banner loads at once and is on screen, 50 px high, until hidden. The members are those the
// game's code names.
using UnityEngine;

public class GoogleMobileAdBanner
{
	public int height { get; }
	public bool IsOnScreen { get; private set; }

	internal GoogleMobileAdBanner(TextAnchor anchor, GADBannerSize size)
	{
		Debug.Log("GoogleMobileAdBanner(" + anchor + ", " + size + ") shown");
		height = 50;
		IsOnScreen = true;
	}

	public void Show() { Debug.Log("GoogleMobileAdBanner.Show()"); IsOnScreen = true; }
	public void Hide() { Debug.Log("GoogleMobileAdBanner.Hide()"); IsOnScreen = false; }
}
