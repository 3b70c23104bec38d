using UnityEngine;

/// <summary>
/// Top-level item category. SItemType.BType refers to this Id.
/// </summary>
public class DB_BItemType
{
	public DB_BItemType ()
	{
	}

	/// <summary>
	/// 大类编码
	/// </summary>
	/// <value>The identifier.</value>
	public int Id { get; set;}

	/// <summary>
	/// 大类表述
	/// </summary>
	/// <value>The name.</value>
	public string Name { get; set;}
}
