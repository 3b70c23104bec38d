using UnityEngine;
using Xunit;

public class MainLogicTests : GameTest
{
	[Fact]
	public void ForwardLaunchSpeedsUpAndStopsAfterItsTotalTime()
	{
		GameObject camera = new GameObject("Main Camera");
		camera.SetActive(false);
		MainLogic logic = camera.AddComponent<MainLogic>();
		logic.m_MoveTotal = 0.1f;
		logic.OpenForwardMove();
		Engine.Frames(20);
		// Each 0.02 s tick moves by the speed, which grows by 0.002 a tick; six float steps of
		// 0.02 reach the 0.1 s total, and the launch stops there.
		Assert.False(logic.IsInvoking("ForwardMove"));
		Assert.Equal(0.2f * 6 + 0.002f * 21, camera.transform.position.z, 3);
		Engine.Frames(20);
		Assert.Equal(1.242f, camera.transform.position.z, 3);
	}
}
