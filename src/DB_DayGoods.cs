using UnityEngine;

/// <summary>
/// Reward for one daily entry. BossFlag marks entries with a boss.
/// </summary>
public class DB_DayGoods
{
	public DB_DayGoods ()
	{
	}

	/// <summary>
	/// ID號
	/// </summary>
	/// <value>The identifier.</value>
	public int Id { get; set;}

	/// <summary>
	/// 方阻
	/// </summary>
	/// <value>The gold.</value>
	public int Gold { get; set;}

	/// <summary>
	/// 俊完欺
	/// </summary>
	/// <value>The exp.</value>
	public int Exp { get; set;}

	/// <summary>
	/// 坤姥方萩
	/// </summary>
	/// <value>The diamond.</value>
	public int Diamond { get; set;}

	/// <summary>
	/// 燕序坤漆
	/// </summary>
	/// <value>The boss flag.</value>
	public int BossFlag { get; set;}
}
