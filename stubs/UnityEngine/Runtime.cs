// Stand-in for Unity's engine: Time, Application, Screen, Debug and AsyncOperation, kept as plain
// state that the Engine frame loop and the host advance.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		static float scale = 1f;
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static float fixedDeltaTime { get; } = 0.02f;
		public static float timeScale { get { return scale; } set { scale = Math.Max(0f, value); } }

		internal static void Advance(float dt)
		{
			unscaledDeltaTime = dt;
			deltaTime = dt * scale;
			time += deltaTime;
			realtimeSinceStartup += dt;
		}
		internal static void Reset()
		{
			time = deltaTime = unscaledDeltaTime = realtimeSinceStartup = 0f;
			scale = 1f;
		}
	}

	public enum RuntimePlatform { IPhonePlayer, Android, LinuxPlayer }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		static string dataPath;
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static bool isQuitting { get; internal set; }
		public static string loadedLevelName { get { return Engine.loadedLevel; } }

		/// <summary>Where PlayerPrefs keep their file; the host and the tests may point it elsewhere.</summary>
		public static string persistentDataPath
		{
			get { return dataPath ?? Path.Combine(AppContext.BaseDirectory, "persistent"); }
			set { dataPath = value; PlayerPrefs.Reload(); }
		}

		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			Engine.pendingAsync = new AsyncOperation(name);
			return Engine.pendingAsync;
		}
		/// <summary>Sends OnApplicationQuit to the scripts on active objects, as Unity does before it quits.</summary>
		public static void Quit()
		{
			isQuitting = true;
			Debug.Log("Application.Quit");
			foreach (GameObject go in Engine.LiveObjects())
				if (go.activeInHierarchy) foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>()) Engine.Call(b, "OnApplicationQuit", null);
		}
	}

	// A scene loaded over a few frames: progress rises by a quarter a frame, then the scene loads.
	public class AsyncOperation : YieldInstruction
	{
		readonly string level;
		public float progress { get; private set; }
		public bool isDone { get; private set; }
		internal AsyncOperation(string level) { this.level = level; }
		internal void Advance()
		{
			progress = Math.Min(1f, progress + 0.25f);
			if (progress < 1f) return;
			Engine.pendingAsync = null;
			Engine.LoadScene(level);
			isDone = true;
		}
	}

	public static class Screen
	{
		public static int width { get; } = 1280;
		public static int height { get; } = 720;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogException(Exception exception) { Console.WriteLine("Exception: " + exception); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}
}
