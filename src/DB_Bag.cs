using UnityEngine;
using System;

/// <summary>
/// Bag entry. Sorting orders entries by GoodsId, ascending.
/// </summary>
public class DB_Bag :  IComparable<DB_Bag>
{
	public DB_Bag ()
	{
	}

	/// <summary>
	/// 塘峙
	/// 1凋等
	/// 2方李
	/// 3啣峺
	/// 4隆隠
	/// 5猟坪
	/// </summary>
	/// <value>The type.</value>
	public int Type { get; set;}

	/// <summary>
	/// 毝倖辛倬id
	/// </summary>
	/// <value>The goods identifier.</value>
	public int GoodsId { get; set;}

	/// <summary>
	/// 毝倖方萩
	/// </summary>
	/// <value>The goods number.</value>
	public int GoodsNum { get; set;}

	/// <summary>
	/// 徭瞥警寂媚喘卞議方李々方萩
	/// </summary>
	/// <value>The child number.</value>
	public int ChildNum { get; set;}

	/// <summary>
	/// A null obj throws. Equal GoodsId counts as equal even when Type differs.
	/// </summary>
	public int CompareTo (DB_Bag obj)
	{
		if (obj.GoodsId > GoodsId)
			return -1;
		if (obj.GoodsId < GoodsId)
			return 1;
		return 0;
	}

	/// <summary>
	/// 払移喘吶 蛍嶄喘吶 嶄強徭瞥 閲惚徭瞥侃尖
	/// </summary>
	/// <value>The buy flag.</value>
	public int BuyFlag { get; set;}

	/// <summary>
	/// 払移壓狛輝念
	/// </summary>
	/// <value>The first show flag.</value>
	public int FirstShowFlag { get; set;}
}

/// <summary>
/// Bag Type codes. These use different numbers from the list in the Type comment and from
/// DB_Weaopon_Type.
/// </summary>
public class DB_Bag_Type
{
	public const  int GunWeapon = 1;
	public const  int GunMagazine = 2;
	public const  int Prop = 3;
	public const  int ThrowWeapon = 4;
	public const  int MeleeWeapon = 5;
}
