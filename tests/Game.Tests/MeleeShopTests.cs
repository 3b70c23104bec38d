/*
 * Drives the melee tab from the menu scene through a purchase, two repairs and an upgrade,
 * checking the window's labels and the saved player and bag after each step. The gold carries from
 * step to step. It starts at 3000, drops to 1500 after the Machete, 1450 after the repair, and
 * 1150 after the upgrade, and 1150 is too little for row 3. Each step relies on the one before it,
 * so changing a price or an order changes the later assertions.
 */
using UnityEngine;
using Xunit;

public class MeleeShopTests : ShopTest
{
	[Fact]
	public void TheMeleeShopBuysRepairsAndUpgradesWeapons()
	{
		// A level-8 player: row 3 is open at that level while row 4 needs level 15, as its label
		// shows.
		ShopScene(8, 3000, 0).ToShop();
		// The title opens the gun tab first, and the melee window only exists after the next
		// frame.
		UI("Menu").GetComponent<MenuManager>().OpenMeleeShop();
		Engine.Frame();
		UIMeleeWeaponLogic shop = UI("UIMeleeWeapon").GetComponent<UIMeleeWeaponLogic>();
		Assert.Equal("Baseball Bat", shop.mWeaponName.text);
		Assert.Equal("∞", shop.m_durable.text);
		Assert.False(shop.m_Upgrade.activeSelf);
		// Rows are named by weapon id, and the bat in row 1 is the one equipped at the start.
		Assert.True(Row(shop, "1").transform.FindChild("Equiped").gameObject.activeSelf);
		Assert.False(Row(shop, "3").transform.FindChild("Lock").gameObject.activeSelf);
		Assert.True(Row(shop, "4").transform.FindChild("Lock").gameObject.activeSelf);
		Assert.Equal("15", Row(shop, "4").transform.FindChild("Level").GetComponent<UILabel>().text);

		// Machete: 1500 gold, 50 durability, repair 5 gold a point, upgrade 300 gold.
		UICamera.Click(Row(shop, "2"));
		Assert.Equal("Machete", shop.mWeaponName.text);
		Assert.True(shop.mBuyObj.activeSelf);
		Assert.Equal("1500", shop.mBuyMoneyLabel.text);
		Assert.Equal("50", shop.m_durable.text);
		Assert.Equal("60", shop.mDamageUILabel.text);
		shop.Buy();
		Assert.False(shop.mBuyObj.activeSelf);
		Assert.True(shop.m_Upgrade.activeSelf);
		Assert.Equal("300", shop.m_UpgradePriceLabel.text);
		// The purchase reaches the save, not only the window: 3000 - 1500 leaves 1500 gold.
		Assert.Equal(1, SavedBag(DB_Bag_Type.MeleeWeapon, 2).BuyFlag);
		Assert.Equal(1500, SavedPlayer().Gold);

		// At full durability a repair costs nothing; after 10 blows it costs 50.
		shop.BuyMagazine();
		Assert.Equal(1500, SavedPlayer().Gold);
		// Each call takes one point of durability from weapon 2, so 10 calls leave it 10 short of
		// 50.
		for (int i = 0; i < 10; i++) UIBagData.DelMeleeChildById(2);
		shop.BuyMagazine();
		// Ten missing points at 5 gold a point cost 50: 1500 - 50 = 1450, and durability is full
		// again.
		Assert.Equal(1450, SavedPlayer().Gold);
		Assert.Equal(50, SavedBag(DB_Bag_Type.MeleeWeapon, 2).ChildNum);

		// The upgrade's 300 gold takes 1450 to 1150, which the player bar shows, and the level is
		// saved under "MeleeWeapons" plus the id.
		shop.Enchance();
		Assert.Contains("Upgrade succeeded", Messages());
		Assert.Equal(1, PlayerPrefs.GetInt("MeleeWeapons2"));
		Assert.Equal("+1", shop.m_lvLabel.text);
		Assert.Equal("+6", shop.mDamageUILabelEnchance.text);
		Assert.Equal("1150", UI("UIPlayerWindow").GetComponent<UIPlayerWindow>().mGoldLabel.text);

		// 1150 gold is short of row 3's price, so the buy is refused and its BuyFlag stays 0.
		UICamera.Click(Row(shop, "3"));
		shop.Buy();
		Assert.Contains("Gold is not enough", Messages());
		Assert.Equal(0, SavedBag(DB_Bag_Type.MeleeWeapon, 3).BuyFlag);

		// Row 4 is above level 8, so its lock shows and the buy button is hidden.
		UICamera.Click(Row(shop, "4"));
		Assert.Equal("Katana", shop.mWeaponName.text);
		Assert.True(shop.mWeaponObjLock.activeSelf);
		Assert.False(shop.mBuyObj.activeSelf);
	}
}
