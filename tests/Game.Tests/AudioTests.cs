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
		// A name that is not in the Audio table throws.
		Assert.Throws<KeyNotFoundException>(() => AudioManager.Instance.PlayMusicByName(music.gameObject, "boss"));
	}
}
