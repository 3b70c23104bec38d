// Stand-in for the UMeng analytics Unity SDK (Umeng.Analytics): no service here, each call is logged.
using UnityEngine;

namespace Umeng
{
	public class Analytics
	{
		public static string AppKey { get; private set; }
		public static string ChannelId { get; private set; }

		/// <summary>
		/// UMeng's SDK starts a session here; this stub only stores both values and logs.
		/// </summary>
		public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
		{
			AppKey = appKey;
			ChannelId = channelId;
			Debug.Log("Umeng.Analytics.StartWithAppKeyAndChannelId(" + appKey + ", " + channelId + ")");
		}
		public static void SetLogEnabled(bool value) { Debug.Log("Umeng.Analytics.SetLogEnabled(" + value + ")"); }
		public static void onResume(string appKey, string channelId) { Debug.Log("Umeng.Analytics.onResume(" + appKey + ", " + channelId + ")"); }
		public static void onPause() { Debug.Log("Umeng.Analytics.onPause()"); }
		public static void onKillProcess() { Debug.Log("Umeng.Analytics.onKillProcess()"); }
	}
}
