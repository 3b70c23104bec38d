/// <summary>
/// One row of the PROP table: a supply item such as a medkit.
/// </summary>
public class DB_Prop
{
	public DB_Prop ()
	{
	}

	/// <summary>
	/// Id
	/// </summary>
	/// <value>The identifier.</value>
	public int Id { get; set;}

	/// <summary>
	/// Name
	/// </summary>
	/// <value>The name.</value>
	public string Name { get; set;}

	/// <summary>
	/// Icon path
	/// </summary>
	/// <value>The icon path.</value>
	public string IconPath { get; set;}

	/// <summary>
	/// Price of one item
	/// </summary>
	/// <value>The price.</value>
	public int Price { get; set;}

	/// <summary>
	/// 1 gold, 2 diamonds (DB_Buy_Type)
	/// </summary>
	/// <value>The buy method.</value>
	public int BuyMethod { get; set;}

	/// <summary>
	/// Player level needed
	/// </summary>
	/// <value>The open level.</value>
	public int OpenLevel { get; set;}

	/// <summary>
	/// 1 when the shop sells it
	/// </summary>
	/// <value>The buy enable.</value>
	public int BuyEnable { get; set;}

	/// <summary>
	/// Description
	/// </summary>
	/// <value>The explain.</value>
	public string Explain { get; set;}

	/// <summary>
	/// Health restored by one item
	/// </summary>
	/// <value>The blood number.</value>
	public int BloodNum { get; set;}
}
