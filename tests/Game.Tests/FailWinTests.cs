using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 33 (player hurt and fail) and 34 (kills and win) on day 1 of the level scene.
public class FailWinTests : GameTest
{
	static void Windows()
	{
		Wire(Prefab("Prefab/UI/UIFailWindow").AddComponent<UIFailWindow>());
		WinWindowPrefab();
	}

	static NewEnemy Day(int day)
	{
		Database();
		LevelScene.Zombies();
		Windows();
		Engine.RegisterScene("ZombiePlay", () => new GameObject("Level"));
		DayData.SetCurrentDay(day);
		NewEnemy enemy = LevelScene.Build();
		Engine.Frame();
		return enemy;
	}

	[Fact]
	public void HitsTakeTheBloodAndTheLastOneOpensTheFailWindowWithItsPay()
	{
		Day(1);
		// 80 of the 100 exp for level 2: the fail's 20 exp levels up and unlocks the throwing knife.
		UIPlayerData.AddExp(80);
		Player player = GameObject.Find("Player").GetComponent<Player>();
		UIPlayWindow hud = UIPlay.Instance.ui;
		// Level 1 has 100 blood.
		player.BeAttack(30);
		Assert.Equal("70/100", hud.mPlayerBloodLabel.text);
		Assert.Equal(0.7f, hud.GetUIBloodRate(), 3);
		Assert.Null(GameObject.Find("UI Root/Camera/UI/UIFailWindow(Clone)"));

		player.BeAttack(100);
		// The fail's level-up refills the bar to level 2's 110 blood.
		Assert.Equal("110/110", hud.mPlayerBloodLabel.text);
		UIFailWindow fail = UIFail.Instance.Ui;
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("50", fail.mMoneyLabel.text);
		Assert.Equal("20", fail.mExpLabel.text);
		Assert.Equal(50, UIPlayerData.GetGold());
		Assert.Contains("\"Gold\":50", PlayerPrefs.GetString("jia"));
		Assert.Equal(2, UIPlayerData.GetLevel());
		Assert.Equal("0/150", hud.m_playerExp.text);
		Assert.True(fail.m_ShowUnlock.activeSelf);
		Assert.False(fail.mTweenScale.gameObject.activeSelf);

		fail.Retry();
		Engine.Frame();
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("ZombiePlay", Application.loadedLevelName);
		// The new scene has no play window yet: hiding it is nothing to do.
		UIPlay.Instance.Hide();
	}

	[Fact]
	public void KillingEveryZombiePaysAndTheLastKillOpensTheWinWindow()
	{
		// Day 2: two waves of ten Saunterers, gold and exp additions 0.1.
		NewEnemy enemy = Day(2);
		LevelScene.ShootUntil(() => DayData.GetCurrentDayEnemyNum() == 10);
		// Half the bar; each Saunterer pays (int)(10 * 1.1) gold and (int)(5 * 1.1) exp.
		Assert.Equal(0.5f, enemy.m_WaveSlider.value, 3);
		Assert.Equal(110, UIPlayerData.GetGold());
		Assert.Equal(50, UIPlayerData.GetExp());
		Assert.Null(GameObject.Find("UI Root/Camera/UI/UIWinWindow(Clone)"));
		LevelScene.ShootUntil(() => DayData.GetCurrentDayEnemyNum() == 20);
		Assert.Equal("WAVE 2", enemy.m_WaveLabel.text);
		Assert.True(DayData.KillAll());
		// The last one's death clip ends: the win window, with day 2's DayGoods at full blood.
		foreach (Saunterer s in GameObject.Find("Npc").GetComponentsInChildren<Saunterer>()) s.DeathEnd();
		UIWinWindow win = UIWin.Instance.Ui;
		Assert.Equal(0f, Time.timeScale);
		Assert.True(win.mStar3.activeSelf);
		Assert.Equal("120", win.mMoneyLabel.text);
		Assert.Equal("40", win.mExpLabel.text);
		Assert.Equal("1", win.mDiamondNumLabel.text);
		Assert.Equal(340, UIPlayerData.GetGold());
		Assert.Equal(1, UIPlayerData.GetDiamonds());
		Assert.Equal(0, DayData.GetDayInfo(3).Lock);
		Assert.Contains("{\"Day\":2,\"StarNum\":3,\"Lock\":1,\"HaveGetDiamond\":1}", PlayerPrefs.GetString("Day"));
		Assert.Contains("{\"Day\":3,\"StarNum\":0,\"Lock\":0", PlayerPrefs.GetString("Day"));
		Assert.Contains("\"Gold\":340", PlayerPrefs.GetString("jia"));
		// Winning the day again pays its gold but no diamond past the day's cap of 1.
		win.Show();
		Assert.Equal("0", win.mDiamondNumLabel.text);
		Assert.Equal(1, UIPlayerData.GetDiamonds());
		Assert.Equal(460, UIPlayerData.GetGold());
		// Won again with less of level 2's 110 blood: 72 (above 0.6) gives two stars and half the
		// gold and exp, 61 one star and a fifth. The day keeps its best, three stars.
		Player player = GameObject.Find("Player").GetComponent<Player>();
		foreach (var (damage, stars, gold, exp) in new[] { (38, 2, 60, "20"), (11, 1, 24, "8") })
		{
			foreach (GameObject star in new[] { win.mStar1, win.mStar2, win.mStar3 }) star.SetActive(false);
			int before = UIPlayerData.GetGold();
			player.BeAttack(damage);
			win.Show();
			Assert.Equal(stars, new[] { win.mStar1, win.mStar2, win.mStar3 }.Count(star => star.activeSelf));
			Assert.Equal(gold, UIPlayerData.GetGold() - before);
			Assert.Equal(exp, win.mExpLabel.text);
			Assert.Contains("{\"Day\":2,\"StarNum\":3,", PlayerPrefs.GetString("Day"));
		}
	}
}
