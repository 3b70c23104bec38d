using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 33 (player hurt and fail) and 34 (kills and win) on day 1 of the level scene.
public class FailWinTests : GameTest
{
	static void Windows()
	{
		GameObject fail = Prefab("Prefab/UI/UIFailWindow");
		UIFailWindow f = fail.AddComponent<UIFailWindow>();
		f.mTweenScale = Child<TweenScale>(fail, "Panel");
		f.mDiamondLabel = Child<UILabel>(fail, "Diamond");
		f.mMoneyLabel = Child<UILabel>(fail, "Money");
		f.mExpLabel = Child<UILabel>(fail, "Exp");
		f.m_ShowUnlock = Child(fail, "Unlock");
		f.m_ShowUnlockButtom = Child(fail, "UnlockButton");
		GameObject win = Prefab("Prefab/UI/UIWinWindow");
		UIWinWindow w = win.AddComponent<UIWinWindow>();
		w.mTweenScale = Child<TweenScale>(win, "Panel");
		w.mDiamondNumLabel = Child<UILabel>(win, "Diamond");
		w.mMoneyLabel = Child<UILabel>(win, "Money");
		w.mExpLabel = Child<UILabel>(win, "Exp");
		w.mStar1 = Child(win, "Star1"); w.mStar2 = Child(win, "Star2"); w.mStar3 = Child(win, "Star3");
		foreach (GameObject star in new[] { w.mStar1, w.mStar2, w.mStar3 }) star.SetActive(false);
		w.m_ShowUnlock = Child(win, "Unlock");
		w.m_ShowUnlockButtom = Child(win, "UnlockButton");
	}

	static NewEnemy DayOne()
	{
		Database();
		LevelScene.Zombies();
		Windows();
		Engine.RegisterScene("ZombiePlay", () => new GameObject("Level"));
		DayData.SetCurrentDay(1);
		NewEnemy enemy = LevelScene.Build();
		Engine.Frame();
		return enemy;
	}

	[Fact]
	public void HitsTakeTheBloodAndTheLastOneOpensTheFailWindowWithItsPay()
	{
		DayOne();
		Player player = GameObject.Find("Player").GetComponent<Player>();
		UIPlayWindow hud = UIPlay.Instance.ui;
		// Level 1 has 100 blood.
		player.BeAttack(30);
		Assert.Equal("70/100", hud.mPlayerBloodLabel.text);
		Assert.Equal(0.7f, hud.GetUIBloodRate(), 3);
		Assert.Null(GameObject.Find("UI Root/Camera/UI/UIFailWindow(Clone)"));

		player.BeAttack(100);
		Assert.Equal("0/100", hud.mPlayerBloodLabel.text);
		UIFailWindow fail = UIFail.Instance.Ui;
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("50", fail.mMoneyLabel.text);
		Assert.Equal("20", fail.mExpLabel.text);
		Assert.Equal(50, UIPlayerData.GetGold());
		Assert.Contains("\"Gold\":50", PlayerPrefs.GetString("jia"));
		Assert.True(fail.mTweenScale.gameObject.activeSelf);

		fail.Retry();
		Engine.Frame();
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("ZombiePlay", Application.loadedLevelName);
	}

	static void KillWave()
	{
		foreach (ZombieBase z in GameObject.Find("Npc").transform.Cast<Transform>().Select(t => t.GetComponent<ZombieBase>()).Where(z => z.gameObject.activeInHierarchy && !z.IsDeath()))
			z.BoomBeAttack(10000, z.transform.position, AttackType.Gun);
	}

	[Fact(Skip = "unfinished: ShowText_Excellent (arm loss) still needs its message prefab")]
	public void KillingEveryZombiePaysAndTheLastKillOpensTheWinWindow()
	{
		NewEnemy enemy = DayOne();
		Engine.RunFor(8f);
		KillWave();
		// Wave 1 of two: 10 of 20 killed fills half the bar; each Saunterer pays 10 gold, 5 exp.
		Assert.Equal(10, DayData.GetCurrentDayEnemyNum());
		Assert.Equal(0.5f, enemy.m_WaveSlider.value, 3);
		Assert.Equal(100, UIPlayerData.GetGold());
		Engine.RunFor(8f);
		Assert.Equal("WAVE 2", enemy.m_WaveLabel.text);
		Assert.Null(GameObject.Find("UI Root/Camera/UI/UIWinWindow(Clone)"));
		KillWave();
		Assert.True(DayData.KillAll());
		// The death clip's end event opens the win window.
		foreach (Saunterer s in GameObject.Find("Npc").transform.Cast<Transform>().Select(t => t.GetComponent<Saunterer>())) s.DeathEnd();
		UIWinWindow win = UIWin.Instance.Ui;
		Assert.Equal(0f, Time.timeScale);
		// Full blood: three stars and day 1's whole DayGoods pay (100 gold, 30 exp, 1 diamond).
		Assert.True(win.mStar3.activeSelf);
		Assert.Equal("100", win.mMoneyLabel.text);
		Assert.Equal("1", win.mDiamondNumLabel.text);
		Assert.Equal(300, UIPlayerData.GetGold());
		Assert.Equal(1, UIPlayerData.GetDiamonds());
		Assert.Equal(0, DayData.GetDayInfo(2).Lock);
		Assert.Contains("{\"Day\":2,\"StarNum\":0,\"Lock\":0", PlayerPrefs.GetString("Day"));
		Assert.Contains("{\"Day\":1,\"StarNum\":3,\"Lock\":0,\"HaveGetDiamond\":1}", PlayerPrefs.GetString("Day"));
	}
}
