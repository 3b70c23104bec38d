// Shared start of the throw shop, supplies shop and bag tests: the menu scene with the prefabs every
// one of these screens reaches (the shop menu with its tabs, the player bar, the message box), and
// the player's save as the game writes it.
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public abstract class LoadoutTest : GameTest
{
	/// <summary>MenuSence with the shop menu, player bar and message box prefabs; the player saved
	/// at this level with this gold and diamonds.</summary>
	protected static void MenuWithPlayer(int level, int gold, int diamonds)
	{
		PlayerPrefs.SetString("jia", JsonMapper.ToJson(new DB_Player { Level = level, Gold = gold, Diamonds = diamonds }));

		GameObject menu = Prefab("Prefab/UI/Menu");
		MenuManager manager = menu.AddComponent<MenuManager>();
		manager.m_GunSelectBackGround = Child(menu, "GunSelect");
		manager.m_MeleeSelectBackGround = Child(menu, "MeleeSelect");
		manager.m_ThrowSelectBackGround = Child(menu, "ThrowSelect");
		manager.m_SuppliseSelectBackGround = Child(menu, "SuppliseSelect");

		GameObject bar = Prefab("Prefab/UI/UIPlayerWindow");
		UIPlayerWindow player = bar.AddComponent<UIPlayerWindow>();
		player.mGoldLabel = Child<UILabel>(bar, "Gold");
		player.mDiamondsLabel = Child<UILabel>(bar, "Diamonds");
		player.mLevelLabel = Child<UILabel>(bar, "Level");

		GameObject box = Prefab("Prefab/UI/UIMessageBox");
		UIMessageBoxWindow window = box.AddComponent<UIMessageBoxWindow>();
		window.m_label = Child<UILabel>(box, "Label");
		window.mTwPos = window.m_label.gameObject.AddComponent<TweenPosition>();
		window.mAlpha = window.m_label.gameObject.AddComponent<TweenAlpha>();
		window.m_TwScale = window.m_label.gameObject.AddComponent<TweenScale>();

		MenuScene();
	}

	/// <summary>A bag save as UIBagData writes it under "xu".</summary>
	protected static void SaveBag(params DB_Bag[] entries)
	{
		PlayerPrefs.SetString("xu", JsonMapper.ToJson(new List<DB_Bag>(entries)));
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

	/// <summary>The saved bag entry of this kind and id, or null.</summary>
	protected static DB_Bag Saved(int type, int id)
	{
		foreach (DB_Bag bag in JsonMapper.ToObject<List<DB_Bag>>(PlayerPrefs.GetString("xu")))
			if (bag.Type == type && bag.GoodsId == id) return bag;
		return null;
	}

	protected static DB_Player SavedPlayer()
	{
		return JsonMapper.ToObject<DB_Player>(PlayerPrefs.GetString("jia"));
	}

	/// <summary>The texts of the message boxes on screen, oldest first.</summary>
	protected static List<string> Messages()
	{
		List<string> texts = new List<string>();
		foreach (Transform t in GameObject.Find("UI Root/Camera/UI").transform)
		{
			UIMessageBoxWindow box = t.GetComponent<UIMessageBoxWindow>();
			if (box != null) texts.Add(box.m_label.text);
		}
		return texts;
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
