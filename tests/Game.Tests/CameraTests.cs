// Job 36: the look drag within its limits, the aim's camera shake, the victory camera turn that
// opens the win window, and the win scene's camera detach.
using UnityEngine;
using Xunit;

public class CameraTests : GameTest
{
	[Fact]
	public void OnVictoryTheCameraLeavesItsRigTurnsForTwoSecondsAndOpensTheWinWindow()
	{
		PlayLevel();
		WinWindowPrefab();
		DayData.SetCurrentDay(1);
		Transform cam = Camera.main.transform;
		cam.SetParent(GameObject.Find("Player").transform, false);
		new GameObject("castle").transform.position = new Vector3(0, 0, 20);
		CameraLogic logic = new GameObject("CameraLogic").AddComponent<CameraLogic>();
		logic.IsRoate = true;   // as the win scene sets it

		Engine.Frames(50);
		Assert.Null(cam.parent);
		Assert.Equal(5f, cam.eulerAngles.y, 1);   // 0.1 degree a frame, 50 frames
		Assert.Null(GameObject.Find("UI Root/Camera/UI/UIWinWindow(Clone)"));
		// Past the two seconds the turn stops and the window opens: 101 steps, as 100 frames of
		// 0.02 s add up to just under 2.
		Engine.RunFor(1.5f);
		Assert.Equal(10.1f, cam.eulerAngles.y, 2);
		Assert.False(logic.IsRoate);
		Assert.NotNull(GameObject.Find("UI Root/Camera/UI/UIWinWindow(Clone)"));

		cam.SetParent(GameObject.Find("Player").transform, false);
		new GameObject("WinLogic").AddComponent<WinLogic>();
		Engine.Frame();
		Assert.Null(cam.parent);
	}

	static void Touch(TouchPhase phase, float x, float y, int finger = 0)
	{
		Input.SetTouches(new Touch { fingerId = finger, position = new Vector2(x, y), phase = phase });
		Engine.Frame();
	}

	[Fact]
	public void TheLookDragTurnsTheRigWithinItsLimitsAndTheAimShakesTheCamera()
	{
		PlayerPrefs.SetInt("PressFire", 1);   // manual fire: the drag area is the screen's left half
		GameObject rig = new GameObject("Player");
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.transform.SetParent(rig.transform, false);
		GameObject touch = new GameObject("Touch");
		CameraMove move = touch.AddComponent<CameraMove>();
		move.m_Target = rig.transform;
		move.m_Icon = new GameObject("Icon").transform;
		move.Set(2);   // yaw -60 to 80
		GameObject aim = new GameObject("MiaoZhun");
		aim.SetActive(false);
		MiaoZhun miao = aim.AddComponent<MiaoZhun>();
		miao.MiaoLelf = new GameObject("L"); miao.MiaoRight = new GameObject("R");
		miao.MiaoTop = new GameObject("T"); miao.MiaoButton = new GameObject("B");
		miao.m_TargetCamera = cam.transform;
		miao.enabled = false;   // only woken: its own start needs the whole level
		aim.SetActive(true);
		Assert.False(move.bFullScreen);

		float step = 0.3f * 668f / Screen.width * 100;   // degrees for 100 pixels
		Touch(TouchPhase.Began, 20, 360);
		Assert.True(move.m_Icon.gameObject.activeSelf);
		for (int x = 120; x <= 620; x += 100) Touch(TouchPhase.Moved, x, 360);
		Assert.Equal(6 * step, rig.transform.eulerAngles.y, 2);   // the last step may pass 80
		Touch(TouchPhase.Ended, 620, 360);
		Assert.False(move.m_Icon.gameObject.activeSelf);

		Touch(TouchPhase.Began, 900, 360);   // the right half is the fire side: no drag
		Touch(TouchPhase.Moved, 1000, 360);
		Assert.False(move.m_Icon.gameObject.activeSelf);
		Assert.Equal(6 * step, rig.transform.eulerAngles.y, 2);

		Touch(TouchPhase.Began, 20, 360);
		Touch(TouchPhase.Moved, 120, 360);   // past the limit: further right is held
		Assert.Equal(6 * step, rig.transform.eulerAngles.y, 2);
		Touch(TouchPhase.Moved, 20, 360);   // back toward the range is taken
		Assert.Equal(5 * step, rig.transform.eulerAngles.y, 2);
		Touch(TouchPhase.Moved, 20, 460);   // up: pitches about the rig's left
		Assert.Equal(360 - 0.3f * 376f / Screen.height * 100, rig.transform.eulerAngles.x, 2);
		Engine.Frame();   // finger gone: the drag is freed
		Assert.False(move.m_Icon.gameObject.activeSelf);

		miao.Shake();
		Assert.Equal(1f, cam.transform.localEulerAngles.x, 3);
		Engine.RunFor(0.06f);
		Assert.Equal(0f, cam.transform.localEulerAngles.x, 3);
		Engine.RunFor(0.14f);   // four flips: back where it was
		Assert.Equal(0f, cam.transform.localEulerAngles.x, 3);
		miao.ShakeSlow();   // a boss's step
		Assert.Equal(0.5f, cam.transform.localEulerAngles.x, 3);
		Engine.RunFor(0.2f);
		Assert.Equal(0f, cam.transform.localEulerAngles.x, 3);
	}
}
