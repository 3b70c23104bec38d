/*
 * Opens the shop's throw tab for a level-4 player holding 150 gold and 98 throwing knives. It then
 * checks each row's marks, the 99 cap on a stack, the gold check on a purchase, and what the save
 * and the player bar show afterwards.
 */
using UnityEngine;
using Xunit;

public class ThrowShopTests : LoadoutTest
{
	static void ThrowWindowPrefab()
	{
		UIThrowWeaponLogic logic = Prefab("Prefab/UI/UIThrowWeapon").AddComponent<UIThrowWeaponLogic>();
		// The rows go in the grid of the list's scroll panel.
		logic.mPanelScrollView = Child<UIScrollView>(logic.gameObject, "Panel");
		logic.mGrid = Child<UIGrid>(logic.mPanelScrollView.gameObject, "Grid");
		// Rows are created under the grid itself, so the grid's childCount counts the listed
		// throwables.
		logic.m_ThrowParentPrefab = logic.mGrid.gameObject;
		Wire(logic);
		ShopRow("Prefab/PrefabItem/ThrowShopItem");
	}

	[Fact]
	public void TheThrowTabListsTheThrowablesAndBuysOneAtATimeUpToNinetyNine()
	{
		ThrowWindowPrefab();
		// Level 4: the knife (2) and grenade (3) are open, the pipe bomb (4) opens at level 10.
		MenuWithPlayer(4, 150, 0);
		SaveBag(Entry(DB_Bag_Type.ThrowWeapon, 2, 98));
		PlayerPrefs.SetInt("FirstThrow", 3);
		Engine.Frame();
		UIMenuShop.Instance.Show();
		UIMenuShop.Instance.m_MenuManager.ThrowShop();
		Engine.Frame();

		UIThrowWeaponLogic shop = GameObject.Find("UI Root/Camera/UI/UIThrowWeapon").GetComponent<UIThrowWeaponLogic>();
		Assert.True(shop.transform.parent.FindChild("Menu").GetComponent<MenuManager>().m_ThrowSelectBackGround.activeSelf);
		Transform grid = shop.mGrid.transform;
		// The pipe bomb is above the player's level but still gets a row, shown locked, which
		// makes four rows in all.
		Assert.Equal(4, grid.childCount);
		// The brick opens the window: unlimited, nothing to buy.
		Assert.Equal("Brick", shop.mWeaponName.text);
		Assert.Equal("∞", shop.mCurrentThrowNumLabel.text);
		Assert.False(shop.BuyOneObj.activeSelf);
		Transform knife = grid.FindChild("2"), grenade = grid.FindChild("3"), bomb = grid.FindChild("4");
		Assert.Equal("Throwing Knife", Label(knife, "Name"));
		Assert.False(Shown(knife, "NewUnLock"));
		Assert.True(Shown(grenade, "NewUnLock"));
		Assert.True(Shown(grenade, "Equiped"));
		Assert.True(Shown(grid.FindChild("1"), "Equiped"));
		Assert.False(Shown(knife, "Equiped"));
		Assert.True(Shown(bomb, "Lock"));
		Assert.Equal("10", Label(bomb, "Level"));
		Assert.Equal("deamond", bomb.FindChild("Icon").GetComponent<UISprite>().spriteName);

		// Each BuyOne adds a single knife; at 99 a further one is refused with a message and the
		// count stays.
		UICamera.Click(knife.gameObject);
		Assert.Equal("98", shop.mCurrentThrowNumLabel.text);
		shop.BuyOne();
		Assert.Equal("99", shop.mCurrentThrowNumLabel.text);
		shop.BuyOne();
		Assert.Equal("99", shop.mCurrentThrowNumLabel.text);
		Assert.Equal("The item number is the largest!", Messages()[Messages().Count - 1]);

		UICamera.Click(grenade.gameObject);
		Assert.Equal("Grenade", shop.mWeaponName.text);
		Assert.Equal("100", shop.mUnitPriceLabel.text);
		Assert.Equal("coin", shop.mUnitPriceIcon.spriteName);
		Assert.Equal("150", shop.mDamageUILabel.text);
		// The third argument is the decimal precision, so the slider value must match 0.6 to three
		// places.
		Assert.Equal(0.6f, shop.mRangeSlider.value, 3); // area 60 of 100
		Assert.Equal("0", shop.mCurrentThrowNumLabel.text);
		shop.BuyOne();
		Assert.Equal("1", shop.mCurrentThrowNumLabel.text);
		// Gold trace: 150 - 20 for the knife leaves 130, and the grenade's 100 leaves 30, which is
		// under 100, so this buy fails.
		shop.BuyOne();
		Assert.Equal("Gold is not enough", Messages()[Messages().Count - 1]);
		Assert.Equal("1", shop.mCurrentThrowNumLabel.text);

		// 150 - 20 for the knife - 100 for the grenade.
		Assert.Equal(30, SavedPlayer().Gold);
		// The bar's gold label follows the saved gold.
		Assert.Equal("30", GameObject.Find("UI Root/Camera/UI/UIPlayerWindow").GetComponent<UIPlayerWindow>().mGoldLabel.text);
		Assert.Equal(99, SavedBag(DB_Bag_Type.ThrowWeapon, 2).ChildNum);
		Assert.Equal(1, SavedBag(DB_Bag_Type.ThrowWeapon, 3).ChildNum);

		// Selecting a locked row shows the lock and hides the buy button.
		UICamera.Click(bomb.gameObject);
		Assert.True(shop.mWeaponObjLock.activeSelf);
		Assert.False(shop.BuyOneObj.activeSelf);
	}
}
