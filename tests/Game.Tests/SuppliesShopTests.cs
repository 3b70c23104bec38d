using UnityEngine;
using Xunit;

public class SuppliesShopTests : LoadoutTest
{
	static void SuppliesWindowPrefab()
	{
		UISuppliesLogic logic = Prefab("Prefab/UI/UISuppliesWindow").AddComponent<UISuppliesLogic>();
		// The rows go in the grid of the list's scroll panel.
		logic.mPanelScrollView = Child<UIScrollView>(logic.gameObject, "Panel");
		logic.mGrid = Child<UIGrid>(logic.mPanelScrollView.gameObject, "Grid");
		logic.mSuppliseParent = logic.mGrid.gameObject;
		Wire(logic);
		ShopRow("Prefab/PrefabItem/SuppliesShopItem");
	}

	[Fact]
	public void TheSuppliesTabCountsTotalsAndBuysWithGoldOrDiamonds()
	{
		SuppliesWindowPrefab();
		MenuWithPlayer(8, 400, 25);
		SaveBag(Entry(DB_Bag_Type.Prop, 1, 4));
		PlayerPrefs.SetInt("FirstSupplies", 2);
		Engine.Frame();
		UIMenuShop.Instance.Show();
		UIMenuShop.Instance.m_MenuManager.SuppliseShop();
		Engine.Frame();

		UISuppliesLogic shop = GameObject.Find("UI Root/Camera/UI/UISuppliesWindow").GetComponent<UISuppliesLogic>();
		Transform grid = shop.mGrid.transform;
		// The field ration (4) is not for sale: only the three BuyEnable props get a row.
		Assert.Equal(3, grid.childCount);
		Assert.Null(grid.FindChild("4"));
		Assert.True(Shown(grid.FindChild("2"), "Equiped"));
		Assert.False(Shown(grid.FindChild("1"), "Equiped"));
		Assert.False(Shown(grid.FindChild("1"), "NewUnLock"));
		Assert.True(Shown(grid.FindChild("3"), "NewUnLock"));
		Assert.Equal("deamond", grid.FindChild("3").FindChild("Icon").GetComponent<UISprite>().spriteName);
		// The bandage opens the window, with the four saved.
		Assert.Equal("Bandage", shop.mWeaponName.text);
		Assert.Equal("+30", shop.m_BloodNumLabel.text);
		Assert.Equal("4", shop.mCurrentThrowNumLabel.text);

		shop.AddOne();
		shop.AddOne();
		shop.AddOne();
		shop.DelOne();
		Assert.Equal("2", shop.mNeedNumLabel.text);
		Assert.Equal("100", shop.mNeedMoneyLabel.text);
		// Held, the counter steps once every 0.2 s: 15 frames of 0.02 s give one step.
		shop.StartAdd();
		Engine.Frames(15);
		shop.CloseAdd();
		Engine.Frames(15);
		Assert.Equal("3", shop.mNeedNumLabel.text);
		Assert.Equal("150", shop.mNeedMoneyLabel.text);
		shop.Buy();
		Assert.Equal("7", shop.mCurrentThrowNumLabel.text);
		Assert.Equal("0", shop.mNeedNumLabel.text);
		shop.BuyOne();
		Assert.Equal("8", shop.mCurrentThrowNumLabel.text);
		// Eight held at level 8: no more.
		shop.BuyOne();
		Assert.Equal("Can not buy more!\nYour level is not enough.", Messages()[Messages().Count - 1]);
		Assert.Equal("8", shop.mCurrentThrowNumLabel.text);

		// The large medkit costs diamonds (the grenade, throwable 3, costs gold).
		UICamera.Click(grid.FindChild("3").gameObject);
		Assert.Equal("Large Medkit", shop.mWeaponName.text);
		Assert.Equal("deamond", shop.mUnitPriceIcon.spriteName);
		shop.AddOne();
		shop.AddOne();
		shop.AddOne();
		// Choosing another item starts its count and total over.
		UICamera.Click(grid.FindChild("2").gameObject);
		Assert.Equal("0", shop.mNeedNumLabel.text);
		Assert.Equal("0", shop.mNeedMoneyLabel.text);
		shop.AddOne();
		shop.Buy();
		UICamera.Click(grid.FindChild("3").gameObject);
		shop.AddOne();
		shop.AddOne();
		shop.Buy();
		Assert.Equal("2", shop.mCurrentThrowNumLabel.text);
		shop.BuyOne();
		Assert.Equal("Diamonds is not enough", Messages()[Messages().Count - 1]);
		Assert.Equal("2", shop.mCurrentThrowNumLabel.text);

		// 400 - 150 - 50 gold for bandages - 150 for a medkit; 25 - 20 diamonds for two large medkits.
		DB_Player player = SavedPlayer();
		Assert.Equal(50, player.Gold);
		Assert.Equal(5, player.Diamonds);
		Assert.Equal(8, SavedBag(DB_Bag_Type.Prop, 1).ChildNum);
		Assert.Equal(1, SavedBag(DB_Bag_Type.Prop, 2).ChildNum);
		Assert.Equal(2, SavedBag(DB_Bag_Type.Prop, 3).ChildNum);
	}
}
