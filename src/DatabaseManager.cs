using UnityEngine;
using System.Collections.Generic;
using SimpleSQL;

/// <summary>
/// Singleton around the SimpleSQL manager found on the DBManager scene object. Every query fails
/// with a null reference if that object is missing.
/// </summary>
public class DatabaseManager {

	private SimpleSQLManager sqlManager;
	private static DatabaseManager mInstance;

	public DatabaseManager ()
	{	
		// The constructor sets the instance itself, so calling new on this class replaces the
		// shared instance.
		mInstance = this;
		Initialize ();
	}

	public static DatabaseManager Instance{
		get{
			if (mInstance == null)
				mInstance = new DatabaseManager ();
			return mInstance;
		}
	}

	/// <summary>
	/// Initialize database.
	/// </summary>
	public void Initialize ()
	{
		//链接数据库，读取数据
		GameObject DbManager = GameObject.Find ("DBManager");
		// With no DBManager object in the scene, sqlManager stays null. No error is raised here.
		if (DbManager) {
			sqlManager = DbManager.GetComponent<SimpleQuery> ().dbManager;
		}
	}

	/// <summary>
	/// Clears the instance first, so the next Instance access creates a new manager and looks up
	/// the scene again.
	/// </summary>
	public void Destroy ()
	{
		mInstance = null;
		Close ();
		Debug.Log ("DatabaseMananger close");
	}

	public SimpleSQLManager GetSqlite ()
	{
		return sqlManager;
	}

	/// <summary>
	/// Close database
	/// </summary>
	private void Close ()
	{
		// Close can be called more than once, because the manager is set to null after closing.
		if (sqlManager != null) {
			sqlManager.Close ();
			sqlManager = null;
		}
	}

	public List<DB_Audio> GetAudio ()
	{
		string sql = "SELECT * FROM Audio";
		return sqlManager.Query<DB_Audio> (sql);
	}

	/// <summary>
	/// The name is passed as a bound parameter. An unknown name gives an empty list, and [0]
	/// throws.
	/// </summary>
	public DB_Audio GetAudioByName (string name)
	{
		string sql = "SELECT * FROM Audio WHERE AudioName = ?";
		List<DB_Audio> list = sqlManager.Query<DB_Audio> (sql, name);
		return list [0];
	}

	/// <summary>
	/// 根据ID读取Role表数据
	/// </summary>
	public DB_Role GetRole (int id)
	{
		// The id is an int, so joining it into the SQL text cannot inject SQL. A missing row makes
		// [0] throw.
		string sql = "SELECT * FROM Role WHERE RoleId = " + id;
		List<DB_Role> roleList = sqlManager.Query<DB_Role> (sql);
		return roleList [0];
	}


	/// <summary>
	/// 变呼路Card匂NPC貌丼方阻議方象
	/// </summary>
	/// <returns>The npc.</returns>
	/// <param name="id">Identifier.</param>
	public DB_NPC GetNPC (int id)
	{
		// Throws if no NPC has this id.
		string sql = "SELECT * FROM NPC WHERE NPCID = " + id;
		List<DB_NPC> npcList = sqlManager.Query<DB_NPC> (sql);
		return npcList [0];
	}

	/// <summary>
	/// 返指杰啣峺秶剖NPC方阻棋
	/// </summary>
	/// <returns>The all NP.</returns>
	public List<DB_NPC> GetAllNPC ()
	{
		string sql = "SELECT * FROM NPC";
		return sqlManager.Query<DB_NPC> (sql);
	}

	/// <summary>
	/// Uses the 获取人物等级配置表
	/// </summary>
	/// <returns>The avatar level.</returns>
	public List<DB_AvatarLevel> GetAvatarLevel ()
	{
		string sql = "SELECT * FROM AvatarLevel";
		return sqlManager.Query<DB_AvatarLevel> (sql);
	}

	/// <summary>
	/// 变呼路Card匂Effect貌丼方阻議方象
	/// </summary>
	/// <returns>Effect effect.</returns>
	/// <param name="id">Identifier.</param>
	public DB_Effect GetEffectId (int id)
	{
		// Throws if no effect has this id.
		string sql = "SELECT * FROM Effect WHERE Id = " + id;
		List<DB_Effect> effectList = sqlManager.Query<DB_Effect> (sql);
		return effectList [0];
	}

