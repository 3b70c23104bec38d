/*
 * Builds the bag window and its item-row prefabs under their Resources paths, saves a bag of owned
 * items, opens the bag from the menu and then drives it with clicks. Each step checks the listed
 * rows and their labels, the icons in the small slots, and the PlayerPrefs keys that record what
 * is equipped. The order matters: the prefabs and the saved bag must exist before the frame that
 * shows the window, and each row must be clicked to select it before its "+" or "-" button does
 * anything.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class BagTests : LoadoutTest
{
	/// <summary>
	/// Registers the window the bag loads from "Prefab/UI/UIBagWindow" and the four row prefabs
	/// under "Prefab/PrefabItem/". It must run before UIBag.Instance.Show, so that the load finds
	/// these objects. The list object carries a scroll view and a grid and becomes the parent of
	/// the rows. Guns, throws and melee each get two slots, while supplies get a single texture.
	/// </summary>
	static UIBagWindow BagWindowPrefab()
	{
		GameObject window = Prefab("Prefab/UI/UIBagWindow");
		UIBagWindow bag = window.AddComponent<UIBagWindow>();
		GameObject list = Child(window, "List");
		list.AddComponent<UIScrollView>();
		list.AddComponent<UIGrid>();
		bag.m_bagParent = list.transform;
		bag.m_smallSuppliesBag = Child<UITexture>(window, "SmallSupplies").gameObject;
		bag.m_smallGunListBag = Slots(window, "SmallGun", "SmallGunBag");
		bag.m_smallThrowListBag = Slots(window, "SmallThrow", "SmallThrowBag");
		bag.m_smallMeleeListBag = Slots(window, "SmallMelee", "SmallMeleeBag");
		Wire(bag);

		Row("GunBag", "Capasity", "WeaponLevel", "BulletTexture");
		Row("MeleeBag", "Capasity", "WeaponLevel");
		Row("ThrowBag", "MagazineNum");
		Row("SupplieBag", "MagazineNum");
		return bag;
	}

	// Two slots named "0" and "1" (their index), each with its icon and its remove button, their
	// clicks sent to the window.
	static List<GameObject> Slots(GameObject window, string name, string click)
	{
		GameObject panel = Child(window, name);
		List<GameObject> slots = new List<GameObject>();
		for (int i = 0; i < 2; i++)
		{
			GameObject slot = Child(panel, i.ToString());
			Send(slot.AddComponent<UIButtonMessage>(), window, click);
			Child<UITexture>(slot, "Texture");
			Send(Child<UIButtonMessage>(slot, "SmallSuppliesBagDel"), window, "SmallBagDelClick");
			slots.Add(slot);
		}
		return slots;
	}

	static void Send(UIButtonMessage button, GameObject target, string function)
	{
		button.target = target;
		button.functionName = function;
	}

	/// <summary>
	/// Every row sends ItemClick when it is clicked, and AddClick or DelClick from its "+" and "-"
	/// children. It also carries an Equiped marker and an icon texture. A label name ending in
	/// "Texture" gets a UITexture and any other name gets a UILabel, so GunBag's "BulletTexture" is
	/// a texture and its "Capasity" is a label.
	/// </summary>
	static void Row(string prefab, params string[] labels)
	{
		GameObject row = Prefab("Prefab/PrefabItem/" + prefab);
		row.AddComponent<UIButtonMessage>().functionName = "ItemClick";
		Child(row, "Equiped");
		Child<UIButtonMessage>(row, "+").functionName = "AddClick";
		Child<UIButtonMessage>(row, "-").functionName = "DelClick";
		Child<UITexture>(row, "Texture");
		foreach (string label in labels)
			if (label.EndsWith("Texture")) Child<UITexture>(row, label); else Child<UILabel>(row, label);
	}

	/// <summary>
	/// Gives the name of the texture shown in a slot's icon, which is how the checks tell which
	/// item sits in that slot.
	/// </summary>
	static string Icon(GameObject slot)
	{
		return slot.transform.FindChild("Texture").GetComponent<UITexture>().mainTexture.name;
	}

	[Fact]
	public void TheBagListsOwnedItemsAndEquipsThemIntoTheSlots()
	{
		BagWindowPrefab();
		MenuWithPlayer(20, 0, 0);
		// Gun 3 is saved with BuyFlag 0, so it is in the bag data but must get no row in the list.
		DB_Bag notBought = Entry(DB_Bag_Type.GunWeapon, 3, 0);
		notBought.BuyFlag = 0;
		SaveBag(Entry(DB_Bag_Type.GunWeapon, 1, 0), Magazine(1, 4, 12),
			Entry(DB_Bag_Type.GunWeapon, 2, 0), Magazine(2, 4, 6), notBought,
			Entry(DB_Bag_Type.GunWeapon, 5, 0), Magazine(5, 3, 30), Entry(DB_Bag_Type.GunWeapon, 7, 0), Magazine(7, 9, 2),
			Entry(DB_Bag_Type.MeleeWeapon, 1, 100), Entry(DB_Bag_Type.MeleeWeapon, 2, 50),
			Entry(DB_Bag_Type.ThrowWeapon, 1, 1), Entry(DB_Bag_Type.ThrowWeapon, 2, 12),
			Entry(DB_Bag_Type.Prop, 1, 3), Entry(DB_Bag_Type.Prop, 2, 1));
		// These keys are written before the first frame, so the bag reads them when it opens.
		PlayerPrefs.SetInt("FirstGun", 2);
		PlayerPrefs.SetInt("FirstMelee", 2);
		Engine.Frame();
		UIBag.Instance.Show();
		Engine.Frame();

		// The window is looked up under the UI root, so these checks run against the copy the bag
		// made from the prefab, not against the object BagWindowPrefab returned.
		UIBagWindow bag = GameObject.Find("UI Root/Camera/UI/UIBagWindow").GetComponent<UIBagWindow>();
		Assert.Equal("bag", GameObject.Find("BackgroundMusic").audio.clip.name);
		Assert.False(bag.m_NewUnlock.activeSelf);
		Transform list = bag.m_bagParent;
		// Guns open first; gun 3 was never bought and gets no row.
		Assert.True(bag.m_gunSwitchButtom.activeSelf);
		// Rows are named by item id padded to two digits, so gun 1 becomes "01".
		Assert.Equal(new[] { "01", "02", "05", "07" }, Names(list));
		Assert.Equal("12x[FFFF00]∞", Label(list.FindChild("01"), "Capasity"));
		Assert.Equal("6x[FFFF00]4", Label(list.FindChild("02"), "Capasity"));
		Assert.True(Shown(list.FindChild("01"), "Equiped"));
		Assert.True(Shown(list.FindChild("02"), "Equiped"));
		Assert.False(Shown(list.FindChild("05"), "Equiped"));
		Assert.Equal("revolver", Icon(bag.m_smallGunListBag[0]));
		Assert.False(bag.m_smallGunListBag[1].transform.FindChild("Texture").gameObject.activeSelf);

		// Gun 5 into the free second slot; gun 7 finds both slots taken.
		UICamera.Click(list.FindChild("05").gameObject);
		UICamera.Click(list.FindChild("05").FindChild("+").gameObject);
		Assert.True(Shown(list.FindChild("05"), "Equiped"));
		Assert.Equal("ak47", Icon(bag.m_smallGunListBag[1]));
		Assert.Equal(5, PlayerPrefs.GetInt("SecondGun"));
		UICamera.Click(list.FindChild("07").gameObject);
		UICamera.Click(list.FindChild("07").FindChild("+").gameObject);
		Assert.Equal("Bag is full!", Messages()[Messages().Count - 1]);
		Assert.False(Shown(list.FindChild("07"), "Equiped"));

		// Gun 2 off from its row, gun 5 off from its slot.
		UICamera.Click(list.FindChild("02").gameObject);
		UICamera.Click(list.FindChild("02").FindChild("-").gameObject);
		// A slot is selected by clicking it, and its SmallSuppliesBagDel button then sends
		// SmallBagDelClick to the window, which unequips the item.
		UICamera.Click(bag.m_smallGunListBag[1]);
		UICamera.Click(bag.m_smallGunListBag[1].transform.FindChild("SmallSuppliesBagDel").gameObject);
		Assert.False(Shown(list.FindChild("02"), "Equiped"));
		Assert.False(Shown(list.FindChild("05"), "Equiped"));
		Assert.False(bag.m_smallGunListBag[0].transform.FindChild("Texture").gameObject.activeSelf);
		Assert.False(bag.m_smallGunListBag[1].transform.FindChild("Texture").gameObject.activeSelf);
		// The default of -1 shows that unequipping writes 0 to the key rather than deleting it.
		Assert.Equal(0, PlayerPrefs.GetInt("FirstGun", -1));
		Assert.Equal(0, PlayerPrefs.GetInt("SecondGun", -1));

		// The melee slot opens the melee list; the machete comes off.
		Assert.Equal("machete", Icon(bag.m_smallMeleeListBag[0]));
		// Clicking a melee slot switches the list to melee items, so rows "01" and "02" now stand
		// for the two melee weapons.
		UICamera.Click(bag.m_smallMeleeListBag[0]);
		Assert.Equal(new[] { "01", "02" }, Names(list));
		Assert.Equal("50", Label(list.FindChild("02"), "Capasity"));
		UICamera.Click(bag.m_smallMeleeListBag[0].transform.FindChild("SmallSuppliesBagDel").gameObject);
		Assert.False(Shown(list.FindChild("02"), "Equiped"));
		Assert.Equal(0, PlayerPrefs.GetInt("FirstMelee", -1));

		// Switches the list to throwing weapons. Row "02" is then throw 2, saved with 12 in the
		// entry.
		bag.OpenThrowBag();
		Assert.Equal("12", Label(list.FindChild("02"), "MagazineNum"));
		UICamera.Click(list.FindChild("02").gameObject);
		UICamera.Click(list.FindChild("02").FindChild("+").gameObject);
		Assert.Equal("knife", Icon(bag.m_smallThrowListBag[0]));
		Assert.Equal(2, PlayerPrefs.GetInt("FirstThrow"));

		// Supplies have one slot: the bandage goes in, the medkit finds it full.
		bag.OpenSuppliseBag();
		Assert.Equal("+30 x [FFFF00]3", Label(list.FindChild("01"), "MagazineNum"));
		UICamera.Click(list.FindChild("01").gameObject);
		UICamera.Click(list.FindChild("01").FindChild("+").gameObject);
		Assert.True(bag.m_smallSuppliesBag.activeSelf);
		Assert.Equal("bandage", bag.m_smallSuppliesBag.GetComponent<UITexture>().mainTexture.name);
		Assert.Equal("+30", bag.m_BloodLabel.text);
		Assert.Equal(1, PlayerPrefs.GetInt("FirstSupplies"));
		UICamera.Click(list.FindChild("02").gameObject);
		UICamera.Click(list.FindChild("02").FindChild("+").gameObject);
		Assert.Equal(2, Messages().FindAll(m => m == "Bag is full!").Count);
		// The single supplies slot is driven by the window's own methods, called directly here.
		// The first call shows its delete button and the second empties the slot.
		bag.SmallSuppliesBagClick();
		Assert.True(bag.m_smallSuppliesBagDel.activeSelf);
		bag.SmallSuppliesBagDelClick();
		Assert.False(bag.m_smallSuppliesBag.activeSelf);
		Assert.False(Shown(list.FindChild("01"), "Equiped"));
		Assert.Equal(0, PlayerPrefs.GetInt("FirstSupplies", -1));
	}

	/// <summary>
	/// The names are sorted ordinally so that the check does not depend on the order in which the
	/// grid holds its rows.
	/// </summary>
	static string[] Names(Transform list)
	{
		List<string> names = new List<string>();
		foreach (Transform row in list) names.Add(row.name);
		names.Sort(System.StringComparer.Ordinal);
		return names.ToArray();
	}
}
