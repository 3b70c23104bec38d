using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The level scene ZombiePlay as its scene file holds it, for the level jobs' tests.
public static class LevelScene
{
	static GameObject Child(GameObject parent, string name, float x = 0, float z = 0)
	{
		GameObject go = Engine.NewPrefab(name);
		go.transform.SetParent(parent.transform, false);
		go.transform.localPosition = new Vector3(x, 0, z);
		return go;
	}

	static T Child<T>(GameObject parent, string name) where T : Component
	{
		return Child(parent, name).AddComponent<T>();
	}

	/// <summary>A road scene variant: RoadManager with its anchors, spawn points, roads and ends.</summary>
	public static GameObject Road(string name)
	{
		GameObject road = Engine.NewPrefab(name);
		RoadManager rm = road.AddComponent<RoadManager>();
		rm.m_HouseArray = new[] { Child(road, "HouseA").transform, Child(road, "HouseB").transform };
		rm.m_FenceArray = new[] { Child(road, "Fence1").transform, Child(road, "Fence2").transform };
		rm.m_FenceArray2 = new Transform[0];
		rm.m_SignboardArray = new[] { Child(road, "Sign").transform };
		rm.m_PropsArray = new[] { Child(road, "Prop").transform };
		rm.m_limitId = new List<int>();
		rm.m_leftSecondRoad = Child(road, "SecondRoadL", -5, 20);
		rm.m_RightSecondRoad = Child(road, "SecondRoadR", 5, 20);
		rm.m_EndPos = Child(road, "EndPos", 0, 5);
		rm.m_BossBirth = Child(road, "BossBirth", 0, 60);
		GameObject points = Child(road, "bron_points");
		Child(points, "bron1", -10, 50);
		Child(points, "bron2", 10, 50);
		GameObject path = Child(road, "RoadPath");
		Child(Child(path, "Left"), "P1", -5, 20);
		Child(Child(path, "Right"), "P1", 5, 20);
		return road;
	}

	/// <summary>The zombie prefabs the NPC table names, for NPC 1 (Saunterer).</summary>
	public static void Zombies()
	{
		GameObject z = GameTest.Prefab("Prefab/Zombie/Saunterer");
		Saunterer s = z.AddComponent<Saunterer>();
		z.AddComponent<CapsuleCollider>();
		z.AddComponent<Rigidbody>();
		z.AddComponent<Animator>();
		Child(z, "arm_l"); Child(z, "arm_r"); Child(z, "arm_dead"); Child(z, "head");
		s.mBloodTranPos = Child(z, "BloodPos").transform;
		s.m_BloodEffect = Child(z, "BloodEffect");
		s.m_NeedHide = new GameObject[0];
	}

	/// <summary>Every 2 s, till done: shoots every zombie shown on the road, as the player would.</summary>
	public static void ShootUntil(System.Func<bool> done)
	{
		for (int i = 0; i < 40 && !done(); i++)
		{
			Engine.RunFor(2f);
			if (done()) break;
			ZombieBase[] shown = GameObject.Find("Npc").GetComponentsInChildren<ZombieBase>();
			Engine.Frame(); // one that came in the last frame starts now
			foreach (ZombieBase z in shown.Where(z => !z.IsDeath()))
				z.BoomBeAttack(10000, z.transform.position, AttackType.Gun);
		}
	}

	/// <summary>ZombiePlay (GameTest.PlayLevel) with its wave spawner, NewEnemy, on two road variants.</summary>
	public static NewEnemy Build()
	{
		GameTest.PlayLevel();
		GameObject e = Engine.NewPrefab("NewEnemy");
		NewEnemy enemy = e.AddComponent<NewEnemy>();
		enemy.m_sences = new List<GameObject> { Road("Road1"), Road("Road2") };
		enemy.m_Lights = new List<GameObject> { Engine.NewPrefab("Sun"), Engine.NewPrefab("Dusk") };
		enemy.m_WaveSlider = Child<UISlider>(e, "WaveSlider");
		enemy.m_WaveLabel = Child<UILabel>(e, "WaveLabel");
		enemy.m_ZombieInfo = Child<UILabel>(e, "ZombieInfo");
		enemy.m_ZombieTwAlpha = Child<TweenAlpha>(e, "InfoAlpha");
		enemy.m_ZombieTwScale = Child<TweenScale>(e, "InfoScale");
		return ((GameObject)Object.Instantiate(e)).GetComponent<NewEnemy>();
	}
}

public class LevelTests : GameTest
{
	[Fact]
	public void ThePlayersAvatarWearsItsRolesAnimatorAndTheRoleNamesItsArm()
	{
		Database();
		Prefab("Prefab/Player/Player").AddComponent<Animator>();
		RuntimeAnimatorController controller = new RuntimeAnimatorController();
		Engine.AddAsset("Animator/Player", controller);
		GameObject player = AvatarManager.Instance.CreateDefaultPlayer();
		Assert.Equal("Survivor", player.name);
		Assert.Same(controller, player.GetComponent<Animator>().runtimeAnimatorController);
		Assert.Equal(1, DatabaseManager.Instance.GetLeadingRoleArm());
	}