	/// <summary>
	/// 変呼路Card匂Effect貌丼方阻議方象
	/// </summary>
	/// <returns>Effect effect.</returns>
	/// <param name="_name">Name.</param>
	public DB_Effect GetEeffectName (string _name)
	{
		// Throws if no effect has this name. If there are duplicate names, the first row returned
		// is used.
		string sql = "SELECT * FROM Effect WHERE Name = ?";
		List<DB_Effect> effectList = sqlManager.Query<DB_Effect> (sql, _name);
		return effectList [0];
	}

	/// <summary>
	/// Uses the 获取特效全部数据
	/// </summary>
	/// <returns>The all effect.</returns>
	public List<DB_Effect> GetAllEffect ()
	{
		string sql = "SELECT * FROM Effect ";
		return sqlManager.Query<DB_Effect> (sql);
	}

	/// <summary>
	/// Uses the 获取日常奖励表
	/// </summary>
	/// <returns>The all d.</returns>
	public List<DB_DayGoods> GetAllDayGoods ()
	{
		string sql = "SELECT * FROM DayGoods";
		return sqlManager.Query<DB_DayGoods> (sql);
	}

	/// <summary>
	/// Uses the 获取远程枪支数据
	/// </summary>
	/// <returns>The all gun weapons.</returns>
	public List<DB_GunWeapon> GetAllGunWeapons ()
	{
		// Reads the Weapon table into gun weapon records.
		string sql = "SELECT * FROM Weapon";
		return sqlManager.Query<DB_GunWeapon> (sql);
	}

	/// <summary>
	/// Uses the 获取玩家等级
	/// </summary>
	/// <returns>The all player level.</returns>
	public List<DB_PlayerLevel> GetAllPlayerLevel ()
	{
		string sql = "SELECT * FROM PlayerLevel";
		return sqlManager.Query<DB_PlayerLevel> (sql);
	}

	/// <summary>
	/// 返指細向枠田園偉辛倬峺秶
	/// </summary>
	/// <returns>The all melee weapons.</returns>
	public List<DB_MeleeWeapon> GetAllMeleeWeapons ()
	{
		string sql = "SELECT * FROM MeleeWeapon";
		return sqlManager.Query<DB_MeleeWeapon> (sql);
	}

	/// <summary>
	/// 返指建判覚森啣峺秶
	/// </summary>
	/// <returns>The all prop weapons.</returns>
	public List<DB_Prop> GetAllPropWeapons ()
	{
		string sql = "SELECT * FROM PROP";
		return sqlManager.Query<DB_Prop> (sql);
	}

	/// <summary>
	/// 返指哂今啣峺秶
	/// </summary>
	/// <returns>The all throw weapons.</returns>
	public List<DB_ThrowWeapon> GetAllThrowWeapons ()
	{
		string sql = "SELECT * FROM ThrowWeapon";
		return sqlManager.Query<DB_ThrowWeapon> (sql);
	}

	/// <summary>
	/// 返指一尖判覚方象速衝
	/// </summary>
	/// <returns>The bitem type.</returns>
	public List<DB_BItemType> GetBItemType ()
	{
		string sql = "SELECT * FROM BItemType";
		return sqlManager.Query<DB_BItemType> (sql);
	}

	/// <summary>
	/// 返指屎尖判覚方象速衝
	/// </summary>
	/// <returns>The sitem type.</returns>
	public List<DB_SItemType> GetSItemType ()
	{
		string sql = "SELECT * FROM SItemType";
		return sqlManager.Query<DB_SItemType> (sql);
	}


	/// <summary>
	/// 返指辟剰佩壓狛
	/// </summary>
	/// <returns>The day refresh.</returns>
	public List<DB_DayRefresh> GetDayRefresh ()
	{
		string sql = "SELECT * FROM DayRefresh";
		return sqlManager.Query<DB_DayRefresh> (sql);
	}

	/// <summary>
	/// Reads only Equip_LeftHand, so every other field of the returned record keeps its default
	/// value.
	/// </summary>
	public int GetLeadingRoleArm ()
	{
		string sql = "SELECT Equip_LeftHand FROM Role WHERE RoleId = 1";
		List<DB_Role> list = sqlManager.Query<DB_Role> (sql);
		return list [0].Equip_LeftHand;
	}

}
