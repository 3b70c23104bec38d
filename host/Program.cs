// The start: does Unity's part for the game's first scene, MenuSence. It adds the prefabs of the
// windows it opens itself (the title and the quit dialog), registers the scene's builder with the
// engine stand-in, loads it, starts the analytics session once for the process and runs frames;
// each line read from standard input names a KeyCode pressed for one frame (F12, Escape...). After
// the frames it prints the windows open under "UI Root/Camera/UI", since nothing is drawn. The
// program ends when input ends.
using System;
using System.Linq;
using SimpleSQL;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Start();
		Engine.Frames(10);
		PrintScreen();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			KeyCode key;
			if (!Enum.TryParse(line.Trim(), true, out key))
			{
				Console.WriteLine("Not a KeyCode: " + line);
				continue;
			}
			Input.PressKey(key);
			Engine.Frames(10);
			PrintScreen();
		}
		Engine.Frames(10);
	}

	/// <summary>The prefabs, MenuSence loaded, and the analytics session.</summary>
	public static void Start()
	{
		TitlePrefab();
		QuitPrefab();
		Engine.RegisterScene("MenuSence", BuildMenuSence);
		Engine.LoadScene("MenuSence");
		// Its Start keeps it across scene loads, so it is made once, not by the scene's builder.
		new GameObject("Umeng").AddComponent<UmengManager>();
	}

	static void PrintScreen()
	{
		Transform ui = GameObject.Find("UI Root/Camera/UI").transform;
		var open = Enumerable.Range(0, ui.childCount).Select(i => ui.GetChild(i)).Where(t => t.gameObject.activeSelf);
		Console.WriteLine("Screen: " + string.Join(", ", open.Select(t => t.name)));
	}

	// What MenuSence holds that the scripts look up or that the scene itself starts.
	public static void BuildMenuSence()
	{
		BuildDatabase();

		GameObject ui = new GameObject("UI");
		GameObject uiCamera = new GameObject("Camera");
		// NGUI's root: an orthographic camera of half-height 1, and the root scaled so that one
		// local unit is one pixel of the screen's height.
		Camera camera = uiCamera.AddComponent<Camera>();
		camera.orthographic = true;
		camera.orthographicSize = 1f;
		uiCamera.AddComponent<UICamera>();
		uiCamera.transform.parent = new GameObject("UI Root").transform;
		ui.transform.parent = uiCamera.transform;
		uiCamera.transform.parent.localScale = Vector3.one * (2f / Screen.height);

		new GameObject("BackgroundMusic").AddComponent<AudioSource>();
		new GameObject("Sound").AddComponent<AudioSource>();

		new GameObject("ADShow").AddComponent<ADShow>();

		GameObject mainCamera = new GameObject("Main Camera");
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera>();
		MainLogic logic = mainCamera.AddComponent<MainLogic>();
		logic.m_twPos = mainCamera.AddComponent<TweenPosition>();
		logic.m_twRotation = mainCamera.AddComponent<TweenRotation>();
	}

	// The scene object DatabaseManager looks up: SimpleSQL's manager on the game's SQL script.
	public static void BuildDatabase()
	{
		GameObject db = new GameObject("DBManager");
		SimpleSQLManager sql = db.AddComponent<SimpleSQLManager>();
		sql.databaseFile = "GameData.sql";
		db.AddComponent<SimpleQuery>().dbManager = sql;
	}

	// The title's prefab: the window script and the child widgets that its fields bind.
	public static UIStartMenuWindow TitlePrefab()
	{
		GameObject title = Prefab("Prefab/UI/UIStartMenu");
		UIStartMenuWindow window = title.AddComponent<UIStartMenuWindow>();
		window.m_TweenPostionIcon = Child<TweenPosition>(title, "Icon");
		window.m_SecondIcon = Child(title, "SecondIcon");
		window.m_TweenScaleShop = Child<TweenScale>(title, "Shop");
		window.m_TweenScaleBag = Child<TweenScale>(title, "Bag");
		window.m_TweenScaleMap = Child<TweenScale>(title, "Map");
		window.m_TweenScaleTool = Child<TweenScale>(title, "Tool");
		window.m_MannuObj = Child(title, "Manual");
		window.m_ManuTwScale = Child<TweenScale>(window.m_MannuObj, "Scale");
		return window;
	}

	// The quit dialog's prefab: its script and the scale tween it plays.
	public static UIQuitWindow QuitPrefab()
	{
		GameObject dialog = Prefab("Prefab/UI/UIQuitWindow");
		UIQuitWindow window = dialog.AddComponent<UIQuitWindow>();
		window.m_twScale = Child<TweenScale>(dialog, "Scale");
		return window;
	}

	/// <summary>A prefab under a Resources path: an asset tree, as Unity's prefab file holds it.</summary>
	public static GameObject Prefab(string path)
	{
		GameObject go = Engine.NewPrefab(path.Substring(path.LastIndexOf('/') + 1));
		Engine.AddAsset(path, go);
		return go;
	}

	public static GameObject Child(GameObject parent, string name)
	{
		GameObject go = Engine.NewPrefab(name);
		go.transform.SetParent(parent.transform, false);
		return go;
	}

	public static T Child<T>(GameObject parent, string name) where T : Component
	{
		return Child(parent, name).AddComponent<T>();
	}
}
