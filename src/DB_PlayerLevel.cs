/// <summary>
/// One row of the PlayerLevel table, keyed by Level.
/// </summary>
public class DB_PlayerLevel
{
	public DB_PlayerLevel ()
	{
	}
	/// <summary>
	/// 卿象
	/// </summary>
	/// <value>The level.</value>
	public int Level { get; set;}

	/// <summary>
	/// 卿象峺
	/// </summary>
	/// <value>The blood.</value>
	public int Blood { get; set;}

	/// <summary>
	/// 侭峽欠
	/// </summary>
	/// <value>The avoid injury.</value>
	public int AvoidInjury { get; set;}

	/// <summary>
	/// 凶紗侭峽欠
	/// </summary>
	/// <value>The additional avoid injury.</value>
	public int AdditionalAvoidInjury { get; set;}

	/// <summary>
	/// 宸琶
	/// </summary>
	/// <value>The exp.</value>
	public int Exp { get; set;}
}
