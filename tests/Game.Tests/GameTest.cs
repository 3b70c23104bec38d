// The tests' shared start: every test begins on an empty engine, fresh saves in a folder of its
// own, and the game's static state as the process first had it, so tests don't see each other.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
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
		Time.timeScale = 1f;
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
	protected static GameObject Prefab(string path)
	{
		GameObject go = Engine.NewPrefab(path.Substring(path.LastIndexOf('/') + 1));
		Engine.AddAsset(path, go);
		return go;
	}

	protected static GameObject Child(GameObject parent, string name)
	{
		GameObject go = Engine.NewPrefab(name);
		go.transform.SetParent(parent.transform, false);
		return go;
	}

	protected static T Child<T>(GameObject parent, string name) where T : Component
	{
		return Child(parent, name).AddComponent<T>();
	}
}
