// Job 37: the small scripts, each on an object as its prefab holds it, checked by what it visibly
// does to that object.
using UnityEngine;
using Xunit;

public class SmallScriptTests : GameTest
{
	[Fact]
	public void MotionScriptsSpinMoveAndSettleTheirObjects()
	{
		GatlingRotation barrels = new GameObject("Barrels").AddComponent<GatlingRotation>();
		GameObject throwObj = new GameObject("Knife");
		// ThrowMove is switched off so that only the blade's own rotation acts under this parent.
		throwObj.AddComponent<ThrowMove>().enabled = false;
		GameObject blade = new GameObject("Blade");
		blade.transform.SetParent(throwObj.transform, false);
		KnifeRotation knife = blade.AddComponent<KnifeRotation>();
		Transform target = new GameObject("Camera").transform;
		// The target is pitched 30 and turned 120, and the follower should take the 120 yaw but
		// none of the pitch.
		target.eulerAngles = new Vector3(30, 120, 0);
		FllowRotationY follow = new GameObject("Shadow").AddComponent<FllowRotationY>();
		follow.m_Target = target;
		ForwardMove mover = new GameObject("Bullet").AddComponent<ForwardMove>();
		// A yaw of 90 points the bullet's forward along +x, so its steps add to x alone.
		mover.transform.eulerAngles = new Vector3(0, 90, 0);
		mover.m_speed = 0.5f;

		barrels.StartRotation();
		knife.StartRotation();
		Engine.Frames(10);
		Assert.NotEqual(0f, barrels.transform.eulerAngles.z);
		Assert.Equal(90f, knife.m_totalRotation);   // 10 a step, stops at 90
		Assert.Equal(120f, follow.transform.eulerAngles.y, 3);
		Assert.Equal(0f, follow.transform.eulerAngles.x, 3);
		Assert.Equal(5f, mover.transform.position.x, 3);   // 10 steps of 0.5 along its forward (+x)
		// The two spinners are started together, so the barrels' later settling is measured from
		// the same frames.
		Engine.Frames(20);   // the spin winds down once 0.2 s pass with no shot, then stops
		float spun = barrels.transform.eulerAngles.z;
		// After the wind-down, ten more frames leave the barrels' z angle where it was, to 3
		// decimals.
		Engine.Frames(10);
		Assert.Equal(spun, barrels.transform.eulerAngles.z, 3);
	}

	[Fact]
	public void ShakesAndFlipbooksShowOnTheirObjects()
	{
		TestChanDong body = new GameObject("Body").AddComponent<TestChanDong>();
		body.transform.position = new Vector3(0, 1.24f, 0);
		GameObject npc = new GameObject("Npc");
		npc.AddComponent<MeshRenderer>();
		BackGroundNpc book = npc.AddComponent<BackGroundNpc>();
		Texture2D[] pages = { new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1) };
		book.m_list = pages;
		book.m_list2 = new Texture2D[0];
		book.Once = true;
		// One frame runs both scripts' start-up before the shake and the page checks.
		Engine.Frame();

		body.Dong();
		// The jolt drops the body at once by m_down's y from its starting 1.24.
		Assert.Equal(1.24f + body.m_down.y, body.transform.position.y, 3);
		Vector3 shaken = body.transform.position;
		body.Dong();   // locked for a while: a second jolt does nothing
		Assert.Equal(shaken, body.transform.position);
		// After 2 s it has come back to 1.24, to 2 decimals.
		Engine.RunFor(2f);
		Assert.Equal(1.24f, body.transform.position.y, 2);

		// By now the three-page book has run through to pages[2], and with Once set it does not
		// wrap to the first page.
		Engine.RunFor(0.15f);
		Assert.Same(pages[2], npc.renderer.material.mainTexture);
		Engine.RunFor(0.5f);   // played once: it stays on the last page
		Assert.Same(pages[2], npc.renderer.material.mainTexture);

