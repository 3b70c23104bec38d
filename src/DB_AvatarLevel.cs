/// <summary>
/// One row of the AvatarLevel table. Equip fields hold prefab ids, as its own comments say.
/// </summary>
public class DB_AvatarLevel
{
	public DB_AvatarLevel ()
	{
	}

	/// <summary>
	/// ID
	/// </summary>
	/// <value>The I.</value>
	public int ID {
		get;
		set;
	}

	/// <summary>
	/// 人物等级模型名称
	/// </summary>
	/// <value>The name.</value>
	public string Name {
		get;
		set;
	}

	/// <summary>
	/// 1，主角3
	/// </summary>
	/// <value>The type.</value>
	public int Type {
		get;
		set;
	}

	/// <summary>
	/// 人物等级
	/// </summary>
	/// <value>The level.</value>
	public int Level {
		get;
		set;
	}

	/// <summary>
	/// 人物移动速度
	/// </summary>
	/// <value>The speed.</value>
	public float Speed {
		get;
		set;
	}

	/// <summary>
	/// 装备头盔prefabId
	/// </summary>
	/// <value>The equip_ head.</value>
	public int Equip_Head {
		get;
		set;
	}

	/// <summary>
	/// 装备衣服prefabId
	/// </summary>
	/// <value>The equip_ cloth.</value>
	public int Equip_Cloth {
		get;
		set;
	}

	/// <summary>
	/// 装备裤子prefabId
	/// </summary>
	/// <value>The equip_ pants.</value>
	public int Equip_Pants {
		get;
		set;
	}

	/// <summary>
	/// 装备左鞋prefabId
	/// </summary>
	/// <value>The equip_ left shoes.</value>
	public int Equip_LeftShoes {
		get;
		set;
	}

	/// <summary>
	/// 装备右鞋prefabId
	/// </summary>
	/// <value>The equip_ right shoes.</value>
	public int Equip_RightShoes {
		get;
		set;
	}

	/// <summary>
	/// 装备左手prefabId
	/// </summary>
	/// <value>The equip_ left hand.</value>
	public int Equip_LeftHand {
		get;
		set;
	}

	/// <summary>
	/// 装备右手prefabId
	/// </summary>
	/// <value>The equip_ right hand.</value>
	public int Equip_RightHand {
		get;
		set;
	}

	/// <summary>
	/// 是否佩戴护肩
	/// </summary>
	/// <value>The equip_ left shouder.</value>
	public int Equip_LeftShouder {
		get;
		set;
	}

	/// <summary>
	/// 是否佩戴护肩
	/// </summary>
	/// <value>The equip_ right shouder.</value>
	public int Equip_RightShouder {
		get;
		set;
	}
}
