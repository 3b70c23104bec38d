using System;
using UnityEngine;
using Xunit;

public class AdTests : GameTest
{
	// The scene object the menu starts ads and analytics from.
	static void ServicesScene()
	{
		new GameObject("ADShow").AddComponent<ADShow>();
	}

	[Fact]
	public void TheFirstStartSetsAdsUpLaterStartsShowAnInterstitialButNotOffline()
	{
		int shown = 0;
		Action opened = () => shown++;
		GoogleMobileAd.OnInterstitialOpened += opened;
		Engine.RegisterScene("MenuSence", ServicesScene);
		try
		{
			string first = Log(() => { Engine.LoadScene("MenuSence"); Engine.Frame(); });
			Assert.Contains("GoogleMobileAd.Init()", first);
			Assert.Contains("Umeng.GA.StartLevel(Start)", first);
			Assert.Equal(0, shown);
			Assert.True(ZYADManager.instance.IsInited);

			// Coming back to the menu: the ad loaded at set-up is shown, and the next one asked for.
			string again = Log(() => { Engine.LoadScene("MenuSence"); Engine.Frame(); });
			Assert.Equal(1, shown);
			Assert.DoesNotContain("GoogleMobileAd.Init()", again);
			Assert.Contains("GoogleMobileAd.LoadInterstitialAd()", again);

			Application.internetReachability = NetworkReachability.NotReachable;
			string offline = Log(() =>
			{
				Engine.LoadScene("MenuSence");
				Engine.Frame();
				Assert.False(ADManger.ShowInterstitial());
			});
			Assert.Equal(1, shown);
			Assert.Contains("Not Reachable", offline);
			Assert.DoesNotContain("GoogleMobileAd.", offline);

			Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
			Assert.True(ADManger.ShowInterstitial());
		}
		finally
		{
			GoogleMobileAd.OnInterstitialOpened -= opened;
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}
	}

	[Fact]
	public void InitMakesTheBannerThatShowAndHideTurnAndItsHeightIsReserved()
	{
		ADManger.inter.Init();
		// The 50 px banner, on a screen as high as the 720 px reference one.
		Assert.Equal(50, ADManger.ADHight);
		ADManger.Hide();
		Assert.Equal(0, ADManger.ADHight);
		ADManger.Show();
		Assert.NotEqual(0, ADManger.ADHight);
	}
}
