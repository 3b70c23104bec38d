using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LoadoutRulesTests : LoadoutTest
{
	static int[] Ids(List<DB_Bag> bags)
	{
		return bags.ConvertAll(b => b.GoodsId).ToArray();
	}

	[Fact]
	public void ANewBagHoldsTheStarterKitWhichIsSavedAsXuWithTheFirstChangeAndReadBack()
	{
		Database();
		Assert.Equal(new[] { 1 }, Ids(UIBagData.GetAllGunBag()));
		// The pistol's four spare magazines of its 12 rounds, the bat at its full 100 durability,
		// the brick.
		Assert.Equal(4, UIBagData.GetGunMagazineById(1).GoodsNum);
		Assert.Equal(12, UIBagData.GetGunMagazineById(1).ChildNum);
		Assert.Equal(100, UIBagData.GetAllMeleeBag()[0].ChildNum);
		Assert.Equal(new[] { 1 }, Ids(UIBagData.GetAllThrowBag()));
		Assert.Empty(UIBagData.GetAllSuppliseBag());
		Assert.False(PlayerPrefs.HasKey("xu"));

		// Buying the revolver saves the kit with it: magazines are its total 5 less the loaded one.
		UIBagData.AddGun(2);
		Assert.Equal(1, SavedBag(DB_Bag_Type.GunWeapon, 1).BuyFlag);
		Assert.Equal(100, SavedBag(DB_Bag_Type.ThrowWeapon, 1).GoodsNum);
		Assert.Equal(4, SavedBag(DB_Bag_Type.GunMagazine, 2).GoodsNum);
		Assert.Equal(6, SavedBag(DB_Bag_Type.GunMagazine, 2).ChildNum);

		// A later start reads "xu" back, each kind sorted by id, and builds no second kit.
		SaveBag(Entry(DB_Bag_Type.ThrowWeapon, 3, 5), Entry(DB_Bag_Type.GunWeapon, 2, 0), Magazine(2, 4, 6),
			Entry(DB_Bag_Type.ThrowWeapon, 1, 1), Entry(DB_Bag_Type.GunWeapon, 1, 0));
		UIBagData.Clear();
		Assert.Equal(new[] { 1, 2 }, Ids(UIBagData.GetAllGunBag()));
		Assert.Equal(new[] { 1, 3 }, Ids(UIBagData.GetAllThrowBag()));
		Assert.Equal(5, UIBagData.GetThrowWeaponById(3).ChildNum);
		Assert.Null(UIBagData.GetGunMagazineById(1));
		Assert.Empty(UIBagData.GetAllMeleeBag());
	}

	[Fact]
	public void IdOneIsAlwaysEquippedBesideTheTwoSavedSlotsAndTheSingleSuppliesSlot()
	{
		PlayerPrefs.SetInt("SecondThrow", 3);
		Assert.True(EquipedManager.CheckEquipedGun(1));
		Assert.True(EquipedManager.CheckEquipedThrow(1));
		Assert.True(EquipedManager.CheckEquipedMelee(1));
		Assert.True(EquipedManager.CheckEquipedThrow(3));
		Assert.False(EquipedManager.CheckEquipedSupplise(1));
		Assert.Equal(1, EquipedManager.GetGun(2));

		// Id 1 sits outside the two slots: it cannot be taken off, and loading it fills a slot.
		Assert.False(EquipedManager.UnloadGun(1));
		Assert.True(EquipedManager.CheckEquipedGun(1));
		Assert.True(EquipedManager.LoadGun(1));
		Assert.True(EquipedManager.LoadGun(4));
		Assert.False(EquipedManager.LoadGun(6));
		Assert.Equal(1, PlayerPrefs.GetInt("FirstGun"));
		Assert.Equal(4, PlayerPrefs.GetInt("SecondGun"));
		Assert.True(EquipedManager.UnloadGun(1));
		Assert.Equal(0, PlayerPrefs.GetInt("FirstGun", -1));
		Assert.True(EquipedManager.CheckEquipedGun(1));

		Assert.True(EquipedManager.LoadSupplies(2));
		Assert.False(EquipedManager.LoadSupplies(3));
		Assert.False(EquipedManager.UnloadSupplies(3));
		Assert.True(EquipedManager.UnloadSupplies(2));
		Assert.Equal(0, PlayerPrefs.GetInt("FirstSupplies", -1));
	}
}
