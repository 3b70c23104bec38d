/// <summary>
/// One row of the Weapon table. It also holds run-time ammo counts, which is why there is a copy
/// constructor.
/// </summary>
public class DB_GunWeapon
{
	public DB_GunWeapon ()
	{
	}

	/// <summary>
	/// Copies every property, so a change to the copy never changes the shared table row. A new
	/// property has to be added here as well, or it will not be copied.
	/// </summary>
	public  DB_GunWeapon (DB_GunWeapon clone)
	{
		AimPointMinRadius = clone.AimPointMinRadius;
		AssetPath = clone.AssetPath;
		AttackEffectPath = clone.AttackEffectPath;
		AttackMusicAssetPath = clone.AttackMusicAssetPath;
		AttackTime = clone.AttackTime;
		BulletCurrentNum = clone.BulletCurrentNum;
		BulletIconPath = clone.BulletIconPath;
		BuyFlag = clone.BuyFlag;
		Capasity = clone.Capasity;
		ChineseName = clone.ChineseName;
		CritDamage = clone.CritDamage;
		CriticalStrikeRate = clone.CriticalStrikeRate;
		CrosshairType = clone.CrosshairType;
		Damage = clone.Damage;
		EachMagazinePrice = clone.EachMagazinePrice;
		EachMagazineTotalNum = clone.EachMagazineTotalNum;
		HotType = clone.HotType;
		IconPath = clone.IconPath;
		Id = clone.Id;
		MagazineBuyMethod = clone.MagazineBuyMethod;
		MagazineCurrentNum = clone.MagazineCurrentNum;
		MagazineTotalNum = clone.MagazineTotalNum;
		MainType = clone.MainType;
		Name = clone.Name;
		Num = clone.Num;
		OpenLevel = clone.OpenLevel;
		Price = clone.Price;
		Recoil = clone.Recoil;
		ReloadMusicAssetPath = clone.ReloadMusicAssetPath;
		ReloadSpeed = clone.ReloadSpeed;
		WeaponBuyMethod = clone.WeaponBuyMethod;
		WeaponLevel = clone.WeaponLevel;
		UpdatePrice = clone.UpdatePrice;
	}



	/// <summary>
	/// 血侯
	/// </summary>
	/// <value>The identifier.</value>
	public int Id { get; set;}

	/// <summary>
	/// 枠田方萩
	/// </summary>
	/// <value>The name.</value>
	public string Name { get; set;}

	/// <summary>
	/// 補俶塘
	/// 1 Melee
	/// 2 delay weapon(grenade)
	/// 3 gun
	/// 4 push porty
	/// </summary>
	/// <value>The type of the main.</value>
	public int MainType { get; set;}

	/// <summary>
	/// 塘侃錺羨
	/// 1 Play_Rifle
	/// 2 Play_Pistol
	/// 3 Play_Sniper
	/// 4 Play_HeavyMachineGun
	/// 5 Play_Shotgun
	/// 6 _
	/// 7 EnemyFly_
	/// 8 Boss_
	/// 9 Npc_
	/// 10 Play_Rifle_Boss
	/// </summary>
	/// <value>The type of the hot.</value>
	public int HotType { get; set;}

	/// <summary>
	/// Icon囚乞侃尖
	/// </summary>
	/// <value>The icon path.</value>
	public string IconPath { get; set;}

	/// <summary>
	/// 強五侃尖
	/// </summary>
	/// <value>The asset path.</value>
	public string AssetPath { get; set;}

	/// <summary>
	/// 侭促日
	/// </summary>
	/// <value>The damage.</value>
	public float Damage { get; set;}

	/// <summary>
	/// 匂倖謹方
	/// </summary>
	/// <value>The capasity.</value>
	public int Capasity { get; set;}

	/// <summary>
	/// 玻満嶄強
	/// </summary>
	/// <value>The reload speed.</value>
	public float ReloadSpeed { get; set;}

	/// <summary>
	/// 侭促栖俊
	/// </summary>
	/// <value>The attack time.</value>
	public float AttackTime { get; set;}

