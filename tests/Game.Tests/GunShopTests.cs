/*
 * Drives the gun shop window through one purchase run, starting with gun 7 saved at upgrade level
 * 11. It checks the list rows' equip, lock, price-icon and level marks. It then buys and refills
 * the Revolver, upgrades it, fails to afford gun 3, and buys the Double Barrel with diamonds
 * before failing its upgrade under a fixed seed. Each result is read from both the window's labels
 * and the saves, so the two must agree. Every step spends from one purse, so later gold and
 * diamond checks count all earlier purchases.
 */
using UnityEngine;
using Xunit;

public class GunShopTests : ShopTest
{
	[Fact]
	public void TheGunShopListsLocksBuysRefillsAndUpgradesGuns()
	{
		// Set before the shop opens, so row 7 shows "+11" and its later upgrade is priced and
		// rolled at level 11.
		PlayerPrefs.SetInt("GunWeapons7", 11);
		ShopScene(12, 1200, 800).ToShop();
		Engine.Frame();
		UIGunWeaponWindow shop = UI("UIWeaponWindow").GetComponent<UIGunWeaponWindow>();
		UIAttributeLogic stats = shop.mAttributeLogic;
		Assert.Equal(15, shop.mGunItemParentPrefab.transform.childCount);
		Assert.Equal("Pistol", shop.mWeaponName.text);
		Assert.Equal("12x[FFFF00]∞", shop.m_bullet_information.text);
		Assert.True(Row(shop, "1").transform.FindChild("Equiped").gameObject.activeSelf);
		Assert.False(Row(shop, "2").transform.FindChild("Lock").gameObject.activeSelf);
		Assert.Equal("coin", Row(shop, "2").transform.FindChild("Icon").GetComponent<UISprite>().spriteName);
		Assert.Equal("deamond", Row(shop, "7").transform.FindChild("Icon").GetComponent<UISprite>().spriteName);
		Assert.Equal("+11", Row(shop, "7").transform.FindChild("WeaponLevel").GetComponent<UILabel>().text);
		Assert.True(Row(shop, "13").transform.FindChild("Lock").gameObject.activeSelf);
		Assert.Equal("40", Row(shop, "13").transform.FindChild("Level").GetComponent<UILabel>().text);

		// Revolver: 800 gold, 6 rounds a magazine, 5 magazines with the gun.
		UICamera.Click(Row(shop, "2"));
		Assert.Equal("Revolver", shop.mWeaponName.text);
		Assert.Equal("800", shop.mBuyMoneyLabel.text);
		Assert.Equal("6x[FFFF00]5", shop.m_bullet_information.text);
		Assert.Equal("45", stats.mDamageUILabel.text);
		Assert.Equal("120", stats.mSpeedUILabel.text);
		Assert.False(stats.mDamageSliderEnchance.gameObject.activeSelf);
		Assert.False(UIBagData.CheckBuyWeaponById(2));
		shop.Buy();
		Assert.True(UIBagData.CheckBuyWeaponById(2));
		Assert.False(shop.mBuyObj.activeSelf);
		Assert.True(shop.mHaveLabelObj.activeSelf);
		Assert.Equal("6x[FFFF00]4", shop.m_bullet_information.text);
		Assert.Equal(1, SavedBag(DB_Bag_Type.GunWeapon, 2).BuyFlag);
		shop.BuyMagazine();
		Assert.Equal("6x[FFFF00]5", shop.m_bullet_information.text);
		Assert.Equal(5, SavedBag(DB_Bag_Type.GunMagazine, 2).GoodsNum);
		// Buying a gun again keeps its magazines.
		UIBagData.AddGun(2);
		Assert.Equal(5, SavedBag(DB_Bag_Type.GunMagazine, 2).GoodsNum);
		// Only the gold spent on the revolver and its magazine is gone here; the re-add just
		// before it charges nothing further.
		Assert.Equal("380", UI("UIPlayerWindow").GetComponent<UIPlayerWindow>().mGoldLabel.text);

		// An upgrade from level 0 always succeeds: 200 gold, damage 45 + 10%.
		shop.Enchance();
		Assert.Contains("Upgrade succeeded", Messages());
		Assert.Equal(1, PlayerPrefs.GetInt("GunWeapons2"));
		Assert.Equal("+1", shop.mGunLevelLabel.text);
		// Ten percent of 45 is 4.5, shown as +4.
		Assert.Equal("+4", stats.mDamageUILabelEnchance.text);
		Assert.True(stats.mDamageSliderEnchance.gameObject.activeSelf);

		UICamera.Click(Row(shop, "3"));
		shop.Buy();
		Assert.Contains("Gold is not enough", Messages());
		Assert.Equal(0, SavedBag(DB_Bag_Type.GunWeapon, 3).BuyFlag);
		// The refused buy charges nothing: 380 less the 200 for the upgrade leaves 180.
		Assert.Equal(180, SavedPlayer().Gold);

		// Double Barrel: 50 diamonds; at level 11 an upgrade costs 10 x 66 diamonds.
		UICamera.Click(Row(shop, "7"));
		Assert.Equal("deamond", shop.mBuyMoneyIcon.spriteName);
		shop.Buy();
		Assert.Equal("660", shop.mGunUpgradePriceLabel.text);
		Assert.Equal("deamond", shop.mGunUpgradeIcon.spriteName);
		// Upgrades from level 11 fail 93% of the time; this seed's rolls fail.
		Random.seed = 1;
		shop.Enchance();
		Assert.Contains("Upgrade failed", Messages());
		Assert.Equal("+11", shop.mGunLevelLabel.text);
		Assert.Equal(11, PlayerPrefs.GetInt("GunWeapons7"));
		// 800 diamonds less 50 for the gun and 660 for the upgrade leaves 90, so a failed upgrade
		// is still paid for.
		Assert.Equal(90, SavedPlayer().Diamonds);

		UICamera.Click(Row(shop, "13"));
		Assert.Equal("Heavy Gatling", shop.mWeaponName.text);
		// A locked row (level 40) shows neither the buy button nor the owned label.
		Assert.False(shop.mBuyObj.activeSelf);
		Assert.False(shop.mHaveLabelObj.activeSelf);
	}
}
