// Stand-in for Unity's engine: the player loop that Unity runs and that here the host and the tests
// call. It keeps the scene's objects, sends Awake / OnEnable / Start / FixedUpdate / Update /
// LateUpdate, runs invokes and coroutines, destroys at the end of the frame, loads scenes with the
// builders the host registered, and holds the asset table that Resources serves.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation { public string method; public float due; public float repeat; }

		static readonly List<GameObject> live = new List<GameObject>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
		internal static string pendingLevel;
		internal static AsyncOperation pendingAsync;
		internal static string loadedLevel = "";
		static float fixedTime;

		/// <summary>Registers what builds a scene, as Unity's scene file would.</summary>
		public static void RegisterScene(string name, Action builder) { scenes[name] = builder; }

		/// <summary>Adds an asset (a prefab tree, a texture, a clip...) under a Resources path.</summary>
		public static void AddAsset(string path, Object asset)
		{
			GameObject go = asset as GameObject;
			if (go != null) MakeAsset(go);
			assets[path] = asset;
		}

		/// <summary>A new object that is an asset, not in the scene: what is added to it is not woken.</summary>
		public static GameObject NewPrefab(string name)
		{
			GameObject go = new GameObject(name, (Transform)null);
			go.isAsset = true;
			return go;
		}

		static void MakeAsset(GameObject go)
		{
			live.Remove(go);
			go.alive = false;
			go.isAsset = true;
			foreach (Transform child in go.transform.children) MakeAsset(child.gameObject);
		}

		/// <summary>Empties the scene, time, input, assets, scenes and saves: a fresh start.</summary>
		public static void Reset()
		{
			live.Clear();
			doomed.Clear();
			scenes.Clear();
			assets.Clear();
			pendingLevel = null;
			pendingAsync = null;
			loadedLevel = "";
			fixedTime = 0f;
			Physics.touching.Clear();
			Time.Reset();
			Application.isQuitting = false;
			Input.EndFrame();
			PlayerPrefs.DeleteAll();
			RenderSettings.Reset();
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Application.platform = RuntimePlatform.LinuxPlayer;
		}

		public static void LoadScene(string name)
		{
			foreach (GameObject go in live.Where(g => g.transform.parent == null && !g.keepOnLoad).ToList())
				DestroyNow(go);
			loadedLevel = name;
			Action builder;
			// An unknown name still empties the scene and leaves only a log line; Unity logs an
			// error and keeps the current scene loaded.
			if (scenes.TryGetValue(name, out builder)) builder();
			else Debug.Log("Scene " + name + " has no builder: it is empty.");
		}

		/// <summary>Runs one frame of 0.02 s of real time (scaled by Time.timeScale).</summary>
		public static void Frame()
		{
			// Each frame is a fixed 0.02 s before scaling, where Unity's frame time follows how
			// long each real frame takes.
			Time.Advance(0.02f);
			foreach (MonoBehaviour b in Behaviours()) if (!b.started && Running(b)) { b.started = true; Send(b, "Start", null, true); }
			while (fixedTime + Time.fixedDeltaTime <= Time.time)
			{
				fixedTime += Time.fixedDeltaTime;
				foreach (MonoBehaviour b in Behaviours()) if (Running(b)) Send(b, "FixedUpdate", null, false);
				Physics.Step();
			}
			foreach (MonoBehaviour b in Behaviours()) if (Running(b) && b.started) Send(b, "Update", null, false);
			foreach (MonoBehaviour b in Behaviours())
			{
				foreach (Invocation i in b.invokes.Where(i => i.due <= Time.time).ToList())
				{
					if (b.destroyed) break;
					if (i.repeat > 0f) i.due += i.repeat; else b.invokes.Remove(i);
					if (!Call(b, i.method, null)) Debug.LogError(b.GetType().Name + " has no method " + i.method + " to invoke.");
				}
				foreach (Coroutine c in b.coroutines.ToList()) if (!c.done && b.gameObject.activeInHierarchy && c.Ready()) c.Step();
			}
			foreach (MonoBehaviour b in Behaviours()) if (Running(b) && b.started) Send(b, "LateUpdate", null, false);
			foreach (KeyValuePair<Object, float> d in doomed.Where(d => d.Value <= Time.time).ToList())
			{
				doomed.Remove(d);
				DestroyNow(d.Key);
			}
			if (pendingAsync != null) pendingAsync.Advance();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadScene(level);
			}
			Input.EndFrame();
		}

		public static void Frames(int count) { for (int i = 0; i < count; i++) Frame(); }
		public static void RunFor(float seconds) { for (float t = 0; t < seconds; t += 0.02f) Frame(); }

		static bool Running(Behaviour b) { return !b.destroyed && b.enabledField && b.awoken && b.gameObject.activeInHierarchy; }
		static List<MonoBehaviour> Behaviours()
		{
			return live.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}
		internal static IEnumerable<GameObject> LiveObjects() { return live.Where(g => !g.destroyed).ToList(); }

		internal static void Bring(GameObject root)
		{
			if (root.transform.parent != null && root.transform.parent.gameObject.isAsset) { MakeAsset(root); return; }
			Register(root);
			if (root.activeInHierarchy) ActiveChanged(root, true);
		}
		static void Register(GameObject go)
		{
			if (!go.alive) { go.alive = true; live.Add(go); }
			foreach (Transform child in go.transform.children) Register(child.gameObject);
		}

		internal static void Reparented(GameObject go, bool wasActive)
		{
			Transform p = go.transform.parent;
			if (p != null && p.gameObject.isAsset && !go.isAsset) { MakeAsset(go); return; }
			if (go.alive && wasActive != go.activeInHierarchy) ActiveChanged(go, go.activeInHierarchy);
		}

		internal static void ActiveChanged(GameObject go, bool active)
		{
			foreach (Component c in go.components.ToList())
			{
				Behaviour b = c as Behaviour;
				if (b == null || b.destroyed) continue;
				if (active) Wake(b);
				else
				{
					if (b.enabledField && b.awoken) Send(b, "OnDisable", null, false);
					foreach (Coroutine co in (b as MonoBehaviour)?.coroutines.ToList() ?? new List<Coroutine>()) co.Stop();
				}
			}
			foreach (Transform child in go.transform.children.ToList())
				if (child.gameObject.activeSelf) ActiveChanged(child.gameObject, active);
		}

		internal static void Wake(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b == null) return;
			if (!b.awoken) { b.awoken = true; Send(b, "Awake", null, false); }
			if (b.enabledField && !b.destroyed) Send(b, "OnEnable", null, false);
		}

		internal static void ScheduleDestroy(Object obj, float at) { doomed.Add(new KeyValuePair<Object, float>(obj, at)); }

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToList()) DestroyNow(c);
				go.destroyed = true;
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				live.Remove(go);
				return;
			}
			Component comp = obj as Component;
			if (comp != null)
			{
				Behaviour b = comp as Behaviour;
				if (b != null && b.awoken)
				{
					if (b.enabledField && comp.gameObject.activeInHierarchy) Send(b, "OnDisable", null, false);
					Send(b, "OnDestroy", null, false);
				}
				comp.destroyed = true;
				comp.gameObject.components.Remove(comp);
				(comp as MonoBehaviour)?.invokes.Clear();
				return;
			}
			obj.destroyed = true;
		}

		// Messages: the method is found by name on the script's class or its bases, private too.
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
		static MethodInfo Find(Type type, string name)
		{
			Tuple<Type, string> key = Tuple.Create(type, name);
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
			methods[key] = m;
			return m;
		}

		static void Send(Component c, string name, object arg, bool coroutine)
		{
			MethodInfo m = Find(c.GetType(), name);
			if (m == null) return;
			object result = Invoke(c, m, arg);
			if (coroutine && result is System.Collections.IEnumerator) ((MonoBehaviour)c).StartCoroutine((System.Collections.IEnumerator)result);
		}

		internal static bool Call(Component c, string name, object arg)
		{
			MethodInfo m = Find(c.GetType(), name);
			if (m == null) return false;
			object result = Invoke(c, m, arg);
			if (result is System.Collections.IEnumerator && c is MonoBehaviour) ((MonoBehaviour)c).StartCoroutine((System.Collections.IEnumerator)result);
			return true;
		}

		internal static object CallReturning(Component c, string name, object arg)
		{
			MethodInfo m = Find(c.GetType(), name);
			return m == null ? null : Invoke(c, m, arg);
		}

		static object Invoke(Component c, MethodInfo m, object arg)
		{
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length == 1 && arg == null && ps[0].ParameterType.IsValueType) arg = Activator.CreateInstance(ps[0].ParameterType);
			try { return m.Invoke(c, ps.Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
		}
	}
}
