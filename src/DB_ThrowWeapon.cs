/// <summary>
/// One row of the ThrowWeapon table. Ids 1 and 2 hit directly; the others explode with EffectPath.
/// </summary>
public class DB_ThrowWeapon
{
	public DB_ThrowWeapon ()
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
	/// Prefab path
	/// </summary>
	/// <value>The prefabe path.</value>
	public string PrefabePath { get; set;}

	/// <summary>
	/// Explosion effect path
	/// </summary>
	/// <value>The effect path.</value>
	public string EffectPath { get; set;}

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
	/// Damage
	/// </summary>
	/// <value>The damage.</value>
	public int Damage { get; set;}

	/// <summary>
	/// Damage area, shown out of 100
	/// </summary>
	/// <value>The damage area.</value>
	public int DamageArea { get; set;}

	/// <summary>
	/// Seconds before the next throw
	/// </summary>
	/// <value>The reload.</value>
	public float Reload { get; set;}

	/// <summary>
	/// Shop tip
	/// </summary>
	/// <value>The tips.</value>
	public string Tips { get; set;}
}
