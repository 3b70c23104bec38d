// Job 36 (part): the victory camera turn and the win scene's camera detach.
using UnityEngine;
using Xunit;

public class CameraTests : GameTest
{
	[Fact]
	public void OnVictoryTheCameraLeavesItsRigAndTurnsSteadily()
	{
		GameObject rig = new GameObject("Player");
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.transform.SetParent(rig.transform, false);
		new GameObject("castle").transform.position = new Vector3(0, 0, 20);
		CameraLogic logic = new GameObject("CameraLogic").AddComponent<CameraLogic>();
		logic.IsRoate = true;

		Engine.Frames(50);
		Assert.Null(cam.transform.parent);
		Assert.Equal(5f, cam.transform.eulerAngles.y, 1);   // 0.1 degree a frame, 50 frames
		Assert.True(logic.IsRoate);

		cam.transform.SetParent(rig.transform, false);
		new GameObject("WinLogic").AddComponent<WinLogic>();
		Engine.Frame();
		Assert.Null(cam.transform.parent);
	}
}
