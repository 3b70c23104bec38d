// Stand-in for the UMeng game analytics Unity SDK (Umeng.GA): no service here, each call is logged.
using UnityEngine;

namespace Umeng
{
	public class GA : Analytics
	{
		public static void StartLevel(string level) { Debug.Log("Umeng.GA.StartLevel(" + level + ")"); }
	}
}
