using UnityEngine;

/// <summary>
/// One row of the Role table, with equipment slots stored as int ids.
/// </summary>
public class DB_Role
{
	public DB_Role ()
	{
	}

	/// <summary>
	/// Id
	/// </summary>
	/// <value>The identifier.</value>
	public int RoleId { get; set;}

	/// <summary>
	/// 姓硬
	/// </summary>
	/// <value>The name.</value>
	public string Name { get; set;}

	/// <summary>
	/// 象硬
	/// </summary>
	/// <value>The level.</value>
	public int Level { get; set;}

	/// <summary>
	/// 装淆匂嚥匆業
	/// </summary>
	/// <value>The equip_ head.</value>
	public int Equip_Head { get; set;}

	/// <summary>
	/// 装淆匂嚥匆布
	/// </summary>
	/// <value>The equip_ cloth.</value>
	public int Equip_Cloth { get; set;}

	/// <summary>
	/// 装淆匂嚥匆倡
	/// </summary>
	/// <value>The equip_ pants.</value>
	public int Equip_Pants { get; set;}

	/// <summary>
	/// 装淆匂嚥匆塀残
	/// </summary>
	/// <value>The equip_ left shoes.</value>
	public int Equip_LeftShoes { get; set;}

	/// <summary>
	/// 装淆匂嚥匆塀方様
	/// </summary>
	/// <value>The equip_ right shoes.</value>
	public int Equip_RightShoes { get; set;}

	/// <summary>
	/// 装淆匂嚥匆塀寂画
	/// </summary>
	/// <value>The equip_ left shouder.</value>
	public int Equip_LeftShouder { get; set;}

	/// <summary>
	/// 装淆匂嚥匆塀寂画
	/// </summary>
	/// <value>The equip_ right shouder.</value>
	public int Equip_RightShouder { get; set;}

	/// <summary>
	/// 装淆匂嚥匆塀今
	/// </summary>
	/// <value>The equip_ left hand.</value>
	public int Equip_LeftHand { get; set;}

	/// <summary>
	/// 装淆匂嚥匆塀即
	/// </summary>
	/// <value>The equip_ right hand.</value>
	public int Equip_RightHand { get; set;}

	/// <summary>
	/// 嶄強五不
	/// </summary>
	/// <value>The speed.</value>
	public float Speed { get; set;}

	/// <summary>
	/// 強五挫峇Component
	/// </summary>
	/// <value>The animator controller.</value>
	public string AnimatorController { get; set;}

	/// <summary>
	/// 指唹強五侃尖
	/// </summary>
	/// <value>The asset path.</value>
	public string AssetPath { get; set;}

	/// <summary>
	/// 指唹箭像巷襷 酌補眠秤互
	/// </summary>
	/// <value>The icon path.</value>
	public string IconPath { get; set;}

	/// <summary>
	/// 姥禅侯秘
	/// </summary>
	/// <value>The shoot.</value>
	public int Shoot { get; set;}

	/// <summary>
	/// 侭嶄侯秘
	/// </summary>
	/// <value>The fight.</value>
	public int Fight { get; set;}

	/// <summary>
	/// 々極侯秘
	/// </summary>
	/// <value>The build.</value>
	public int Build { get; set;}

	/// <summary>
	/// 含庁侯秘
	/// </summary>
	/// <value>The find.</value>
	public int Find { get; set;}

	/// <summary>
	/// 繁紗侯秘
	/// </summary>
	/// <value>The technology.</value>
	public int Technology { get; set;}

	/// <summary>
	/// 窒継侯秘
	/// </summary>
	/// <value>The special skill.</value>
	public int SpecialSkill { get; set;}

	/// <summary>
	/// 巴啣殻尅
	/// </summary>
	/// <value>The death flag.</value>
	public int DeathFlag { get; set;}

	/// <summary>
	/// 全念
	/// </summary>
	/// <value>The state.</value>
	public int State { get; set;}
}
