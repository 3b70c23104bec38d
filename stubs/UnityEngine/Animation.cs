// Stand-in for Unity's engine: Animator (its controller, bool and integer parameters, and speed), Animation
// (the game only names the type) and RuntimeAnimatorController. No clip plays and no animation
// event fires by itself: a test calls the event method as the clip would.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class RuntimeAnimatorController : Object { }

	public class Animator : Behaviour
	{
		// Parameters are run-time state: a copy made by Instantiate starts with none set, as in Unity.
		[NonSerialized] readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public float speed = 1f;
		public RuntimeAnimatorController runtimeAnimatorController;

		T Get<T>(string name) { object v; return parameters.TryGetValue(name, out v) && v is T ? (T)v : default(T); }
		public bool GetBool(string name) { return Get<bool>(name); }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public int GetInteger(string name) { return Get<int>(name); }
		public void SetInteger(string name, int value) { parameters[name] = value; }
	}

	public class Animation : Behaviour { }
}
