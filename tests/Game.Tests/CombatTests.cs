// Jobs 25-29 (zombies, shooting, throwing, melee, enemy axes) on the level as ZombiePlay holds it:
// the play window, the aim (MiaoZhun) with its weapon parents, the player, the camera; zombies and
// weapons built as their prefabs hold them. The engine's physics step sends the trigger and
// collision messages as zombies, zones, axes and throwables meet; no animation plays, so the tests
// call the clip's event methods themselves.
using System.Linq;
using UnityEngine;
using Xunit;

public abstract class LevelTest : GameTest
{
	protected UIPlayWindow window;
	protected MiaoZhun aim;
	protected Player player;
	protected NewEnemy spawner;

	// Layers the game's rays use: 0/9/10/11 are shot at, 15 is the weapon in hand.
	protected const int BodyLayer = 9, HeadLayer = 10;

	/// <summary>ZombiePlay (GameTest.PlayLevel) with the wave spawner asleep; frames are run until the gun is raised.</summary>
	protected void Level()
	{
		// The settings' fire mode 1: the gun fires while the button is held (else it fires by
		// itself at whatever the crosshair is on).
		PlayerPrefs.SetInt("PressFire", 1);
		window = PlayLevel();
		aim = window.mMiaoZhun;
		player = GameObject.Find("Player").GetComponent<Player>();
		spawner = InactiveSpawner();
		// The gun rises (0.2 s) after the first frame.
		Engine.RunFor(0.5f);
	}

	// The wave spawner the zombies report their deaths to; its own job is the spawning, so it
	// stays asleep here.
	static NewEnemy InactiveSpawner()
	{
		GameObject go = new GameObject("NewEnemy");
		go.SetActive(false);
		NewEnemy spawner = go.AddComponent<NewEnemy>();
		spawner.m_WaveSlider = SceneChild(go, "WaveSlider").AddComponent<UISlider>();
		return spawner;
	}

	/// <summary>
	/// A zombie as its prefab holds it (Animator, body capsule tagged Enemy on layer 9, rigidbody,
	/// arms, the arm template, a "head" sphere on layer 10, the blood anchor), placed and given its
	/// NPC row, as NewEnemy spawns it; the walk heads for firstEnd, then endPos.
	/// </summary>
	protected T Zombie<T>(int npcId, Vector3 at, Vector3 firstEnd, Vector3 endPos, System.Action<GameObject> extra = null) where T : ZombieBase
	{
		GameObject z = new GameObject(npcId.ToString());
		z.SetActive(false);
		z.transform.SetParent(Scene("Npc").transform, false);   // AvatarManager spawns under "Npc"
		z.tag = "Enemy";
		z.layer = BodyLayer;
		z.transform.position = at;
		z.transform.rotation = Quaternion.Euler(0, 180, 0);
		z.AddComponent<Animator>();
		CapsuleCollider body = z.AddComponent<CapsuleCollider>();
		body.center = new Vector3(0, 0.85f, 0);
		body.height = 1.5f;
		z.AddComponent<Rigidbody>();
		foreach (string arm in new[] { "arm_l", "arm_r", "arm_dead", "Weapon_L", "Weapon_R", "Weapon" })
			SceneChild(z, arm).transform.localPosition = new Vector3(0, 1.3f, 0);
		GameObject head = SceneChild(z, "head");
		head.layer = HeadLayer;
		head.transform.localPosition = new Vector3(0, 1.85f, 0);
		head.AddComponent<SphereCollider>().radius = 0.25f;
		extra?.Invoke(z);
		T zombie = z.AddComponent<T>();
		zombie.mBloodTranPos = head.transform;
		zombie.m_BloodEffect = SceneChild(z, "BloodEffect");
		zombie.m_NeedHide = new GameObject[0];
		DB_DayRefresh day = new DB_DayRefresh();
		day.WaveNum = 1;
		zombie.InitEnemy(GroupNPCData.GetNpcById(npcId), firstEnd, day, spawner, endPos);
		z.SetActive(true);
		return zombie;
	}

