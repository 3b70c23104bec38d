using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class AudioTests : GameTest
{
	static void AudioScene()
	{
		Database();
		new GameObject("BackgroundMusic").AddComponent<AudioSource>();
		new GameObject("Sound").AddComponent<AudioSource>();
		GameObject main = new GameObject("Main Camera");
		main.tag = "MainCamera";
	}

	[Fact]
	public void MusicAndSoundsPlayByPathAndByAudioNameAndObeyTheSwitches()
	{
		AudioScene();
		AudioSource music = GameObject.Find("BackgroundMusic").audio;
		AudioSource sound = GameObject.Find("Sound").audio;
		GameObject gun = new GameObject("Gun");

		// "shop" and "reload" are rows of the Audio table, named for their clips' paths.
		AudioManager.Instance.PlayMusicByName(music.gameObject, "shop", true);
		AudioManager.Instance.PlayeSoundByPath(sound.gameObject, "Audio/UI_sound/button01");
		AudioManager.Instance.PlayeSoundByName(gun, "reload");
		Assert.Equal("shop", music.clip.name);
		Assert.True(music.isPlaying && music.loop);
		Assert.Equal("button01", sound.clip.name);
		Assert.True(sound.isPlaying);
		Assert.Equal("reload", gun.audio.clip.name);
		Assert.True(gun.audio.isPlaying);

		AudioManager.Instance.SetSound(false);
		AudioManager.Instance.SetMusic(false);
		Assert.False(sound.isPlaying || gun.audio.isPlaying || music.isPlaying);
		Assert.Equal(0, PlayerPrefs.GetInt("Sound", 1));
		Assert.Equal(0, PlayerPrefs.GetInt("Music", 1));

		// Switched off: a sound is not even given its clip, music is given it but not started.
		AudioManager.Instance.PlayeSoundByName(sound.gameObject, "throw");
		AudioManager.Instance.PlayeMusicByPath(music.gameObject, "Audio/BackgroundMusic/fight", true);
		Assert.Equal("button01", sound.clip.name);
		Assert.False(sound.isPlaying);
		Assert.Equal("fight", music.clip.name);
		Assert.False(music.isPlaying);

		AudioManager.Instance.SetMusic(true);
		AudioManager.Instance.SetSound(true);
		Assert.True(music.isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		AudioManager.Instance.PlayeSoundByName(sound.gameObject, "throw");
		Assert.Equal("throw", sound.clip.name);
		Assert.True(sound.isPlaying);
	}

	[Fact]
	public void SavedSwitchesEffectsOnTheCameraAndAMissingAudioName()
	{
		// Switches saved off by an earlier run are read on the first use.
		PlayerPrefs.SetInt("Sound", 0);
		PlayerPrefs.SetInt("Music", 0);
		AudioScene();
		AudioSource music = GameObject.Find("BackgroundMusic").audio;
		AudioSource sound = GameObject.Find("Sound").audio;
		AudioManager.Instance.PlayeMusicByPath(music.gameObject, "Audio/BackgroundMusic/start", true);
		AudioManager.Instance.PlayeSoundByPath(sound.gameObject, "Audio/UI_sound/button01");
		Assert.False(music.isPlaying);
		Assert.False(sound.isPlaying);

		// Effects sit on the main camera, one source per caller, and are not switched off.
		GameObject zombie = new GameObject("Zombie");
		GameObject camera = GameObject.Find("Main Camera");
		AudioManager.Instance.PlayEffectByName(zombie, "throw");
		AudioManager.Instance.PlayEffectByPath(zombie, "Audio/gun/reload");
		Assert.Single(camera.GetComponents<AudioSource>());
		Assert.Equal("reload", camera.audio.clip.name);
		Assert.True(camera.audio.isPlaying);
		AudioManager.Instance.StopEffects(zombie);
		Engine.Frame();
		Assert.Empty(camera.GetComponents<AudioSource>());

		// A name that is not in the Audio table throws; the source keeps its clip.
		AudioManager.Instance.SetMusic(true);
		Assert.Throws<KeyNotFoundException>(() => AudioManager.Instance.PlayMusicByName(music.gameObject, "boss"));
		Assert.Equal("start", music.clip.name);
		Assert.True(music.isPlaying);
	}
}
