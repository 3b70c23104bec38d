using UnityEngine;

/// <summary>
/// Item subcategory. Name is an int, so the column must hold numbers.
/// </summary>
public class DB_SItemType
{
	public DB_SItemType ()
	{
	}
	/// <summary>
	/// 小类编码
	/// </summary>
	/// <value>The identifier.</value>
	public int Id { get; set;}

	/// <summary>
	/// 小类表述
	/// 1订凋等俶
	/// 2滴傲
	/// 3雌侭ﾃｼ等俶
	/// 4頗哘
	/// 5猟坪
	/// 6秘方祥方
	/// 7紗籾佩壓
	/// 8隆隠
	/// 9消贋
	/// </summary>
	/// <value>The name.</value>
	public int Name { get; set;}

	/// <summary>
	/// 大类编号
	/// </summary>
	/// <value>The b type.</value>
	public int BType { get; set;}
}