	/// <summary>A zombie whose body part carries an EnemyVisable, off until the zombie attacks.</summary>
	protected T SeenZombie<T>(int npcId, Vector3 at) where T : ZombieBase
	{
		T zombie = Zombie<T>(npcId, at, at - new Vector3(0, 0, 0.5f), at - new Vector3(0, 0, 0.5f), z =>
		{
			GameObject chest = new GameObject("Bip001 Spine");
			chest.transform.SetParent(z.transform, false);
			chest.AddComponent<EnemyVisable>().enabled = false;
		});
		zombie.m_EnemyVisableList.Add(zombie.transform.Find("Bip001 Spine").GetComponent<EnemyVisable>());
		return zombie;
	}

	/// <summary>
	/// A trigger box as the level holds them ("SecondRoad", "Center", the barricade tagged
	/// Disorder...), put where a zombie stands; a frame runs, so the physics step tells it.
	/// </summary>
	protected static Collider Zone(string name, Component at, string tag = "Untagged")
	{
		BoxCollider box = new GameObject(name).AddComponent<BoxCollider>();
		box.gameObject.tag = tag;
		box.transform.position = at.transform.position + Vector3.up;
		box.isTrigger = true;
		Engine.Frame();
		return box;
	}

	/// <summary>Off for a frame and on again: what it overlaps touches it anew.</summary>
	protected static void Retouch(Collider c) { c.enabled = false; Engine.Frame(); c.enabled = true; Engine.Frame(); }

	/// <summary>The damage numbers the game has put on screen, oldest first.</summary>
	protected static string[] Numbers()
	{
		return GameObject.Find("UI Root/Camera/UI").transform.Cast<Transform>()
			.Where(t => t.name.StartsWith("UIShowBox_Num"))
			.Select(t => t.GetComponentInChildren<UILabel>().text).ToArray();
	}

	protected string Blood() { return window.mPlayerBloodLabel.text; }

	/// <summary>The gun bought in the shop and put in a slot ("FirstGun" / "SecondGun"), as the bag window saves it.</summary>
	protected static void Equip(string slot, int gunId)
	{
		if (GameObject.Find("DBManager") == null) Database();
		UIBagData.AddGun(gunId);
		PlayerPrefs.SetInt(slot, gunId);
	}

	/// <summary>
	/// One press of the fire button, then time for the kick and the shake to settle; gives the
	/// damage numbers the shot put up (they fade after 0.5 s).
	/// </summary>
	protected string[] Shoot()
	{
		aim.StartAttack();
		Engine.Frame();
		string[] shown = Numbers();
		Engine.RunFor(0.6f);
		return shown;
	}

	protected static void Look(float x, float y, float pitch = 0)
	{
		Camera.main.transform.position = new Vector3(x, y, 0);
		Camera.main.transform.rotation = Quaternion.Euler(pitch, 0, 0);
	}

	/// <summary>The street: a wide box on layer 0 tagged Ground, its top at y = 0.</summary>
	protected static void Ground()
	{
		GameObject ground = new GameObject("Ground");
		ground.tag = "Ground";
		ground.transform.position = new Vector3(0, -0.5f, 20);
		ground.AddComponent<BoxCollider>().size = new Vector3(40, 1, 40);
	}

}

