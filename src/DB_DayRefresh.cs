using UnityEngine;

/// <summary>
/// One enemy spawn entry for a given day and wave. The Addition fields adjust the base NPC stats.
/// </summary>
public class DB_DayRefresh
{
	public DB_DayRefresh ()
	{
	}

	/// <summary>
	/// ID號
	/// </summary>
	/// <value>The identifier.</value>
	public int Id { get; set;}

	/// <summary>
	/// 辛
	/// </summary>
	/// <value>The day.</value>
	public int Day { get; set;}

	/// <summary>
	/// 佩壓時旗
	/// </summary>
	/// <value>The refresh time.</value>
	public float RefreshTime { get; set;}

	/// <summary>
	/// 佩壓波方
	/// </summary>
	/// <value>The wave number.</value>
	public int WaveNum { get; set;}

	/// <summary>
	/// 佩壓方杰
	/// </summary>
	/// <value>The refresh count.</value>
	public int RefreshCount { get; set;}

	/// <summary>
	/// NPC仇方
	/// </summary>
	/// <value>The enemy identifier.</value>
	public int EnemyId { get; set;}

	/// <summary>
	/// NPC峺紗紗署
	/// </summary>
	/// <value>The health addition.</value>
	public float HealthAddition { get; set;}

	/// <summary>
	/// NPC侭促紗署
	/// </summary>
	/// <value>The attack addition.</value>
	public float AttackAddition { get; set;}

	/// <summary>
	/// NPC方阻紗署
	/// </summary>
	/// <value>The gold addition.</value>
	public float GoldAddition { get; set;}

	/// <summary>
	/// NPC侭促方景紗署
	/// </summary>
	/// <value>The attack speed addition.</value>
	public float AttackSpeedAddition { get; set;}

	/// <summary>
	/// NPC嶄強五镶
	/// </summary>
	/// <value>The move speed addition.</value>
	public float MoveSpeedAddition { get; set;}

	/// <summary>
	/// NPC静図俊完欺
	/// </summary>
	/// <value>The exp addition.</value>
	public float ExpAddition { get; set;}
}
