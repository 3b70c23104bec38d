// Menu scene jobs: the title's buttons, the quit dialog, the F12 cheat, the player's gold,
// diamonds and experience with their bar and +N/-N boxes, and the unlock notice on level-up.
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleAndPlayerTests : GameTest
{
	// The screens the title opens, as their prefabs hold what the game touches. The bag is only
	// opened here (its window is other tests' work), so its prefab stays bare.
	static void ScreenPrefabs()
	{
		MenuPrefab();
		Prefab("Prefab/UI/UIBagWindow");
		Prefab("Prefab/UI/UIMapWindow").AddComponent<UIMapWindow>();

		PauseWindowPrefab();
		PlayerPrefabs();
	}

	// The player bar and the message box the player data shows its changes in.
	static void PlayerPrefabs()
	{
		PlayerBarPrefab();
		MessageBoxPrefab();
	}

	// The menu with its bar open, and the level's play window that a level-up refreshes (its
	// Start is the level's work, so it stays disabled and only its blood bar is read).
	static UIPlayWindow PlayerScene()
	{
		Program.TitlePrefab();
		PlayerPrefabs();
		MenuScene();
		GameObject play = new GameObject("UIPlayWindow");
		play.transform.SetParent(GameObject.Find("UI Root/Camera/UI").transform, false);
		UIPlayWindow window = play.AddComponent<UIPlayWindow>();
		window.enabled = false;
		window.mPlayerBlood = Child<UISlider>(play, "Blood");
		window.mPlayerBloodLabel = Child<UILabel>(play, "BloodLabel");
		Engine.Frame();
		UIPlayer.Instance.Show();
		Engine.Frame();
		return window;
	}

	[Theory]
	[InlineData(6, "UIMapWindow")]
	[InlineData(1, "UIBagWindow")]
	public void ComingBackFromALevelTheMenuOpensOnTheMapOrTheBag(int scene, string screen)
	{
		Program.TitlePrefab();
		ScreenPrefabs();
		SenceManager.CurrentSence = scene;
		MenuScene();
		Engine.Frames(2);
		Assert.NotNull(UI(screen));
		Assert.Null(UI("UIStartMenu"));
	}

	[Fact]
	public void TitleButtonsOpenTheirScreenAndCloseTheTitle()
	{
		Program.TitlePrefab();
		ScreenPrefabs();
		MenuScene();
		Engine.Frame();
		UIStartMenuWindow title = UI("UIStartMenu").GetComponent<UIStartMenuWindow>();

		title.ShowManual();
		Assert.True(title.m_MannuObj.activeSelf);
		Assert.True(title.m_ManuTwScale.enabled);
		title.CloseManual();
		Assert.False(title.m_MannuObj.activeSelf);

		title.ToTool();
		UIPauseWindow tools = UI("UIPauseWindow").GetComponent<UIPauseWindow>();
		Assert.False(tools.m_GameSenceShow.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		tools.Continue();
		Engine.Frame();
		Assert.Null(UI("UIPauseWindow"));
		Assert.NotNull(UI("UIStartMenu"));

		// Opening the title again while it is open keeps the one window.
		UIStartMenu.Instance.Show();
		Assert.Single(GameObject.Find("UI Root/Camera/UI").GetComponentsInChildren<UIStartMenuWindow>());

		title.ToBag();
		Engine.Frame();
		Assert.Null(UI("UIStartMenu"));
		Assert.Null(UI("Menu"));
		Assert.NotNull(UI("UIBagWindow"));
		Assert.Equal("bag", GameObject.Find("BackgroundMusic").audio.clip.name);

		UIStartMenu.Instance.Show();
		UI("UIStartMenu").GetComponent<UIStartMenuWindow>().ToMap();
		Engine.Frame();
		Assert.Null(UI("UIStartMenu"));
		Assert.NotNull(UI("UIMapWindow"));
		Assert.Equal("map", GameObject.Find("BackgroundMusic").audio.clip.name);

		UIStartMenu.Instance.Show();
		Assert.False(Application.isQuitting);
		UI("UIStartMenu").GetComponent<UIStartMenuWindow>().Exit();
		Assert.True(Application.isQuitting);
	}

	[Fact]
	public void EscapeAsksToQuitNoClosesTheDialogYesQuits()
	{
		Program.TitlePrefab();
		Program.QuitPrefab();
		MenuScene();
		Engine.Frame();

		Input.PressKey(KeyCode.Escape);
		Engine.Frame();
		Assert.True(UI("UIQuitWindow").GetComponent<UIQuitWindow>().m_twScale.enabled);
		// A second Escape while the dialog is up opens no second one.
		Input.PressKey(KeyCode.Escape);
		Engine.Frame();
		Assert.Single(GameObject.Find("UI Root/Camera/UI").GetComponentsInChildren<UIQuitWindow>());

		UIQuit.Instance.ui.NO();
		Engine.Frame();
		Assert.Null(UI("UIQuitWindow"));
		Assert.False(Application.isQuitting);

		Input.PressKey(KeyCode.Escape);
		Engine.Frame();
		UIQuit.Instance.ui.Yes();
		Assert.True(Application.isQuitting);
	}

	[Fact]
	public void F12OpensTwentyDaysAndSavesLevel100WithGoldAndDiamonds()
	{
		Program.TitlePrefab();
		MenuScene();
		Engine.Frame();
		Assert.Equal(1, DayData.GetDayInfo(2).Lock);

		Input.PressKey(KeyCode.F12);
		Engine.Frame();
		for (int day = 1; day <= 20; day++)
		{
			Assert.Equal(0, DayData.GetDayInfo(day).Lock);
			Assert.Equal(3, DayData.GetDayInfo(day).StarNum);
		}
		Assert.Equal(1, DayData.GetDayInfo(21).Lock);

		RestoreStatics(); // a later run: statics as at start, saves kept
		Assert.Equal(100, UIPlayerData.GetLevel());
		Assert.Equal(999999999, UIPlayerData.GetGold());
		Assert.Equal(999999999, UIPlayerData.GetDiamonds());
		Assert.Equal(100, UIPlayerData.GetCurrentLevelData().Level);
	}

	[Fact]
	public void GoldDiamondsAndExpShowOnTheBarAndInBoxesAndAreSaved()
	{
		UIPlayWindow play = PlayerScene();
		UIPlayerWindow bar = UI("UIPlayerWindow").GetComponent<UIPlayerWindow>();
		Assert.Equal("0", bar.mGoldLabel.text);
		Assert.Equal("1", bar.mLevelLabel.text);

		UIPlayerData.AddGold(500);
		UIPlayerData.AddGold(-200);
		UIPlayerData.AddDiamonds(7);
		UIPlayerData.AddDiamonds(-2);
		Assert.Equal("300", bar.mGoldLabel.text);
		Assert.Equal("5", bar.mDiamondsLabel.text);
		Assert.Equal(new[] { "+500", "-200", "+7", "-2" }, Messages());

		// Level 1 needs 100 exp: 90 stays on level 1, 30 more reaches level 2 with 20 over.
		UIPlayerData.AddExp(90);
		Assert.Equal(1, UIPlayerData.GetLevel());
		UIPlayerData.AddExp(30);
		Assert.Equal(2, UIPlayerData.GetLevel());
		Assert.Equal(20, UIPlayerData.GetExp());
		Assert.Equal("2", bar.mLevelLabel.text);
		Assert.Equal("110/110", play.mPlayerBloodLabel.text);
		Assert.Contains("+Exp 30", Messages());
		Assert.Contains("Level Up", Messages());

		// The +N boxes go after 1 s, the Level Up box after 2 s.
		Engine.RunFor(1.1f);
		Assert.Equal(new[] { "Level Up" }, Messages());
		Engine.RunFor(1f);
		Assert.Empty(Messages());

		RestoreStatics(); // a later run: statics as at start, saves kept
		Assert.Equal(300, UIPlayerData.GetGold());
		Assert.Equal(5, UIPlayerData.GetDiamonds());
		Assert.Equal(2, UIPlayerData.GetLevel());
		Assert.Equal(20, UIPlayerData.GetExp());

		// Level 100 is the cap: no exp is gained there.
		UIPlayerData.AddLevel(98);
		UIPlayerData.AddExp(30);
		Assert.Equal(20, UIPlayerData.GetExp());
	}

	[Fact]
	public void LevelUpQueuesTheNewlyUnlockedWeaponOnceAndTheTitleClearsIt()
	{
		PlayerScene();
		UIPlayerData.AddExp(50);
		Assert.False(ShowUnlock.bShowUnlock);

		// Level 2 opens the throwing knife (OpenLevel 2); level 3 finds it still unseen and does
		// not queue it twice.
		UIPlayerData.AddExp(50);
		Assert.True(ShowUnlock.bShowUnlock);
		Assert.Equal(new[] { 2 }, UIBagData.m_NewUnLockList.Select(b => b.GoodsId));
		Assert.Equal((int)DB_Bag_Type.ThrowWeapon, UIBagData.m_NewUnLockList[0].Type);
		UIPlayerData.AddExp(150);
		Assert.Equal(3, UIPlayerData.GetLevel());
		Assert.Single(UIBagData.m_NewUnLockList);

		UIStartMenu.Instance.Close();
		UIStartMenu.Instance.Show();
		Assert.Empty(UIBagData.m_NewUnLockList);
		Assert.False(ShowUnlock.bShowUnlock);
	}
}