public class ZombieAttackTests : LevelTest
{
	[Fact]
	public void ZombiesWalkInSlowAtTheCentreAndAttackAtTheBarricade()
	{
		Level();
		Saunterer walker = Zombie<Saunterer>(1, new Vector3(0, 0, 20), new Vector3(0, 0, 8), new Vector3(2, 0, 3));
		Hoe hoe = Zombie<Hoe>(2, new Vector3(-3, 0, 20), new Vector3(-3, 0, 8), new Vector3(-2, 0, 3));
		Engine.RunFor(1f);
		// Far speed 1.5 for Saunterer; Update runs in FixedUpdate as well, so 3 units a second.
		Assert.InRange(walker.transform.position.z, 16.5f, 17.5f);
		Assert.InRange(hoe.transform.position.z, 16.5f, 17.5f);

		Zone("SecondRoad", walker);
		Engine.RunFor(1f);
		Assert.True(walker.transform.position.x > 0.05f);    // turned toward the barricade's end (2, 0, 3)
		Zone("Center", walker);
		float z = walker.transform.position.z;
		Engine.RunFor(1f);
		Assert.InRange(z - walker.transform.position.z, 1.5f, 2.05f);   // near speed 1: 2 units a second

		Retouch(Zone("Barricade", walker, "Disorder"));   // a second touch: still one attacker
		Assert.Single(ZombieBase.mList);
		Assert.Equal(AttackType.Melee, window.mCurrentAttackType);
		Assert.False(window.m_GunWeaponShow.activeSelf);
		z = walker.transform.position.z;
		Engine.RunFor(1f);
		Assert.Equal(z, walker.transform.position.z);
		Assert.Equal(3, walker.GetComponent<Animator>().GetInteger("State"));   // left-arm swing

		Assert.Equal("100/100", Blood());
		walker.HeatAttack();                    // Damage 5 + 5/2
		Assert.Equal("93/100", Blood());
		Assert.True(window.m_SpriteTooch.activeSelf);
		walker.RealAttack();
		Assert.Equal("88/100", Blood());
		Zone("Barricade", hoe, "Disorder");
		hoe.RealAttack();                       // Hoe's Damage 8
		Assert.Equal("80/100", Blood());
		Assert.Equal(2, ZombieBase.mList.Count);

		// A stun slows the CrazyMob's swing to its walk; when the stun ends it swings at its
		// AttackSpeed, 1.2, again.
		CrazyMob mob = Zombie<CrazyMob>(4, new Vector3(-1, 0, 3), Vector3.zero, Vector3.zero);
		Zone("Barricade", mob, "Disorder");
		mob.ThrowBeAttack(50, mob.transform, AttackType.Throw);
		Assert.Equal(1f, mob.GetComponent<Animator>().speed);
		mob.HaloEnd();
		Assert.Equal(1.2f, mob.GetComponent<Animator>().speed);

		// The blaster does not stand and fight: at the end of its rush it blows itself up.
		Blasting blaster = Zombie<Blasting>(8, new Vector3(2, 0, 1.5f), Vector3.zero, Vector3.zero);
		Zone("Barricade", blaster, "Disorder");
		Assert.DoesNotContain(blaster, ZombieBase.mList);
		blaster.CrazyEnd();
		Assert.True(blaster.IsDeath());
		Engine.Frame();
		Assert.Equal("50/100", Blood());        // the blast reaches the player: Damage 30
	}
}

public class ShootingTests : LevelTest
{
	// The riot-shield zombie's shield: a "Defense" box in front of its body.
	static void Shield(GameObject z)
	{
		GameObject shield = new GameObject("Defense");
		shield.layer = BodyLayer;
		shield.transform.SetParent(z.transform, false);
		shield.transform.localPosition = new Vector3(0, 1f, 0.7f);   // the zombie faces -z
		shield.AddComponent<BoxCollider>().size = new Vector3(1, 1.6f, 0.1f);
	}

	[Fact]
	public void TheAimRayHitsBodyHeadAndShieldAndACriticalHeadshotKills()
	{
		Equip("FirstGun", 14);
		Level();
		DB_GunWeapon pistol = UIGoodsData.GetGunByIdEnchance(1);
		pistol.CriticalStrikeRate = 0;      // no crits until the test says so
		UIGoodsData.GetGunByIdEnchance(14).CriticalStrikeRate = 0;
		Saunterer walker = Zombie<Saunterer>(1, new Vector3(0, 0, 12), Vector3.zero, Vector3.zero);
		ExplosionProof riot = Zombie<ExplosionProof>(5, new Vector3(4, 0, 12), new Vector3(4, 0, 0), new Vector3(4, 0, 0), Shield);
		Engine.Frame();

		window.ChangeAttackModeToGun();      // the gun button in gun mode: next gun, the pistol
		Engine.RunFor(0.6f);
		Assert.Equal("12 / [FFFF00]∞", window.mGunBulletLabel.text);
		Look(4, 1.2f);
		Assert.Equal(new[] { "10" }, Shoot());   // at the shield: half of 20 (and half again on health)
		Assert.False(riot.IsDeath());

		Look(0, 1.2f);
		Assert.Equal(new[] { "20" }, Shoot());   // body
		Look(0, 1.85f);
		Assert.Equal(new[] { "20" }, Shoot());   // head, no crit
		Assert.False(walker.IsDeath());
		pistol.CriticalStrikeRate = 2;
		// A critical head hit kills outright; the number is the larger of the damage taken so far
		// (40) and the hit (20 + CritDamage 20).
		Assert.Equal(new[] { "40" }, Shoot());
		Assert.True(walker.IsDeath());
		Assert.Equal("10", GameObject.Find("UI Root/Camera/UI/UIPlayerWindow").GetComponent<UIPlayerWindow>().mGoldLabel.text);   // Saunterer's Gold
		Assert.Empty(Shoot());                // the body's colliders are closed: the ray finds nothing
		Assert.Equal("7 / [FFFF00]∞", window.mGunBulletLabel.text);

		window.ChangeAttackModeToGun();      // and back to the grenade launcher
		Engine.RunFor(0.6f);
		Assert.Equal("6 / [FFFF00]2", window.mGunBulletLabel.text);
		// The grenade launcher fires shrapnel that explodes where it lands (Damage 200).
		Look(4, 1.2f);
		Shoot();
		GameObject shrapnel = GameObject.Find("fx_shrapnel(Clone)");
		Assert.NotNull(shrapnel);
		Engine.RunFor(0.3f);                 // it flies into the riot zombie's shield
		Assert.Equal("200", Numbers().Last());
		Assert.False(riot.IsDeath());        // Health 300
		Assert.Equal("5 / [FFFF00]2", window.mGunBulletLabel.text);
	}

