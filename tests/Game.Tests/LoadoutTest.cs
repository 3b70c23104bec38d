// Shared start of the throw shop, supplies shop and bag tests: the menu scene with the prefabs every
// one of these screens reaches (the shop menu with its tabs, the player bar, the message box), and
// the player's save as the game writes it.
using UnityEngine;

public abstract class LoadoutTest : GameTest
{
	/// <summary>MenuSence with the shop menu, player bar and message box prefabs; the player saved
	/// at this level with this gold and diamonds.</summary>
	protected static void MenuWithPlayer(int level, int gold, int diamonds)
	{
		SavePlayer(level, gold, diamonds);
		MenuPrefab();
		PlayerBarPrefab();
		MessageBoxPrefab();
		MenuScene();
	}

	protected static DB_Bag Entry(int type, int id, int childNum)
	{
		return new DB_Bag { Type = type, GoodsId = id, GoodsNum = 1, ChildNum = childNum, BuyFlag = 1, FirstShowFlag = 1 };
	}

	/// <summary>A gun's spare magazines: how many, and the rounds each holds.</summary>
	protected static DB_Bag Magazine(int gun, int spare, int bullets)
	{
		return new DB_Bag { Type = DB_Bag_Type.GunMagazine, GoodsId = gun, GoodsNum = spare, ChildNum = bullets };
	}

	protected static string Label(Transform row, string name)
	{
		return row.FindChild(name).GetComponent<UILabel>().text;
	}

	protected static bool Shown(Transform row, string name)
	{
		return row.FindChild(name).gameObject.activeSelf;
	}
}
