using System;
using System.IO;
using SimpleSQL;
using UnityEngine;
using Xunit;

public class DatabaseTests : GameTest
{
	[Fact]
	public void DatabaseManagerQueriesTheDatabaseBuiltFromTheSceneManagersScript()
	{
		string script = Path.Combine(Application.persistentDataPath, "effects.sql");
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(script, "CREATE TABLE Effect (id INTEGER, name TEXT, path TEXT);\n" +
			"INSERT INTO Effect VALUES (1, 'Blood', 'Prefab/Effect/Blood');\n" +
			"INSERT INTO Effect VALUES (2, 'Smoke', 'Prefab/Effect/Smoke');\n");
		GameObject db = new GameObject("DBManager");
		SimpleSQLManager sql = db.AddComponent<SimpleSQLManager>();
		sql.databaseFile = script;
		db.AddComponent<SimpleQuery>().dbManager = sql;

		// Columns are matched to DB_Effect's ID, Name and Path whatever their case.
		Assert.Equal("Prefab/Effect/Smoke", DatabaseManager.Instance.GetEffectId(2).Path);
		Assert.Equal(1, DatabaseManager.Instance.GetEeffectName("Blood").ID);
		Assert.Equal(2, DatabaseManager.Instance.GetAllEffect().Count);
		// An unknown name gives no row, and the lookup throws.
		Assert.Throws<ArgumentOutOfRangeException>(() => DatabaseManager.Instance.GetEeffectName("Fire"));
	}
}
