// The start: does Unity's part for the game's first scene, MenuSence. It registers the scene's
// builder with the engine stand-in, loads it and runs frames; each line read from standard input
// names a KeyCode pressed for one frame (F12, Escape...). The program ends when input ends.
using System;
using SimpleSQL;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Engine.RegisterScene("MenuSence", BuildMenuSence);
		Engine.LoadScene("MenuSence");
		Engine.Frames(10);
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
		}
		Engine.Frames(10);
	}

	// What MenuSence holds that the scripts look up or that the scene itself starts.
	public static void BuildMenuSence()
	{
		BuildDatabase();

		GameObject ui = new GameObject("UI");
		GameObject uiCamera = new GameObject("Camera");
		uiCamera.AddComponent<Camera>();
		uiCamera.AddComponent<UICamera>();
		uiCamera.transform.parent = new GameObject("UI Root").transform;
		ui.transform.parent = uiCamera.transform;

		new GameObject("BackgroundMusic").AddComponent<AudioSource>();
		new GameObject("Sound").AddComponent<AudioSource>();

		GameObject services = new GameObject("ADShow");
		services.AddComponent<ADShow>();
		services.AddComponent<UmengManager>();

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
}