	[Fact]
	public void GatlingSpinsRocketLeavesTheTubeAndAnEmptyGunReloadsFromItsSpares()
	{
		Equip("FirstGun", 12);
		Equip("SecondGun", 15);
		Level();
		Transform barrels = aim.mGunParent.transform.GetChild(0).Find("Barrels");
		Assert.Equal("200 / [FFFF00]2", window.mGunBulletLabel.text);
		aim.StartAttack();                    // held down: the Gatling fires every 0.05 s
		Engine.RunFor(0.5f);
		aim.CloseFire();
		DB_Bag gatling = UIBagData.GetGunMagazineById(12);
		Assert.InRange(gatling.ChildNum, 185, 197);
		Assert.NotEqual(0f, barrels.localEulerAngles.z);
		Assert.Equal(gatling.ChildNum + " / [FFFF00]2", window.mGunBulletLabel.text);

		window.ChangeAttackModeToGun();
		Engine.RunFor(0.6f);
		Assert.Equal("1 / [FFFF00]4", window.mGunBulletLabel.text);
		GameObject tube = aim.mGunParent.transform.GetChild(0).Find("rocket").gameObject;
		Assert.True(tube.activeSelf);
		Camera.main.transform.position = new Vector3(0, 1.2f, -20);   // further back on the street
		Shoot();
		Assert.False(tube.activeSelf);
		// The rocket flies out ahead of the camera, down the line of aim.
		Transform cam = Camera.main.transform;
		Assert.InRange(Vector3.Dot(GameObject.Find("rocket(Clone)").transform.position - cam.position, cam.forward), 3, 10);
		Assert.Equal("0 / [FFFF00]4", window.mGunBulletLabel.text);
		Shoot();                              // empty: nothing is fired
		Assert.Equal("0 / [FFFF00]4", window.mGunBulletLabel.text);

		Engine.RunFor(3.5f);                  // lowered, then ReloadSpeed 3 s, from a spare (MagazineTotalNum 5: 4 spares)
		Assert.Equal("1 / [FFFF00]3", window.mGunBulletLabel.text);
		Assert.False(window.mAddMagazineButtom.activeSelf);
		Assert.True(tube.activeSelf);
	}
}

