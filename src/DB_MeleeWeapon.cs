/// <summary>
/// One row of the MeleeWeapon table. The copy constructor gives the upgraded copies their own row.
/// </summary>
public class DB_MeleeWeapon
{
	public DB_MeleeWeapon ()
	{
	}

	/// <summary>
	/// Copies every property. A new property has to be added here as well, or it will not be
	/// copied.
	/// </summary>
	public DB_MeleeWeapon (DB_MeleeWeapon clone)
	{
		AttackTime = clone.AttackTime;
		BuyMethod = clone.BuyMethod;
		CritDamage = clone.CritDamage;
		CriticalStrikeRate = clone.CriticalStrikeRate;
		Damage = clone.Damage;
		Durability = clone.Durability;
		IconPath = clone.IconPath;
		Id = clone.Id;
		Name = clone.Name;
		OpenLevel = clone.OpenLevel;
		PrefabPath = clone.PrefabPath;
		Price = clone.Price;
		RepairPrice = clone.RepairPrice;
		RepairPriceMethod = clone.RepairPriceMethod;
		WeaponLevel = clone.WeaponLevel;
		UpdatePrice = clone.UpdatePrice;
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
	/// <value>The prefab path.</value>
	public string PrefabPath { get; set;}

	/// <summary>
	/// Price
	/// </summary>
	/// <value>The price.</value>
	public int Price { get; set;}

	/// <summary>
	/// 1 gold, 2 diamonds (DB_Buy_Type), also for the upgrade
	/// </summary>
	/// <value>The buy method.</value>
	public int BuyMethod { get; set;}

	/// <summary>
	/// Player level needed
	/// </summary>
	/// <value>The open level.</value>
	public int OpenLevel { get; set;}

	/// <summary>
	/// Hits before it needs repair
	/// </summary>
	/// <value>The durability.</value>
	public int Durability { get; set;}

	/// <summary>
	/// Repair price per missing hit
	/// </summary>
	/// <value>The repair price.</value>
	public int RepairPrice { get; set;}

	/// <summary>
	/// 1 gold, 2 diamonds (DB_Buy_Type)
	/// </summary>
	/// <value>The repair price method.</value>
	public int RepairPriceMethod { get; set;}

	/// <summary>
	/// Damage
	/// </summary>
	/// <value>The damage.</value>
	public int Damage { get; set;}

	/// <summary>
	/// Extra damage on a critical hit
	/// </summary>
	/// <value>The crit damage.</value>
	public int CritDamage { get; set;}

	/// <summary>
	/// Chance of a critical hit, 0 to 1
	/// </summary>
	/// <value>The critical strike rate.</value>
	public float CriticalStrikeRate { get; set;}

	/// <summary>
	/// Seconds per swing
	/// </summary>
	/// <value>The attack time.</value>
	public float AttackTime { get; set;}

	/// <summary>
	/// Upgrade level
	/// </summary>
	public int WeaponLevel { get; set;}

	/// <summary>
	/// Upgrade price
	/// </summary>
	public int UpdatePrice { get; set; }
}