	[Fact]
	public void TheLevelDressesARoadAndSendsDayOnesWavesFromTheNpcTable()
	{
		Database();
		LevelScene.Zombies();
		AudioClip[] growls = Enumerable.Range(1, 9).Select(i => new AudioClip()).ToArray();
		for (int i = 0; i < 9; i++) Engine.AddAsset("Audio/Zombies/zombi_idle" + (i + 1), growls[i]);
		DayData.SetCurrentDay(1);
		NewEnemy enemy = LevelScene.Build();
		Engine.Frame();
		// One of the two road variants, its camera limits set by its number (Set(1) 115, Set(2) 80).
		GameObject road = GameObject.Find("Road1(Clone)") ?? GameObject.Find("Road2(Clone)");
		Assert.Equal(road.name == "Road1(Clone)" ? 115f : 80f, GameObject.Find("Touch").GetComponent<CameraMove>().m_MaxX);
		// TimeDay 0: the night sky, and the next round gets a light.
		Assert.NotNull(GameObject.Find("Night 01A(Clone)"));
		Assert.Equal(1, PlayerPrefs.GetInt("TimeDay"));
		// Every anchor got its dressing and was hidden; one fence of the group shows.
		Assert.False(road.transform.FindChild("HouseA").gameObject.activeSelf);
		Assert.False(road.transform.FindChild("Prop").gameObject.activeSelf);
		// Two houses, a signboard and a prop were placed beside their 12 own children.
		Assert.Equal(16, road.transform.childCount);
		Assert.Equal(1, road.transform.Cast<Transform>().Count(t => t.name.StartsWith("Fence") && t.gameObject.activeSelf));

		// Day 1: two waves of ten Saunterers (NPC 1).
		Assert.Equal(20, DayData.GetTotalDayEnemyNum());
		Assert.Equal("WAVE 1", enemy.m_WaveLabel.text);
		Engine.RunFor(1.1f);
		Assert.Equal("THEY ARE COMING!", enemy.m_ZombieInfo.text);
		// With it a growl, asked for as "audio/Zombies/...": Resources finds it whatever the case.
		Assert.Contains(enemy.audio.clip, growls);
		Engine.RunFor(2.1f);
		Transform npc = GameObject.Find("Npc").transform;
		Assert.Equal(10, npc.childCount);
		Assert.All(npc.Cast<Transform>(), t => Assert.Equal("1", t.name));
		Assert.NotNull(npc.GetChild(0).GetComponent<Saunterer>());
	}

	[Fact]
	public void OnABossDayTheBossComesLastFromItsPointStraightAtTheEnd()
	{
		Database();
		LevelScene.Zombies();
		// The game's test switch: every row comes as a Saunterer (NPC 1), the boss row too.
		PlayerPrefs.SetInt("ZombieType", 1);
		Random.seed = 6;
		DayData.SetCurrentDay(6);
		NewEnemy enemy = LevelScene.Build();
		Engine.Frame();
		// Day 6: three waves, the boss row in the last.
		LevelScene.ShootUntil(() => enemy.m_WaveLabel.text == "WAVE 3");
		Assert.Equal("WAVE 3", enemy.m_WaveLabel.text);
		RoadManager road = Object.FindObjectOfType<RoadManager>();
		Transform boss = GameObject.Find("Npc").transform.Cast<Transform>().Last();
		// Its own target: straight ahead of the end point, not on the fan the others spread over.
		Vector3 end = road.m_EndPos.transform.position + road.m_EndPos.transform.forward * 2;
		Assert.Equal(0f, Vector3.Distance(end, boss.GetComponent<ZombieBase>().target.position), 3);
	}

	[Fact]
	public void TheDaySpawnTableGrowsByTierAndAddsTheBossOnBossDays()
	{
		EnemyBorthRule rule = EnemyBorthRule.Instance;
		// Day 1, tier 1: two waves of two five-Saunterer rows, no additions yet.
		List<DB_DayRefresh> day1 = rule.GetDayEnemyList(1);
		Assert.Equal(new[] { 2, 2, 1, 1 }, day1.Select(r => r.WaveNum));
		Assert.All(day1, r => { Assert.Equal(1, r.EnemyId); Assert.Equal(5, r.RefreshCount); Assert.Equal(1, r.Day); Assert.Equal(0f, r.GoldAddition); });
		// Day 11, tier 4: four waves of four kinds, 16 rows; +1.0 gold, exp, health, +0.05 attack.
		List<DB_DayRefresh> day11 = rule.GetDayEnemyList(11);
		Assert.Equal(16, day11.Count);
		Assert.Equal(new[] { 1, 2, 3, 4 }, day11.Select(r => r.WaveNum).Distinct().OrderBy(w => w));
		Assert.DoesNotContain(day11, r => r.EnemyId == 9);
		Assert.Equal(1.0f, day11[0].ExpAddition, 3);
		Assert.Equal(0.05f, day11[0].AttackAddition, 3);
		// Boss days 12 and 100 (day 100 by name): six rows kept at random, the last wave 1 row
		// always among them, and the boss last, alone, in the day's final wave.
		foreach (var (day, waves) in new[] { (12, 4), (100, 3) })
		{
			List<DB_DayRefresh> list = rule.GetDayEnemyList(day);
			Assert.Equal(7, list.Count);
			Assert.Equal(1, list[5].WaveNum);
			Assert.Equal(new[] { 9 }, list.Where(r => r.EnemyId == 9).Select(r => r.EnemyId));
			Assert.Equal(9, list[6].EnemyId);
			Assert.Equal(waves, list[6].WaveNum);
			Assert.Equal(1, list[6].RefreshCount);
			Assert.Equal((day - 1) * 0.1f, list[6].HealthAddition, 3);
		}
	}
}
