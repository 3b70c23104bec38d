using UnityEngine;
using Xunit;

public class AnalyticsTests : GameTest
{
	[Fact]
	public void TheSessionStartsWithThePlatformsKeyPausesResumesAndEndsOnQuit()
	{
		Application.platform = RuntimePlatform.Android;
		try
		{
			string start = Log(() => { Program.Start(); Engine.Frame(); });
			Assert.Contains("StartWithAppKeyAndChannelId(YOUR_UMENG_ANDROID_APP_KEY, Google Play)", start);
			Assert.Contains("onResume(YOUR_UMENG_ANDROID_APP_KEY, Google Play)", start);

			// The session outlives the scenes: back at the menu no second one starts.
			Engine.LoadScene("ZombiePlay");
			Assert.DoesNotContain("onResume", Log(() => { Engine.LoadScene("MenuSence"); Engine.Frame(); }));
			GameObject session = GameObject.Find("Umeng");
			// The running app's start-up call changes nothing; then a pause and a resume.
			Assert.DoesNotContain("Umeng.Analytics", Log(() => session.SendMessage("OnApplicationPause", false)));
			Assert.Contains("onPause()", Log(() => session.SendMessage("OnApplicationPause", true)));
			Assert.Contains("onResume(", Log(() => session.SendMessage("OnApplicationPause", false)));
			// Yes in the quit dialog quits, and the quit ends the session.
			Input.PressKey(KeyCode.Escape);
			Engine.Frame();
			Assert.Contains("onKillProcess()", Log(() => UIQuit.Instance.ui.Yes()));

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