		// A looping book turned to its shorter other list on its second page goes on in that list.
		GameObject other = new GameObject("Npc2");
		other.AddComponent<MeshRenderer>();
		BackGroundNpc loop = other.AddComponent<BackGroundNpc>();
		loop.m_list = pages;
		loop.m_list2 = new Texture2D[0];
		loop.m_list3 = new[] { new Texture2D(1, 1), new Texture2D(1, 1) };
		// Two frames after it is made, the second book is on pages[1], its second page, when its
		// list is changed.
		Engine.Frames(2);
		Assert.Same(pages[1], other.renderer.material.mainTexture);
		loop.ChooseTexture(false);
		Engine.RunFor(0.1f);
		Assert.Same(loop.m_list3[0], other.renderer.material.mainTexture);
	}

	[Fact]
	public void RenderAndEffectScriptsSetWhatTheyDraw()
	{
		GameObject fog = new GameObject("RenderSetting");
		RenderSettingPrefab settings = fog.AddComponent<RenderSettingPrefab>();
		settings.m_fog = true;
		settings.m_fogColor = Color.red;
		settings.m_fogEndDistance = 80;
		ShowFPS fps = new GameObject("FPS").AddComponent<ShowFPS>();
		GameObject mirror = new GameObject("ReflectionCamera");
		mirror.AddComponent<Camera>();
		mirror.AddComponent<ReflectionCameraControl>();
		// The shared reflection texture is set before the frame so the mirror camera can take it
		// as its target.
		MirrorReflection.m_ReflectionTexture = new RenderTexture(16, 16, 16);
		GameObject flash = new GameObject("Flash");
		flash.AddComponent<WFX_LightFlicker>();
		GameObject spark = new GameObject("Spark");
		spark.AddComponent<ParticleSystem>().loop = false;
		spark.AddComponent<WFX_AutoDestructShuriken>();
		GameObject smoke = new GameObject("Smoke");
		smoke.AddComponent<ParticleSystem>().loop = false;
		smoke.AddComponent<WFX_AutoDestructShuriken>().OnlyDeactivate = true;
		ObjVisible visible = new GameObject("Zombie").AddComponent<ObjVisible>();
		// That frame copies the prefab's fog switch, colour and end distance into RenderSettings.
		Engine.Frame();
		Assert.True(RenderSettings.fog);
		Assert.Equal(Color.red, RenderSettings.fogColor);
		Assert.Equal(80f, RenderSettings.fogEndDistance);

		bool lit = flash.light.enabled;
		// Three frames of 0.02 s make 0.06 s, which passes one 0.05 s flip, so the light's state
		// differs from before.
		Engine.Frames(3);   // flips every 0.05 s
		Assert.NotEqual(lit, flash.light.enabled);

		Engine.RunFor(1f);
		fps.SendMessage("OnGUI");
		// One second at 0.02 s a frame is 50 frames, the count the label shows.
		Assert.Equal("50", GUI.lastLabel);   // frames of 0.02 s

		mirror.SendMessage("OnPreRender");
		// Back-face flipping is on only between the mirror camera's pre-render and post-render,
		// and it is restored afterwards.
		Assert.True(GL.revertBackfacing);
		mirror.SendMessage("OnPostRender");
		Assert.False(GL.revertBackfacing);
		Assert.Same(MirrorReflection.m_ReflectionTexture, mirror.camera.targetTexture);

		visible.SendMessage("OnBecameVisible");
		// The flag follows the renderer's visibility callbacks both ways.
		Assert.True(visible.bVisible);
		visible.SendMessage("OnBecameInvisible");
		Assert.False(visible.bVisible);

		Engine.RunFor(10.5f);   // the 5 s burst and 5 s particles are over
		// A destroyed Unity object compares equal to null, so the non-looping spark has removed
		// itself.
		Assert.True(spark == null);
		// The smoke is only deactivated because OnlyDeactivate is set, so its object still exists.
		Assert.False(smoke.activeSelf);
		Assert.True(smoke != null);
	}

	[Fact]
	public void TestScriptsShowTouchesAndTurnedMarkers()
	{
		GameObject root = new GameObject("UI");
		TestFingerTouch touch = root.AddComponent<TestFingerTouch>();
		touch.m_Label1 = new GameObject("Label1");
		touch.m_Label1Text = touch.m_Label1.AddComponent<UILabel>();
		touch.m_Label2 = new GameObject("Label2");
		touch.m_Label2Text = touch.m_Label2.AddComponent<UILabel>();
		// Label2 starts hidden, and a finger ending its touch brings it back.
		touch.m_Label2.SetActive(false);
		TestFour four = new GameObject("Four").AddComponent<TestFour>();
		four.transform.eulerAngles = new Vector3(0, 30, 0);
		Engine.Frame();

		// Both fingers sit at the screen centre: finger 0 is moving and finger 1 is ending.
		Input.SetTouches(new Touch { fingerId = 0, position = new Vector2(Screen.width / 2f, Screen.height / 2f), phase = TouchPhase.Moved },
			new Touch { fingerId = 1, position = new Vector2(Screen.width / 2f, Screen.height / 2f), phase = TouchPhase.Ended });
		Engine.Frame();
		// Label1 shows the moving finger's id, and Label2 names the ended one.
		Assert.Equal("0", touch.m_Label1Text.text);
		Assert.Equal("end:1", touch.m_Label2Text.text);
		Assert.True(touch.m_Label2.activeSelf);
		Assert.Equal(Vector3.zero, touch.m_Label1.transform.localPosition);   // screen centre is NGUI's origin
		// The marker found as "test" is turned from TestFour's own yaw of 30.
		Assert.Equal(75f, GameObject.Find("test").transform.eulerAngles.y, 2);   // its 30 turned by 45 more
	}
}
