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

	/// <summary>
	/// ZombiePlay as its scene holds it, but for the wave spawner: the camera at eye height looking
	/// down +z, "Touch" (CameraMove), "Player" (a trigger box and body, where blasts reach it),
	/// "Npc", "ThrowStartPosition/Cube", "MiaoDian/Gun", the UI root with the player bar and the
	/// HUD (UIPlayWindow) with the aim (MiaoZhun), and the weapon, effect and text prefabs they load.
	/// </summary>
	protected internal static UIPlayWindow PlayLevel()
	{
		if (GameObject.Find("DBManager") == null) Database();
		WeaponPrefabs();
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.transform.position = new Vector3(0, 1.5f, 0);
		GameObject touch = new GameObject("Touch");
		touch.SetActive(false);
		CameraMove look = touch.AddComponent<CameraMove>();
		look.m_Target = cam.transform;
		look.m_Icon = SceneChild(touch, "Icon").transform;
		touch.SetActive(true);
		GameObject player = new GameObject("Player");
		player.AddComponent<Rigidbody>();
		player.AddComponent<BoxCollider>().isTrigger = true;   // where blasts reach the player
		player.AddComponent<Player>();
		new GameObject("Npc");
		new GameObject("ThrowStartPosition").transform.position = new Vector3(0, 1.2f, 0.5f);
		Scene("ThrowStartPosition/Cube").transform.position = new Vector3(0, 1.2f, 0.5f);
		Scene("MiaoDian/Gun").AddComponent<AudioSource>();
		GameObject ui = Scene("UI Root/Camera/UI");
		ui.transform.root.position = new Vector3(0, -100, 0);   // apart from the street: its button boxes touch nothing there

		GameObject playObj = new GameObject("UIPlayWindow");
		playObj.SetActive(false);
		playObj.transform.SetParent(ui.transform, false);
		UIPlayWindow window = playObj.AddComponent<UIPlayWindow>();
		GameObject aimObj = new GameObject("MiaoZhun");
		aimObj.SetActive(false);
		aimObj.transform.SetParent(ui.transform, false);
		MiaoZhun aim = aimObj.AddComponent<MiaoZhun>();
		Wire(window, SceneChild);
		GameObject bar = new GameObject("UIPlayerWindow");
		bar.SetActive(false);
		bar.transform.SetParent(ui.transform, false);
		Wire(bar.AddComponent<UIPlayerWindow>(), SceneChild);
		bar.SetActive(true);
		window.mMiaoZhun = aim;
		aim.mPlayWindow = window;
		aim.MiaoLelf = SceneChild(aimObj, "Left");
		aim.MiaoRight = SceneChild(aimObj, "Right");
		aim.MiaoTop = SceneChild(aimObj, "Top");
		aim.MiaoButton = SceneChild(aimObj, "Bottom");
		foreach (GameObject side in new[] { aim.MiaoLelf, aim.MiaoRight, aim.MiaoTop, aim.MiaoButton }) side.AddComponent<UISprite>();
		aim.mMiaoZhunObj = SceneChild(aimObj, "Aim");
		aim.mGunParent = SceneChild(cam, "GunParent");
		aim.mThrowParent = SceneChild(cam, "ThrowParent");
		aim.mMeleeParent = SceneChild(cam, "MeleeParent");
		aim.m_TargetCamera = cam.transform;
		playObj.SetActive(true);
		aimObj.SetActive(true);
		return window;
	}

	/// <summary>The scene object at a path, made with the parts that are missing.</summary>
	protected static GameObject Scene(string path)
	{
		GameObject go = null;
		foreach (string name in path.Split('/'))
		{
			GameObject next = go == null ? GameObject.Find(name) : go.transform.Find(name)?.gameObject;
			if (next == null) { next = new GameObject(name); if (go != null) next.transform.SetParent(go.transform, false); }
			go = next;
		}
		return go;
	}

	protected static GameObject SceneChild(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform, false);
		return go;
	}

	/// <summary>Guns (two reload tweens of each kind, EffectPoint, BulletPoint), melee, throwables, effects, texts.</summary>
	static void WeaponPrefabs()
	{
		foreach (string gun in new[] { "pistol", "revolver", "gatling", "grenadelauncher", "rocketlauncher" })
		{
			GameObject g = Prefab("Prefab/Gun/" + gun);
			g.AddComponent<TweenPosition>(); g.AddComponent<TweenPosition>();
			g.AddComponent<TweenRotation>(); g.AddComponent<TweenRotation>();
			Child(g, "EffectPoint"); Child(g, "BulletPoint");
			if (gun.EndsWith("gatling")) Child<GatlingRotation>(g, "Barrels");
			if (gun == "rocketlauncher") Child(g, "rocket");
		}
		Prefab("Prefab/Effect/BulletEffects/BulletEffect").AddComponent<ParticleSystem>();
		foreach (string p in new[] { "Prefab/PrefabItem/rocket", "Prefab/fx_gun/fx_shrapnel" })
			Prefab(p).AddComponent<RocketMove>().gameObject.AddComponent<SphereCollider>().isTrigger = true;
		foreach (string melee in new[] { "bat", "machete" })
		{
			GameObject m = Prefab("Prefab/Melee/" + melee);
			m.AddComponent<Animator>();
			m.AddComponent<MeleeWeaponAttack>();
		}
		foreach (string t in new[] { "brick", "knife", "grenade" })
		{
			GameObject t0 = Prefab("Prefab/Throw/" + t);
			t0.AddComponent<Rigidbody>().useGravity = false;
			t0.AddComponent<BoxCollider>().enabled = false;
			if (t == "knife") Child<KnifeRotation>(t0, "blade");
		}
		foreach (string b in new[] { "CFXM_GroundExplosion", "CFXM_Wave", "CFXM4+Text" })
		{
			SphereCollider blast = Prefab("Prefab/Effect/Boom/" + b).AddComponent<ThrowBoom>().gameObject.AddComponent<SphereCollider>();
			blast.isTrigger = true;
			blast.radius = 2;
		}
		Prefab("Prefab/Effect/NguiBlood").AddComponent<UISprite>();
		MessageBoxPrefab();
		foreach (string box in new[] { "Num", "Crtical", "Excellent", "Head Shot", "Killed" })
		{
			GameObject b = Prefab("Prefab/UI/UIShowBox_" + box);
			b.AddComponent<UIShowBox>();
			Child<UILabel>(b, "Label");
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
	protected static void MenuPrefab() { Wire(Prefab("Prefab/UI/Menu").AddComponent<MenuManager>()); }

	/// <summary>The player bar: gold, diamonds and level.</summary>
	protected static GameObject PlayerBarPrefab()
	{
		UIPlayerWindow bar = Prefab("Prefab/UI/UIPlayerWindow").AddComponent<UIPlayerWindow>();
		Wire(bar);
		return bar.gameObject;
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

	protected static void LoadingWindowPrefab() { Wire(Prefab("Prefab/UI/UILoadingWindow").AddComponent<UILoadingWindow>()); }

	/// <summary>The win window with its three stars off, as the prefab holds them.</summary>
	protected static void WinWindowPrefab()
	{
		UIWinWindow w = Prefab("Prefab/UI/UIWinWindow").AddComponent<UIWinWindow>();
		Wire(w);
		foreach (GameObject star in new[] { w.mStar1, w.mStar2, w.mStar3 }) star.SetActive(false);
	}

	protected static void PauseWindowPrefab()
	{
		UIPauseWindow window = Prefab("Prefab/UI/UIPauseWindow").AddComponent<UIPauseWindow>();
		Wire(window);
		window.m_TweenScale.from = Vector3.zero;
		window.m_TweenScale.duration = 0.1f;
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
