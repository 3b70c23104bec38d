// Replaces SimpleSQL's SimpleSQLManager (the Unity SQLite plug-in): the members the game calls,
// handing on to sqlite-net (NuGet sqlite-net-pcl). The database is built in memory from the SQL
// script that databaseFile names, the first time it is queried.
using System;
using System.Collections.Generic;
using System.IO;
using SQLite;
using UnityEngine;

namespace SimpleSQL
{
	public class SimpleSQLManager : MonoBehaviour
	{
		/// <summary>
		/// The SQL script the database is built from; a relative path is taken from the app's base
		/// directory.
		/// </summary>
		public string databaseFile;

		private SQLiteConnection mConnection;

		/// <summary>
		/// Runs the query with its ? arguments and maps each row's columns to T's properties by
		/// name, case not mattering.
		/// </summary>
		public List<T> Query<T>(string sql, params object[] args) where T : new()
		{
			return Open().Query<T>(sql, args);
		}

		/// <summary>
		/// Closes the database; the next query builds it again from the script.
		/// </summary>
		public void Close()
		{
			if (mConnection != null)
			{
				mConnection.Close();
				mConnection = null;
			}
		}

		private SQLiteConnection Open()
		{
			if (mConnection == null)
			{
				string path = Path.Combine(AppContext.BaseDirectory, databaseFile);
				string script = File.ReadAllText(path);
				SQLiteConnection connection = new SQLiteConnection(":memory:");
				// sqlite3_exec runs every statement of the script, not only the first.
				if (SQLitePCL.raw.sqlite3_exec(connection.Handle, script, out string error) != SQLitePCL.raw.SQLITE_OK)
				{
					connection.Close();
					throw SQLiteException.New(SQLite3.Result.Error, path + ": " + error);
				}
				mConnection = connection;
			}
			return mConnection;
		}
	}
}
