/*
 * Plain record for an item row, holding a numeric ID, a name and a path.
 */
using UnityEngine;

public class DB_Item
{
	public DB_Item ()
	{
	}

	public int ID {
		get;
		set;
	}

	public string Name {
		get;
		set;
	}

	public string Path {
		get;
		set;
	}
}