public class ThrowingTests : LevelTest
{
	[Fact]
	public void AGrenadeExplodesOnAZombieAndSwitchingThrowablesLeavesTheGunReloading()
	{
		Database();
		UIBagData.AddInitThrowWeaponById(3);
		UIBagData.AddThrowWeaponNumById(3, 1);
		PlayerPrefs.SetInt("FirstThrow", 3);    // the last grenade in the first slot, the brick after it
		Level();
		Ground();
		Look(0, 1.5f, 10);                       // a little down, at the street
		for (int i = 0; i < 11; i++) { aim.StartAttack(); Engine.RunFor(0.4f); }
		aim.StartAttack();
		Engine.Frame();                           // the last round: the gun goes down to reload
		Assert.Equal("0 / [FFFF00]∞", window.mGunBulletLabel.text);
		window.ChangeAttackModeToThrow();        // out of rounds: a grenade in hand at once
		Assert.Equal(AttackType.Throw, window.mCurrentAttackType);
		Assert.Equal("1", window.mThrowNumLabel.text);
		Engine.RunFor(0.3f);
		Assert.True(window.m_BulletReloadShow.activeSelf);   // the pistol reloads meanwhile (1.5 s)

		ExplosionProof riot = Zombie<ExplosionProof>(5, new Vector3(0, 0, 3), Vector3.zero, Vector3.zero);   // in the grenade's short flight
		Saunterer walker = Zombie<Saunterer>(1, new Vector3(2, 0, 3), new Vector3(2, 0, 0), new Vector3(2, 0, 0));
		Engine.Frame();
		aim.ThrowAttackButtom();
		Assert.Equal("0", window.mThrowNumLabel.text);
		Assert.True(window.mAddThrowButtom.activeSelf);   // none left: the restock button
		aim.ThrowAttackButtom();                 // nothing thrown
		Assert.Equal("0", window.mThrowNumLabel.text);
		Engine.RunFor(0.1f);                      // it strikes the riot zombie and explodes
		Assert.Equal(new[] { "150", "150" }, Numbers());   // the grenade's Damage, on both in the blast
		Assert.False(riot.IsDeath());
		Assert.True(walker.IsDeath());            // Health 100: blown away
		Retouch(GameObject.Find("Boom").GetComponent<Collider>());
		Assert.Equal(2, Numbers().Length);        // the same blast hurts once
		Engine.RunFor(0.1f);
		Assert.False(GameObject.Find("Boom").GetComponent<Collider>().enabled);   // and is over after 0.2 s

		window.ChangeAttackModeToThrow();        // the other throwable: the brick, ready
		Assert.Equal("∞", window.mThrowNumLabel.text);
		Engine.RunFor(1.6f);
		Assert.Equal("12 / [FFFF00]∞", window.mGunBulletLabel.text);   // the gun's reload went on
		Assert.False(window.m_BulletReloadShow.activeSelf);
		aim.ThrowAttackButtom();
		Engine.RunFor(0.1f);
		Assert.Contains("30", Numbers());        // a brick hits the one zombie it strikes
	}

	[Fact]
	public void AThrowingKnifeSticksInTheZombieItHits()
	{
		Database();
		UIBagData.AddInitThrowWeaponById(2);
		UIBagData.AddThrowWeaponNumById(2, 1);
		PlayerPrefs.SetInt("FirstThrow", 2);
		Level();
		Look(0, 1.5f, 10);
		window.ChangeAttackModeToThrow();
		Engine.RunFor(0.5f);
		Saunterer walker = Zombie<Saunterer>(1, new Vector3(0, 0, 3), Vector3.zero, Vector3.zero);
		Engine.Frame();
		aim.ThrowAttackButtom();
		Engine.RunFor(0.1f);
		Transform knife = GameObject.Find("knife(Clone)").transform;
		Assert.Same(walker.transform, knife.parent);
		Engine.RunFor(2.5f);                      // still there, held by the zombie
		Assert.False(knife == null);
		Assert.True(knife.rigidbody.isKinematic);
	}
}

public class MeleeTests : LevelTest
{
	[Fact]
	public void ZombiesAtTheBarricadeForceMeleeAndTheMacheteWearsDownHittingThem()
	{
		Database();
		UIBagData.AddMeleeWeapon(2);
		UIBagData.SetMeleeWeaponById(2, 1, 3);   // the machete (Durability 50), three swings left
		PlayerPrefs.SetInt("FirstMelee", 2);
		Level();
		UIGoodsData.GetMeleeByIdEnchance(2).CriticalStrikeRate = 0;   // plain hits
		Look(0, 1.2f);
		Saunterer walker = SeenZombie<Saunterer>(1, new Vector3(0, 0, 2.5f));
		Engine.Frame();
		Assert.Equal(AttackType.Gun, window.mCurrentAttackType);
		Assert.False(walker.bVisble);

		Zone("Barricade", walker, "Disorder");
		Assert.Equal(AttackType.Melee, window.mCurrentAttackType);
		Assert.False(window.m_GunWeaponShow.activeSelf);
		Assert.True(window.m_MeleeWeaponShow.activeSelf);
		Assert.True(walker.bVisble);
		Assert.Equal(1, walker.m_VisbleCount);
		MeleeWeaponAttack machete = aim.mMeleeParent.transform.GetChild(0).GetComponent<MeleeWeaponAttack>();
		Assert.Equal("machete(Clone)", machete.name);

		aim.StartAttack();                       // the swing starts while the button is held
		Engine.Frame();
		Assert.True(machete.GetComponent<Animator>().GetBool("Attack"));
		Assert.Same(walker, machete.m_Zombie);   // the one in the crosshair
		machete.ReadAttack();                    // the clip's hit event
		Assert.Equal(new[] { "60" }, Numbers());  // the machete's Damage
		Assert.Equal("2/[FFFF00]50", window.m_throwLabel.text);
		machete.ReadAttack();                    // Health 100: the second blow kills
		Assert.True(walker.IsDeath());
		Assert.Equal(AttackType.Gun, window.mCurrentAttackType);   // nobody left at the barricade
		Assert.True(window.m_GunWeaponShow.activeSelf);
		machete.m_Zombie = walker;
		machete.ReadAttack();                    // a swing at the dead one: no hit, still wear
		Assert.Equal(2, Numbers().Length);
		// Worn out: shown broken, with its repair button.
		Assert.Equal("0/[FFFF00]50", window.m_throwLabel.text);
		Assert.True(window.m_brokenObj.activeSelf);
		Assert.True(window.mRepairButtom.activeSelf);
	}
}

