using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The shop screens' prefabs, built as Unity's prefab files hold them, and the menu scene they
/// open in; the saves the shops write, read back.
/// </summary>
public abstract class ShopTest : GameTest
{
	/// <summary>Every window field that names a widget or object gets a child of that name holding it.</summary>
	protected static T Window<T>(string path) where T : MonoBehaviour
	{
		T window = Prefab(path).AddComponent<T>();
		Wire(window);
		return window;
	}

	/// <summary>
	/// A player saved with this level and money, the title, menu, player bar, message box and the
	/// four tab windows' prefabs (gun and melee with their rows), then MenuSence's first frame.
	/// </summary>
	protected static UIStartMenuWindow ShopScene(int level, int gold, int diamonds)
	{
		SavePlayer(level, gold, diamonds);
		Program.TitlePrefab();
		Window<MenuManager>("Prefab/UI/Menu");
		Window<UIPlayerWindow>("Prefab/UI/UIPlayerWindow");
		Window<UIMessageBoxWindow>("Prefab/UI/UIMessageBox");
		// The gun shop's stats panel is a script of the game's with widgets of its own.
		UIGunWeaponWindow guns = Window<UIGunWeaponWindow>("Prefab/UI/UIWeaponWindow");
		Wire(guns.mAttributeLogic = Child<UIAttributeLogic>(guns.gameObject, "mAttributeLogic"));
		ShopRow("Prefab/PrefabItem/WeaponShopItem");
		Window<UIMeleeWeaponLogic>("Prefab/UI/UIMeleeWeapon");
		ShopRow("Prefab/PrefabItem/MeleeShopItem");
		// The throw and supplies shops, bag and map are other screens: only their windows here.
		Window<UIThrowWeaponLogic>("Prefab/UI/UIThrowWeapon");
		Window<UISuppliesLogic>("Prefab/UI/UISuppliesWindow");
		Window<UIBagWindow>("Prefab/UI/UIBagWindow");
		Window<UIMapWindow>("Prefab/UI/UIMapWindow");
		MenuScene();
		Engine.Frame();
		return GameObject.Find("UI Root/Camera/UI/UIStartMenu").GetComponent<UIStartMenuWindow>();
	}

	protected static GameObject Row(MonoBehaviour shop, string id)
	{
		return shop.GetComponentsInChildren<UIButtonMessage>().Select(b => b.gameObject).Single(g => g.name == id);
	}

}

public class ShopTabsTests : ShopTest
{
	static string[] Open()
	{
		string[] windows = { "UIWeaponWindow", "UIThrowWeapon", "UIMeleeWeapon", "UISuppliesWindow" };
		return windows.Where(w => UI(w) != null).ToArray();
	}

	[Fact]
	public void TheTitleOpensTheGunShopAndEachTabKeepsOneWindowOpen()
	{
		ShopScene(1, 0, 0).ToShop();
		Engine.Frame();
		Assert.Null(UI("UIStartMenu"));
		Assert.NotNull(UI("UIPlayerWindow"));
		Assert.Equal("shop", GameObject.Find("BackgroundMusic").audio.clip.name);
		MenuManager menu = UI("Menu").GetComponent<MenuManager>();
		Assert.Equal(new[] { "UIWeaponWindow" }, Open());
		Assert.True(menu.m_GunSelectBackGround.activeSelf);

		menu.ThrowShop();
		Engine.Frame();
		Assert.Equal(new[] { "UIThrowWeapon" }, Open());
		Assert.True(menu.m_ThrowSelectBackGround.activeSelf);
		Assert.False(menu.m_GunSelectBackGround.activeSelf);

		menu.OpenMeleeShop();
		Engine.Frame();
		Assert.Equal(new[] { "UIMeleeWeapon" }, Open());
		Assert.True(menu.m_MeleeSelectBackGround.activeSelf);

		menu.SuppliseShop();
		Engine.Frame();
		GameObject supplies = UI("UISuppliesWindow");
		Assert.Equal(new[] { "UISuppliesWindow" }, Open());
		// Clicking the open tab again leaves its window as it is.
		menu.SuppliseShop();
		Engine.Frame();
		Assert.Same(supplies, UI("UISuppliesWindow"));
		Assert.False(menu.m_ThrowSelectBackGround.activeSelf || menu.m_MeleeSelectBackGround.activeSelf);

		menu.OpenGunShop();
		Engine.Frame();
		Assert.Equal(new[] { "UIWeaponWindow" }, Open());

		menu.Return();
		Engine.Frame();
		Assert.Null(UI("Menu"));
		Assert.NotNull(UI("UIMapWindow"));

		// The map's bag button opens a new menu only to go on to the bag.
		UI("UIMapWindow").GetComponent<UIMapWindow>().ToBag();
		Engine.Frame();
		Assert.Null(UI("Menu"));
		Assert.Null(UI("UIMapWindow"));
		Assert.Null(UI("UIPlayerWindow"));
		Assert.NotNull(UI("UIBagWindow"));
	}
}
