using UnityEngine;

/// <summary>
/// One row of the NPC table. The Position fields together give a spawn point.
/// </summary>
public class DB_NPC
{
	public DB_NPC ()
	{
	}

	/// <summary>
	/// Id
	/// </summary>
	/// <value>The identifier.</value>
	public int NPCID { get; set;}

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
	/// 装淆衝擦扮藤貧嚥仟辛倬峺秶
	/// 送州鰍訳欠
	/// </summary>
	/// <value>The equip.</value>
	public string Equip { get; set;}

	/// <summary>
	/// 峽峺
	/// </summary>
	/// <value>The health.</value>
	public int Health { get; set;}

	/// <summary>
	/// 侭促日
	/// </summary>
	/// <value>The damage.</value>
	public int Damage { get; set;}

	/// <summary>
	/// 嶄強五不
	/// </summary>
	/// <value>The speed.</value>
	public float Speed { get; set;}

	/// <summary>
	/// 侭促方景
	/// </summary>
	/// <value>The attack speed.</value>
	public float AttackSpeed { get; set;}

	/// <summary>
	/// 強五挫峪Component
	/// </summary>
	/// <value>The animator controller.</value>
	public string AnimatorController { get; set;}

	/// <summary>
	/// 強五侃尖
	/// </summary>
	/// <value>The asset path.</value>
	public string AssetPath { get; set;}

	/// <summary>
	/// NPC斤序洗賜x匆侃尖
	/// </summary>
	/// <value>The position x.</value>
	public float Position_x { get; set;}

	/// <summary>
	/// NPC斤序洗賜y匆侃尖
	/// </summary>
	/// <value>The position y.</value>
	public float Position_y { get; set;}

	/// <summary>
	/// NPC斤序洗賜z匆侃尖
	/// </summary>
	/// <value>The position z.</value>
	public float Position_z { get; set;}

	/// <summary>
	/// Gold
	/// </summary>
	/// <value>The gold.</value>
	public int Gold { get; set;}

	/// <summary>
	/// Chinese name
	/// </summary>
	/// <value>The chinese name.</value>
	public string ChineseName { get; set;}

	/// <summary>
	/// NPC塘
	/// 1娘燕械特樟
	/// 2娘燕模仟
	/// 3債神模仟
	/// 4頗哘
	/// 5猟坪
	/// 6燕
	/// </summary>
	/// <value>The type.</value>
	public int Type { get; set;}

	/// <summary>
	/// 嶄強五井仲協五镶
	/// </summary>
	/// <value>The near speed.</value>
	public float NearSpeed { get; set;}

	/// <summary>
	/// 嶄強五井銚協五镶
	/// </summary>
	/// <value>The far speed.</value>
	public float FarSpeed { get; set;}

	/// <summary>
	/// NPC肝撹栖俊完欺方萩議
	/// </summary>
	public int Exp { get; set;}
}
