// Stand-in for Unity's engine: AudioSource and AudioClip. No sound is made; a source keeps its clip,
// volume and settings and whether it is playing (from Play until Stop or Pause), and a clip has no
// audio in it.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get { return 0f; } }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool playOnAwake = true;
		[NonSerialized] bool playing;
		[NonSerialized] AudioClip lastOneShot;

		/// <summary>True from Play (with a clip) until Stop or Pause; the silent clip never ends.</summary>
		public bool isPlaying { get { return playing; } }
		/// <summary>The clip last given to PlayOneShot.</summary>

		public void Play() { playing = clip != null; }
		public void Stop() { playing = false; }
		public void Pause() { playing = false; }
		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
		public void PlayOneShot(AudioClip clip, float volumeScale) { lastOneShot = clip; }

		// As in Unity, a source with playOnAwake starts its clip whenever it is enabled on an
		// active object, and stops when disabled.
		void OnEnable() { if (playOnAwake && clip != null) Play(); }
		void OnDisable() { playing = false; }
	}
}
