// Job 30: the explosive barrel takes hits until its health is gone, then blows up where it stood.
using UnityEngine;
using Xunit;

public class ExplosiveBarrelTests : GameTest
{
	[Fact]
	public void ABarrelExplodesInPlaceOnceHitsUseUpItsHealth()
	{
		Prefab("Prefab/Effect/TestEffect/Explosion 16");
		GameObject barrel = new GameObject("Barrel");
		barrel.tag = "Explosion";
		barrel.transform.position = new Vector3(3, 0, 7);
		Explosives explosives = barrel.AddComponent<Explosives>();
		explosives.SetHealth(150);
		Engine.Frame();

		barrel.SendMessage("OnParticleCollision", barrel);   // its own particles do no harm
		explosives.BeAttacked(100);
		Engine.Frame();
		Assert.True(barrel != null);
		Assert.Null(GameObject.Find("Explosion 16(Clone)"));

		barrel.SendMessage("OnParticleCollision", new GameObject("Flame"));   // 100 more
		Engine.Frame();
		Assert.True(barrel == null);
		Assert.Equal(new Vector3(3, 0, 7), GameObject.Find("Explosion 16(Clone)").transform.position);
	}
}
