/// <summary>
/// Progress on one day of the map, saved as the "Day" JSON by DayData. Lock 0 means open.
/// </summary>
public class DB_DayInfo
{
	public DB_DayInfo ()
	{
	}

	/// <summary>
	/// Day number, from 1.
	/// </summary>
	/// <value>The day.</value>
	public int Day { get; set;}

	/// <summary>
	/// Best star count reached on this day.
	/// </summary>
	/// <value>The star number.</value>
	public int StarNum { get; set;}

	/// <summary>
	/// 1 locked, 0 open.
	/// </summary>
	/// <value>The lock.</value>
	public int Lock { get; set;}

	/// <summary>
	/// Diamonds already received for this day.
	/// </summary>
	/// <value>The have get diamond.</value>
	public int HaveGetDiamond { get; set;}
}