	/// <summary>
	/// 擬ゼ栖仗塘
	/// (侍灋匆方) 1, 2, 3, 4, 5, 6,
	/// (篤耳) 7 //Sniper   
	/// (中坿) 8 //HeavyMachineGun
	/// </summary>
	/// <value>The type of the crosshair.</value>
	public int CrosshairType { get; set;}

	/// <summary>
	/// 淳煩占弌
	/// </summary>
	/// <value>The recoil.</value>
	public float Recoil { get; set;}

	/// <summary>
	/// 補俶城鰍 進佩壓方萩
	/// 凄戻 方圻豚紘帖
	/// 哘台 坿豚紘帖
	/// </summary>
	/// <value>The price.</value>
	public int Price { get; set;}

	/// <summary>
	/// 玻満序秀侃尖 酌補眠秤(岬指)
	/// </summary>
	/// <value>The reload music asset path.</value>
	public string ReloadMusicAssetPath { get; set;}

	/// <summary>
	/// 侭促序秀侃尖 酌補眠秤(岬指)
	/// </summary>
	/// <value>The attack music asset path.</value>
	public string AttackMusicAssetPath { get; set;}

	/// <summary>
	/// 凶紗撹俊楚
	/// </summary>
	/// <value>The critical strike rate.</value>
	public float CriticalStrikeRate { get; set;}

	/// <summary>
	/// 方萩
	/// </summary>
	/// <value>The number.</value>
	public int Num { get; set;}

	/// <summary>
	/// 秤斲嶄強
	/// </summary>
	/// <value>The aim point minimum radius.</value>
	public float AimPointMinRadius { get; set;}

	/// <summary>
	/// 方李々
	/// </summary>
	/// <value>The magazine total number.</value>
	public int MagazineTotalNum { get; set;}

	/// <summary>
	/// 耳乞方李方萩
	/// </summary>
	/// <value>The each magazine total number.</value>
	public int EachMagazineTotalNum { get; set;}

	/// <summary>
	/// 補俶徭瞥尖
	/// 0 紗秤補俶
	/// 1 俶方警周択陥
	/// 2 贋斲伏贋幡艇択陥
	/// </summary>
	/// <value>The dress buy method.</value>
	public int WeaponBuyMethod { get; set;}

	/// <summary>
	/// 方李喘瞥尖
	/// 0 紗秤甫徭
	/// 1 甫徭
	/// </summary>
	/// <value>The dress buy method.</value>
	public int MagazineBuyMethod { get; set;}

	/// <summary>
	/// 耳乞徭方李方萩
	/// </summary>
	/// <value>The each magazine price.</value>
	public int EachMagazinePrice { get; set;}

	/// <summary>
	/// 方李々方萩
	/// </summary>
	/// <value>The magazine cur number.</value>
	public int MagazineCurrentNum { get; set;}

	/// <summary>
	/// 綜念絃方萩
	/// </summary>
	/// <value>The window cur number.</value>
	public int BulletCurrentNum { get; set;}

	/// <summary>
	/// 喘決瞥孔
	/// </summary>
	/// <value>The buy flag.</value>
	public int BuyFlag { get; set;}

	/// <summary>
	/// 匂倖卿象
	/// </summary>
	/// <value>The open level.</value>
	public int OpenLevel { get; set;}

	/// <summary>
	/// 嶷嶄
	/// </summary>
	/// <value>The chinese postfix.</value>
	public string ChineseName { get; set;}

	/// <summary>
	/// 綜念絃匆侃尖
	/// </summary>
	/// <value>The window icon path.</value>
	public string BulletIconPath { get; set;}

	/// <summary>
	/// 侭促侈喟
	/// </summary>
	/// <value>The crit damage.</value>
	public int CritDamage { get; set;}

	/// <summary>
	/// 侭促費大侃尖
	/// </summary>
	/// <value>The attack effect path.</value>
	public string AttackEffectPath { get; set;}

	/// <summary>
	/// 着爆卿象
	/// </summary>
	public int WeaponLevel { get; set;}

	/// <summary>
	/// 着爆決喘
	/// </summary>
	public int UpdatePrice { get; set; }
}
