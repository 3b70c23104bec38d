/// <summary>
/// Level, exp, gold and diamond totals for the player.
/// </summary>
public class DB_Player
{
	public DB_Player ()
	{

	}
	/// <summary>
	/// 卿象
	/// </summary>
	/// <value>The level.</value>
	public int Level{ get; set;}

	/// <summary>
	/// 宸琶峺録
	/// </summary>
	/// <value>The exp.</value>
	public int Exp{ get; set;}

	/// <summary>
	/// 方阻
	/// </summary>
	/// <value>The gold.</value>
	public int Gold{ get; set;}

	/// <summary>
	/// 坤姥
	/// </summary>
	/// <value>The diamonds.</value>
	public int Diamonds{ get; set;}
}
