using UnityEngine;
using SimpleSQL;

/// <summary>
/// One row of the Effect table, looked up by Id or by Name.
/// </summary>
public class DB_Effect
{
	public DB_Effect ()
	{
	}

	/// <summary>
	/// ID to LoaclConst.xls
	/// </summary>
	/// <value>The I.</value>
	public int ID {
		get;
		set;
	}

	/// <summary>
	/// 特效名称
	/// </summary>
	/// <value>The name.</value>
	public string Name {
		get;
		set;
	}

	/// <summary>
	/// 特效路径
	/// </summary>
	/// <value>The path.</value>
	public string Path {
		get;
		set;
	}
}
