// Stand-in for Unity's engine: Animator (its parameters and speed), Animation (which clip was asked
// to play) and RuntimeAnimatorController. No clip plays and no animation event fires by itself: a
// test calls the event method as the clip would.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class RuntimeAnimatorController : Object { }

	public class Animator : Behaviour
	{
		// Parameters are run-time state: a copy made by Instantiate starts with none set, as in Unity.
		[NonSerialized] readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		[NonSerialized] string state;
		public float speed = 1f;

		T Get<T>(string name) { object v; return parameters.TryGetValue(name, out v) && v is T ? (T)v : default(T); }
		public bool GetBool(string name) { return Get<bool>(name); }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public float GetFloat(string name) { return Get<float>(name); }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public int GetInteger(string name) { return Get<int>(name); }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		/// <summary>A trigger stays set until ResetTrigger: no state machine here consumes it.</summary>
		public void ResetTrigger(string name) { parameters[name] = false; }

		/// <summary>Records the state asked for; no clip plays.</summary>
		public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) { state = stateName; }
		public void CrossFade(string stateName, float transitionDuration, int layer = -1) { state = stateName; }
		/// <summary>The state last given to Play or CrossFade (a stand-in aid for tests).</summary>
	}

	public class Animation : Behaviour
	{
		[NonSerialized] string playing;

		/// <summary>Records the clip asked for; it never ends by itself.</summary>
		public bool Play() { playing = ""; return true; }
		public bool Play(string animation) { playing = animation; return true; }
		public void CrossFade(string animation) { playing = animation; }
		public void CrossFade(string animation, float fadeLength) { playing = animation; }
		public void Stop() { playing = null; }
		public void Stop(string name) { if (playing == name) playing = null; }
		public bool isPlaying { get { return playing != null; } }
	}
}
