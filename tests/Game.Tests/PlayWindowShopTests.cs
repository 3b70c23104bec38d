// Jobs 31 (medkit) and 32 (quick shops): the level's play window with its supplies slot and the
// four quick-buy pop-ups, built as the level scene holds them.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayWindowShopTests : GameTest
{
	static T Shop<T>(UIPlayWindow play) where T : Component
	{
		T shop = SceneChild(play.gameObject, typeof(T).Name).AddComponent<T>();
		Wire(shop, SceneChild);
		typeof(T).GetField("mPlayWindow").SetValue(shop, play);
		shop.gameObject.SetActive(false);
		return shop;
	}

	// The level (GameTest.PlayLevel) with the play window's four quick shops, its heal box and the
	// double-barrelled gun (MainType 3: kick position, reload rotation and position).
	internal static UIPlayWindow Level()
	{
		GameObject blood = Prefab("Prefab/UI/UIShowAddBlood");
		Wire(blood.AddComponent<UIMessageBoxWindow>());
		Child<UILabel>(blood, "Label");
		GameObject gun = Prefab("Prefab/Gun/doublebarrel");
		gun.AddComponent<TweenPosition>(); gun.AddComponent<TweenRotation>(); gun.AddComponent<TweenPosition>();
		UIPlayWindow play = PlayLevel();
		play.mGunSmallShop = Shop<UIGunSmallShop>(play);
		play.mThrowShop = Shop<UIThrowSmallShop>(play);
		play.mMeleeSmallShopObj = Shop<UIMeleeSmallShop>(play).gameObject;
		play.mSuppliesShopObj = Shop<UISuppliseSmallShop>(play).gameObject;
		return play;
	}

	[Fact]
	public void AMedkitHealsByItsBloodNumUpToFullAndTheUseIsSaved()
	{
		PlayerPrefs.SetInt("FirstSupplies", 2);   // Medkit, BloodNum 80
		UIPlayWindow play = Level();
		UIBagData.AddPropById(UIBagData.GetPropById(2).GoodsId, 2);
		Engine.Frame();
		Assert.Equal("2", play.mSuppliesOneNumLabel.text);
		play.SupplieOneClick();   // at full health: nothing used
		Assert.Equal("2", play.mSuppliesOneNumLabel.text);

		play.DelBlood(90);
		Assert.Equal("10/100", play.mPlayerBloodLabel.text);
		play.SupplieOneClick();
		Assert.Equal("90/100", play.mPlayerBloodLabel.text);
		play.SupplieOneClick();   // 90 + 80 stops at the full 100
		Assert.Equal("100/100", play.mPlayerBloodLabel.text);
		Assert.Equal("0", play.mSuppliesOneNumLabel.text);
		UIBagData.Clear();   // read back from the save
		Assert.Equal(0, UIBagData.GetPropById(2).ChildNum);
	}

	[Fact]
	public void EachQuickShopStopsTimeWhileOpenAndBuysForItsCurrency()
	{
		PlayerPrefs.SetInt("FirstGun", 7);       // Double Barrel: magazines for 2 diamonds
		PlayerPrefs.SetInt("FirstThrow", 2);     // Throwing Knife: 20 gold
		PlayerPrefs.SetInt("FirstMelee", 2);     // Machete: durability 50, repair 5 gold a point
		PlayerPrefs.SetInt("FirstSupplies", 1);  // Bandage: 50 gold
		UIPlayWindow play = Level();
		UIBagData.AddGun(7);
		UIBagData.AddMeleeWeapon(2);
		UIBagData.SetMeleeWeaponById(2, 1, 46);
		UIBagData.GetPropById(1);
		Engine.Frame();

		play.BuyMagazine();
		UIGunSmallShop gunShop = play.mGunSmallShop;
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("deamond", gunShop.m_PriceIcon.spriteName);
		string before = gunShop.mMagazineNumLabel.text;
		gunShop.BuyOne();   // no diamonds yet
		Assert.Equal("Diamonds is not enough", Messages().Last());
		UIPlayerData.AddDiamonds(5);
		UIPlayerData.AddGold(200);
		gunShop.BuyOne();
		Assert.Equal((int.Parse(before) + 1).ToString(), gunShop.mMagazineNumLabel.text);
		Assert.Equal(3, UIPlayerData.GetDiamonds());
		gunShop.CloseShop();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(gunShop.gameObject.activeSelf);

		play.OpenThrowShop();
		Assert.Equal(0f, Time.timeScale);
		play.mThrowShop.BuyOne();
		Assert.Equal("1", play.mThrowShop.mCurrentThrowNumLabel.text);
		Assert.Equal("1", play.mThrowNumLabel.text);
		play.mThrowShop.CloseShop();

		play.OpenMeleeSmallShop();
		UIMeleeSmallShop meleeShop = play.mMeleeSmallShopObj.GetComponent<UIMeleeSmallShop>();
		Assert.Equal("20", meleeShop.mNeedMoneyLabel.text);   // 4 points missing at 5 gold
		meleeShop.BuyOne();   // repairs in full and closes by itself
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("50/[FFFF00]50", play.m_throwLabel.text);
		Assert.Equal(200 - 20 - 20, UIPlayerData.GetGold());

		play.SupplieBuyOne();
		UISuppliseSmallShop supplies = play.mSuppliesShopObj.GetComponent<UISuppliseSmallShop>();
		Assert.Equal(0f, Time.timeScale);
		supplies.BuyOne();   // level 1 carries at most one
		supplies.BuyOne();
		Assert.Equal("Can not buy more!\nYour level is not enough.", Messages().Last());
		Assert.Equal("1", play.mSuppliesOneNumLabel.text);
		Assert.Equal(110, UIPlayerData.GetGold());
		supplies.CloseShop();
		Assert.Equal(1f, Time.timeScale);
		UIBagData.Clear();   // the buys are in the save
		Assert.Equal(1, UIBagData.GetPropById(1).ChildNum);
		Assert.Equal(50, UIBagData.GetMeleeWeaponById(2).ChildNum);
	}
}
