// The tests' shared start: every test begins on an empty engine, fresh saves in a folder of its
// own, and the game's static state as the process first had it, so tests don't see each other.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using LitJson;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	static Dictionary<FieldInfo, object> pristine;

	protected GameTest()
	{
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Engine.Reset();
		RestoreStatics();
	}

	public void Dispose()
	{
		if (DatabaseManager.Instance.GetSqlite() != null) DatabaseManager.Instance.Destroy();
		Engine.Reset();
		Directory.Delete(Application.persistentDataPath, true);
	}

	// Static fields of the game and of the plug-in stand-ins back to the values they had before
	// any test ran; collections emptied. The engine's own state is Engine.Reset's.
	protected static void RestoreStatics()
	{
		bool first = pristine == null;
		if (first) pristine = new Dictionary<FieldInfo, object>();
		foreach (Type t in typeof(MainLogic).Assembly.GetTypes().Concat(typeof(AIPath).Assembly.GetTypes()))
		{
			if (t.IsGenericTypeDefinition || t.Namespace == "UnityEngine") continue;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (f.IsLiteral || f.IsInitOnly) continue;
				if (first) pristine[f] = f.GetValue(null);
				object start = pristine[f];
				if (start is IList) ((IList)start).Clear();
				else if (start is IDictionary) ((IDictionary)start).Clear();
				f.SetValue(null, start);
			}
		}
	}

	/// <summary>MenuSence as the start builds it: DBManager, cameras, UI root, audio objects.</summary>
	protected static void MenuScene()
	{
		Program.BuildMenuSence();
	}

	/// <summary>Only the scene's DBManager, for tests that need the game data and no menu.</summary>
	protected static void Database()
	{
		Program.BuildDatabase();
	}

	/// <summary>A prefab under a Resources path: an asset tree, as Unity's prefab file holds it.</summary>
	protected internal static GameObject Prefab(string path) { return Program.Prefab(path); }
	protected static GameObject Child(GameObject parent, string name) { return Program.Child(parent, name); }
	protected static T Child<T>(GameObject parent, string name) where T : Component { return Program.Child<T>(parent, name); }

	/// <summary>Every widget and object a script's public fields name gets a child of that name
	/// holding it, as the prefab's inspector wiring would; fields already set and the game's own
	/// script types are left to the caller. Scene objects take children made by sceneChild.</summary>
	protected internal static void Wire(Component c, Func<GameObject, string, GameObject> sceneChild = null)
	{
		Func<GameObject, string, GameObject> child = sceneChild ?? Child;
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.GetValue(c) as UnityEngine.Object != null) continue;
			if (f.FieldType == typeof(GameObject)) f.SetValue(c, child(c.gameObject, f.Name));
			else if (f.FieldType == typeof(Transform)) f.SetValue(c, child(c.gameObject, f.Name).transform);
			else if (typeof(Component).IsAssignableFrom(f.FieldType) && f.FieldType.Assembly != typeof(MainLogic).Assembly)
				f.SetValue(c, child(c.gameObject, f.Name).AddComponent(f.FieldType));
		}
	}

	/// <summary>The scene's DBManager and an empty UI root ("UI Root/Camera/UI") for windows to open in.</summary>
	protected static void UIRootScene()
	{
		Database();
		GameObject ui = new GameObject("UI");
		GameObject camera = new GameObject("Camera");
		camera.transform.parent = new GameObject("UI Root").transform;
		ui.transform.parent = camera.transform;
	}

	protected static GameObject UI(string name)
	{
		return GameObject.Find("UI Root/Camera/UI/" + name);
	}

	/// <summary>The shop menu with its four tab backgrounds.</summary>
	protected static void MenuPrefab()
	{
		GameObject menu = Prefab("Prefab/UI/Menu");
		MenuManager manager = menu.AddComponent<MenuManager>();
		manager.m_GunSelectBackGround = Child(menu, "GunSelect");
		manager.m_MeleeSelectBackGround = Child(menu, "MeleeSelect");
		manager.m_ThrowSelectBackGround = Child(menu, "ThrowSelect");
		manager.m_SuppliseSelectBackGround = Child(menu, "SuppliseSelect");
	}

	/// <summary>The player bar: gold, diamonds and level.</summary>
	protected static GameObject PlayerBarPrefab()
	{
		GameObject bar = Prefab("Prefab/UI/UIPlayerWindow");
		UIPlayerWindow player = bar.AddComponent<UIPlayerWindow>();
		player.mGoldLabel = Child<UILabel>(bar, "Gold");
		player.mDiamondsLabel = Child<UILabel>(bar, "Diamonds");
		player.mLevelLabel = Child<UILabel>(bar, "Level");
		return bar;
	}

	/// <summary>The message box: its label carries the move, fade and scale tweens.</summary>
	protected internal static void MessageBoxPrefab()
	{
		GameObject box = Prefab("Prefab/UI/UIMessageBox");
		UIMessageBoxWindow window = box.AddComponent<UIMessageBoxWindow>();
		window.m_label = Child<UILabel>(box, "Label");
		window.mTwPos = window.m_label.gameObject.AddComponent<TweenPosition>();
		window.mAlpha = window.m_label.gameObject.AddComponent<TweenAlpha>();
		window.m_TwScale = window.m_label.gameObject.AddComponent<TweenScale>();
	}

	protected static void LoadingWindowPrefab()
	{
		GameObject loading = Prefab("Prefab/UI/UILoadingWindow");
		UILoadingWindow window = loading.AddComponent<UILoadingWindow>();
		window.slider = Child<UISlider>(loading, "Slider");
		window.m_label = Child<UILabel>(loading, "Label");
	}

	protected static void PauseWindowPrefab()
	{
		GameObject pause = Prefab("Prefab/UI/UIPauseWindow");
		UIPauseWindow window = pause.AddComponent<UIPauseWindow>();
		window.m_TweenScale = Child<TweenScale>(pause, "Scale");
		window.m_TweenScale.from = Vector3.zero;
		window.m_TweenScale.duration = 0.1f;
		window.m_pauseIcon = Child(pause, "PauseIcon");
		window.m_soundTrue = Child(pause, "SoundOn");
		window.m_soundFalse = Child(pause, "SoundOff");
		window.m_musicTrue = Child(pause, "MusicOn");
		window.m_musicFalse = Child(pause, "MusicOff");
		window.m_PressFireToggle = Child<UIToggle>(pause, "PressFire");
		window.m_AutoFireToggle = Child<UIToggle>(pause, "AutoFire");
		window.m_GameSenceShow = Child(pause, "GameButtons");
	}

	/// <summary>A shop list row: the children the window finds by name, clicks sent on to the window.</summary>
	protected static void ShopRow(string path)
	{
		GameObject row = Prefab(path);
		row.AddComponent<UIButtonMessage>().functionName = "ChangeGun";
		Child<UITexture>(row, "Texture");
		Child<UILabel>(row, "Price");
		Child<UILabel>(row, "Name");
		Child(row, "Lock");
		Child<UILabel>(row, "Level");
		Child(row, "NewUnLock");
		Child<UISprite>(row, "Icon");
		Child(row, "Equiped");
		Child<UILabel>(row, "WeaponLevel");
	}

	/// <summary>The texts of the message boxes on screen, oldest first.</summary>
	protected static List<string> Messages()
	{
		return GameObject.Find("UI Root/Camera/UI").GetComponentsInChildren<UIMessageBoxWindow>().Select(b => b.m_label.text).ToList();
	}

	/// <summary>A player save as UIPlayerData writes it under "jia".</summary>
	protected static void SavePlayer(int level, int gold, int diamonds)
	{
		PlayerPrefs.SetString("jia", JsonMapper.ToJson(new DB_Player { Level = level, Gold = gold, Diamonds = diamonds }));
	}

	protected static DB_Player SavedPlayer()
	{
		return JsonMapper.ToObject<DB_Player>(PlayerPrefs.GetString("jia"));
	}

	/// <summary>A bag save as UIBagData writes it under "xu".</summary>
	protected static void SaveBag(params DB_Bag[] entries)
	{
		PlayerPrefs.SetString("xu", JsonMapper.ToJson(new List<DB_Bag>(entries)));
	}

	/// <summary>The saved bag entry of this kind and id, or null.</summary>
	protected static DB_Bag SavedBag(int type, int id)
	{
		return JsonMapper.ToObject<List<DB_Bag>>(PlayerPrefs.GetString("xu")).FirstOrDefault(b => b.Type == type && b.GoodsId == id);
	}

	/// <summary>What the plug-ins and the game write to the console while the run goes.</summary>
	protected static string Log(Action run)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { run(); }
		finally { Console.SetOut(console); }
		return log.ToString();
	}
}
