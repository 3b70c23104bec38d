// Stand-in for Unity's engine: AudioSource and AudioClip. No sound is made; a source keeps its clip,
// volume and settings and whether it is playing (from Play until Stop), and a clip has no audio in it.
using System;

namespace UnityEngine
{
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool playOnAwake = true;
		[NonSerialized] bool playing;

		/// <summary>True from Play (with a clip) until Stop; the silent clip never ends.</summary>
		public bool isPlaying { get { return playing; } }

		public void Play() { playing = clip != null; }
		public void Stop() { playing = false; }

		// As in Unity, a source with playOnAwake starts its clip whenever it is enabled on an
		// active object, and stops when disabled.
		void OnEnable() { if (playOnAwake && clip != null) Play(); }
		void OnDisable() { playing = false; }
	}
}
