// Job 35: the GiantButcher boss, spawned as the level spawns it (AvatarManager, NPC 9 of the game
// data) into the play window's level; the level's trigger zones are put around it and the physics
// step tells it, its clip events are called as the animations would.
using UnityEngine;
using Xunit;

public class GiantButcherTests : GameTest
{
	GiantButcher boss;
	Animator anim;
	UISprite bar;
	UIPlayWindow play;

	int State { get { return anim.GetInteger("State"); } }
	int Lost { get { return Mathf.RoundToInt((1 - bar.fillAmount) * 3000); } }   // NPC 9: 3000 health

	// The boss 30 in front of the player along x, its first road mark 10 ahead, the road's end at 25.
	void Spawn()
	{
		play = PlayLevel();
		GameObject.Find("Player").transform.position = new Vector3(30, 0, 0);
		Prefab("Prefab/Effect/CFXM2_BloodHeavy");
		GameObject axe = Prefab("Prefab/PrefabItem/gouzi");
		axe.AddComponent<AxeThrow>().m_tran = Child<MeshRenderer>(axe, "gouzi").transform;

		GameObject prefab = Prefab("Prefab/Zombie/GiantButcher");
		prefab.transform.eulerAngles = new Vector3(0, 90, 0);   // facing its road (+x)
		prefab.AddComponent<Animator>();
		prefab.AddComponent<CapsuleCollider>();
		prefab.AddComponent<Rigidbody>().isKinematic = true;
		GiantButcher script = prefab.AddComponent<GiantButcher>();
		script.mBloodTranPos = Child(prefab, "BloodPos").transform;
		script.m_bossLostBloodEffectPosition = Child(prefab, "BloodEffect").transform;
		Child<SkinnedMeshRenderer>(prefab, "tufu");
		Child<SkinnedMeshRenderer>(prefab, "Weapon");

		GameObject go = AvatarManager.Instance.CreateNPC(9, new GameObject("Spawn").transform, new Vector3(10, 0, 0),
			new DB_DayRefresh { WaveNum = 1 }, null, new Vector3(25, 0, 0));
		boss = go.GetComponent<GiantButcher>();
		anim = go.GetComponent<Animator>();
		Engine.Frame();
		bar = GameObject.Find("UI Root/Camera/UI").transform.Find("NguiBlood(Clone)").GetComponent<UISprite>();   // hidden while unseen
	}

	// A trigger zone ("Center", "BossAttackPoint") put around the boss, wide enough that it stays in
	// while it moves; Exit takes it off the boss. A frame runs, so the physics step tells the boss.
	GameObject Enter(string zone)
	{
		BoxCollider box = new GameObject(zone).AddComponent<BoxCollider>();
		box.transform.position = boss.transform.position;
		box.isTrigger = true;
		box.size = Vector3.one * 10;
		Engine.Frame();
		return box.gameObject;
	}
	void Exit(GameObject zone) { zone.transform.position += Vector3.up * 20; Engine.Frame(); }
	float ToPlayer { get { return 30 - boss.transform.position.x; } }

	[Fact]
	public void TheBossRoarsChargesThrowsAxesAndRetreatsOnceHurt()
	{
		Spawn();
		Engine.Frames(20);   // walks its road
		Assert.True(boss.transform.position.x > 1);

		GameObject center = Enter("Center");
		Assert.Equal(5, State);   // stops and roars
		float stopped = boss.transform.position.x;
		Engine.Frames(10);
		Assert.Equal(stopped, boss.transform.position.x);
		boss.RoarEnd();
		Enter("Center");   // already in: no second roar
		Assert.Equal(1, State);
		float far = ToPlayer;
		Engine.Frames(50);   // charges the player
		Assert.True(ToPlayer < far - 0.5f);

		Enter("BossAttackPoint");
		Assert.Equal(3, State);
		for (int i = 1; i <= 10; i++)
		{
			boss.RealAttack();
			Assert.False(boss.transform.Find("Weapon").gameObject.activeSelf);   // the axe in hand is thrown
			boss.Attack_End();
			Assert.True(boss.transform.Find("Weapon").gameObject.activeSelf);
			Assert.Equal(i < 10 ? 3 : 8, State);   // the tenth throw ends in a rage
		}
		Engine.Frame();
		Assert.Equal(25, GameObject.Find("Axe").GetComponent<AxeThrow>().GetDamage());
		boss.LeftHandAttack();
		Assert.Equal("75/100", play.mPlayerBloodLabel.text);

		boss.BoomBeAttack(700, boss.transform.position, AttackType.Throw);   // below 80%: runs back
		Assert.Equal(9, State);
		Assert.Equal(Color.yellow, bar.color);
		float near = ToPlayer;
		Engine.Frames(25);
		Assert.True(ToPlayer > near + 1.5f);   // four times its charge speed, still facing the player
		Exit(center);   // out of the centre: roars and charges again
		Assert.Equal(5, State);
		boss.RoarEnd();
		near = ToPlayer;
		Engine.Frames(25);
		Assert.True(ToPlayer < near);
	}

	[Fact]
	public void TwoStaggersBringABlockThatCutsDamageAndThreeBlocksARetreat()
	{
		Spawn();
		GameObject center = Enter("Center");
		boss.RoarEnd();
		Enter("BossAttackPoint");
		Color grey = boss.transform.Find("tufu").renderer.material.color;

		for (int block = 0; block < 3; block++)
		{
			for (int stagger = 0; stagger < 2; stagger++)
			{
				boss.EyeBeAttack();
				boss.BoomBeAttack(10, Vector3.zero, AttackType.Gun);   // one eye hit is not enough
				Assert.Equal(3, State);
				boss.EyeBeAttack();
				boss.BoomBeAttack(10, Vector3.zero, AttackType.Gun);
				Assert.Equal(6, State);
				boss.HaloEnd();   // back to its attack
				Assert.Equal(3, State);
			}
			boss.BoomBeAttack(10, Vector3.zero, AttackType.Gun);
			Assert.Equal(7, State);
			int lost = Lost;
			boss.EyeBeAttack();   // eye hits on the guard don't count
			boss.EyeBeAttack();
			boss.BoomBeAttack(35, Vector3.zero, AttackType.Gun);
			Assert.Equal(lost + 3, Lost);   // a tenth gets through
			boss.DefendEnd();
			Assert.Equal(3, State);
		}
		Assert.NotEqual(grey, boss.transform.Find("tufu").renderer.material.color);   // flashes red when hit
		Engine.RunFor(0.6f);
		Assert.Equal(grey, boss.transform.Find("tufu").renderer.material.color);

		boss.BoomBeAttack(10, Vector3.zero, AttackType.Gun);   // after the third block near the player
		Assert.Equal(9, State);

		// Out of the centre it charges again; back at the player the blocks count from none, so a
		// hit is only a hit.
		Exit(center);
		boss.RoarEnd();
		Enter("BossAttackPoint");
		Assert.Equal(3, State);
		boss.BoomBeAttack(10, Vector3.zero, AttackType.Gun);
		Assert.Equal(3, State);
	}
}
