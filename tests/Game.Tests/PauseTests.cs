using UnityEngine;
using Xunit;

public class PauseTests : GameTest
{
	static void PausePrefab()
	{
		PauseWindowPrefab();
		LoadingWindowPrefab();
	}

	// What a level shows under the pause: the UI root, the music, the joystick; the menu scene
	// gets the same UI root so the pause and loading windows have a place there too.
	static void LevelScene()
	{
		UIRootScene();
		new GameObject("BackgroundMusic").AddComponent<AudioSource>();
		new GameObject("Joystick");
	}

	static UIPauseWindow Window()
	{
		return GameObject.Find("UI Root/Camera/UI/UIPauseWindow").GetComponent<UIPauseWindow>();
	}

	[Fact]
	public void PauseFreezesTimeAndItsSwitchesAreSavedObeyedAndShownAgain()
	{
		PausePrefab();
		LevelScene();
		GameObject music = GameObject.Find("BackgroundMusic");
		AudioManager.Instance.PlayeMusicByPath(music, "Audio/BackgroundMusic/fight", true);

		UIPause.Instance.ShowPause();
		UIPauseWindow window = Window();
		Assert.Equal(0f, Time.timeScale);
		Assert.True(window.m_GameSenceShow.activeSelf);
		Assert.True(window.m_soundTrue.activeSelf);
		Assert.True(window.m_musicTrue.activeSelf);
		// No "PressFire" saved: auto fire is the mode shown.
		Assert.True(window.m_AutoFireToggle.value);

		window.MusicClick();
		Assert.False(music.audio.isPlaying);
		Assert.Equal(0, PlayerPrefs.GetInt("Music", 1));
		Assert.True(window.m_musicFalse.activeSelf);
		// The music click's own sound played under sound on; turning sound off stops it and the
		// sound click that follows is not heard.
		Assert.True(window.audio.isPlaying);
		window.SoundClick();
		Assert.False(window.audio.isPlaying);
		Assert.Equal(0, PlayerPrefs.GetInt("Sound", 1));
		Assert.True(window.m_soundFalse.activeSelf);
		// No aim object outside the fight: only the mode is saved.
		window.PressFire();
		Assert.Equal(1, PlayerPrefs.GetInt("PressFire"));

		// Scaled time stands still; the window's scale tween runs in real time to full size.
		float frozen = Time.time;
		Engine.Frames(6);
		Assert.Equal(frozen, Time.time);
		Assert.Equal(Vector3.one, window.m_TweenScale.transform.localScale);
		window.Continue();
		Engine.Frame();
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(GameObject.Find("UI Root/Camera/UI/UIPauseWindow"));

		UIPause.Instance.ShowTool();
		window = Window();
		Assert.Equal(0f, Time.timeScale);
		Assert.False(window.m_GameSenceShow.activeSelf);
		Assert.False(window.m_pauseIcon.activeSelf);
		Assert.True(window.m_soundFalse.activeSelf);
		Assert.True(window.m_musicFalse.activeSelf);
		Assert.True(window.m_PressFireToggle.value);
		Assert.False(window.m_AutoFireToggle.value);
		window.AutoFire();
		Assert.Equal(0, PlayerPrefs.GetInt("PressFire", 1));
		window.CloseWindow();
		Engine.Frame();
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(GameObject.Find("UI Root/Camera/UI/UIPauseWindow"));
	}

	[Fact]
	public void EachWayOutUnfreezesTimeAndTheLoadingWindowLoadsItsScene()
	{
		PausePrefab();
		Engine.RegisterScene("ZombiePlay", LevelScene);
		Engine.RegisterScene("MenuSence", LevelScene);

		// The handler's scene and the loading window's must agree: the loading window's async
		// load finishes a few frames after the handler's own LoadLevel, so it decides the scene.
		string[] exits = { "GoMenu", "QuitSenceToMap", "ReStart" };
		string[] scenes = { "MenuSence", "MenuSence", "ZombiePlay" };
		int[] sences = { 0, 6, 0 };
		for (int i = 0; i < exits.Length; i++)
		{
			Engine.LoadScene("ZombiePlay");
			SenceManager.CurrentSence = 3;
			UIPause.Instance.ShowPause();
			Window().SendMessage(exits[i]);
			Assert.Equal(1f, Time.timeScale);
			Assert.Equal(sences[i], SenceManager.CurrentSence);
			Assert.NotNull(GameObject.Find("UI Root/Camera/UI/UILoadingWindow"));
			// Only the menu's loading hides the level's joystick.
			Assert.Equal(scenes[i] == "ZombiePlay", GameObject.Find("Joystick") != null);
			Engine.Frames(6);
			Assert.Equal(scenes[i], Application.loadedLevelName);
			Assert.Null(GameObject.Find("UI Root/Camera/UI/UIPauseWindow"));
		}
	}
}