public class AxeTests : LevelTest
{
	// The thrown cleaver: a trigger box and a rigidbody on the root, the spinning blade a child.
	static void CleaverPrefab(System.Func<string, GameObject> prefab, System.Func<GameObject, string, GameObject> child)
	{
		GameObject axe = prefab("Prefab/PrefabItem/cook_chopper");
		axe.AddComponent<BoxCollider>().isTrigger = true;
		axe.AddComponent<Rigidbody>().useGravity = false;
		axe.AddComponent<AxeThrow>().m_tran = child(axe, "blade").transform;
	}

	// Trigger zones by the player, on Ignore Raycast (shots pass): where incoming axes are noticed, and where they strike.
	static T Zone<T>(string name, float z) where T : MonoBehaviour
	{
		GameObject go = new GameObject(name);
		go.layer = 2;
		go.transform.position = new Vector3(0, 1, z);
		go.AddComponent<BoxCollider>().isTrigger = true;
		return go.AddComponent<T>();
	}

	[Fact]
	public void TheRagingZombieThrowsAxesThatHurtThePlayerOnceUnlessShotDown()
	{
		CleaverPrefab(Prefab, Child);
		Level();
		Zone<AxeComing>("AxeComing", 4);
		AxeAttackPlayer strike = Zone<AxeAttackPlayer>("AxeAttackPlayer", 0.5f);
		ThrowingZombie thrower = Zombie<ThrowingZombie>(6, new Vector3(0, 0, 12), Vector3.zero, Vector3.zero);
		Engine.Frame();
		Zone("Center", thrower);   // stops and rages
		float z = thrower.transform.position.z;
		Engine.RunFor(0.5f);
		Assert.Equal(z, thrower.transform.position.z);
		Assert.Equal(5, thrower.GetComponent<Animator>().GetInteger("State"));

		thrower.LeftHandAttack();                 // the clip's throw event
		Assert.False(thrower.transform.Find("Weapon_L").gameObject.activeSelf);
		Engine.Frame();
		GameObject axe = GameObject.Find("Axe");
		Assert.NotNull(axe);
		Vector3 from = axe.transform.position;
		Engine.RunFor(3f);
		Assert.True(axe.transform.position.z < from.z - 1);   // flying at the player
		Assert.Contains(axe, AxeComing.m_AxeList);           // through the zone where it is noticed

		Look(axe.transform.position.x, axe.transform.position.y);
		Shoot();                                  // shot down: it drops and is gone 2 s later
		Assert.True(axe.GetComponent<Rigidbody>().useGravity);
		Assert.False(axe.GetComponent<Collider>().isTrigger);
		Assert.DoesNotContain(axe, AxeComing.m_AxeList);
		Engine.RunFor(2f);
		Assert.True(axe == null);
		Assert.Equal("100/100", Blood());

		thrower.RightHandAttack();
		Engine.RunFor(4.4f);                      // into the zone by the player
		Retouch(strike.GetComponent<Collider>()); // the same axe strikes once
		Assert.Equal("90/100", Blood());          // ThrowingZombie's Damage 10
	}
}
