using System;
using System.IO;
using UnityEngine;
using Xunit;

public class AdTests : GameTest
{
	// The scene object the menu starts ads and analytics from.
	static void ServicesScene()
	{
		new GameObject("ADShow").AddComponent<ADShow>();
	}

	// What the plug-in and the game log while frames run: the ad calls a run shows.
	static string Log(Action run)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { run(); }
		finally { Console.SetOut(console); }
		return log.ToString();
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
			// No banner was made: the layout keeps no room for one.
			Assert.Equal(0, ADManger.ADHight);
		}
		finally
		{
			GoogleMobileAd.OnInterstitialOpened -= opened;
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}
	}
}
