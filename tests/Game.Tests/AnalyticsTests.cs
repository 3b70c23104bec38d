using UnityEngine;
using Xunit;

public class AnalyticsTests : GameTest
{
	[Fact]
	public void TheSessionStartsWithThePlatformsKeyPausesResumesAndEndsOnQuit()
	{
		GameObject services = new GameObject("ADShow");
		services.AddComponent<ADShow>();
		services.AddComponent<UmengManager>();
		Application.platform = RuntimePlatform.Android;
		try
		{
			string start = Log(() => Engine.Frame());
			Assert.Contains("StartWithAppKeyAndChannelId(YOUR_UMENG_ANDROID_APP_KEY, Google Play)", start);
			Assert.Contains("onResume(YOUR_UMENG_ANDROID_APP_KEY, Google Play)", start);

			// The session object outlives the scene; pause and resume alternate, quit ends it.
			Engine.LoadScene("ZombiePlay");
			GameObject session = GameObject.Find("ADShow");
			Assert.NotNull(session);
			Assert.Contains("onPause()", Log(() => session.SendMessage("OnApplicationPause")));
			Assert.Contains("onResume(", Log(() => session.SendMessage("OnApplicationPause")));
			Assert.Contains("onKillProcess()", Log(() => session.SendMessage("OnApplicationQuit")));

			// Any other platform reports to the App Store key.
			Application.platform = RuntimePlatform.IPhonePlayer;
			Assert.Contains("(YOUR_UMENG_IOS_APP_KEY, App Store)", Log(() => UMengManger.inter.Init()));
		}
		finally
		{
			Application.platform = RuntimePlatform.LinuxPlayer;
		}
	}
}
