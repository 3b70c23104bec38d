using UnityEngine;
using Xunit;

public class UpgradeBandsTests : GameTest
{
	[Fact]
	public void EachLevelHeldRollsInItsBand()
	{
		// Chance that an upgrade from a level succeeds: one roll per level held, passing 0.9 for
		// levels 1-5, 0.6 for 6-8, 0.81 for 9-10, 0.91 for 11-12, 0.96 for 13-15, 0.99 for 16-20,
		// 0.999 above.
		// One case per band, at its top, where its rolls weigh most.
		var cases = new (int level, double chance)[]
		{
			(0, 1), (5, 0.59049), (8, 0.127546), (10, 0.083683), (12, 0.069298), (15, 0.061311), (20, 0.058306), (25, 0.058015),
		};
		Random.seed = 7;
		const int tries = 400000;
		foreach (var c in cases)
		{
			int won = 0;
			for (int i = 0; i < tries; i++) if (UIGoodsData.Enchance(c.level)) won++;
			// Four standard deviations of the share won.
			double spread = 4 * System.Math.Sqrt(c.chance * (1 - c.chance) / tries);
			Assert.InRange((double)won / tries, c.chance - spread, c.chance + spread);
		}
	}
}
