// Stand-in for Unity's engine: AndroidJavaClass, AndroidJavaObject and AndroidJavaRunnable. There
// is no Java here: each call is held in AndroidJavaObject.calls, nothing more; a runnable handed
// to Java (runOnUiThread) is held as an argument of its call and not run.
using System.Collections.Generic;

namespace UnityEngine
{
	public delegate void AndroidJavaRunnable();

	/// <summary>A call made on a Java class or object: its class, the method and the arguments.</summary>
	public class AndroidJavaCall
	{
		public string className;
		public string method;
		public object[] args;
		public override string ToString() { return className + "." + method + "(" + string.Join(", ", args) + ")"; }
	}

	public class AndroidJavaObject
	{
		/// <summary>Every call made so far, in order (a test may clear it).</summary>
		public static readonly List<AndroidJavaCall> calls = new List<AndroidJavaCall>();

		public readonly string className;

		internal AndroidJavaObject(string className, bool quiet) { this.className = className; }
		public AndroidJavaObject(string className, params object[] args) : this(className, true) { Hold("new", args); }

		void Hold(string method, object[] args)
		{
			calls.Add(new AndroidJavaCall { className = className, method = method, args = args ?? new object[0] });
		}

		public void Call(string methodName, params object[] args) { Hold(methodName, args); }
		public void CallStatic(string methodName, params object[] args) { Hold(methodName, args); }
		/// <summary>An object field gives a stand-in object named after it; other fields their default.</summary>
		public T GetStatic<T>(string fieldName)
		{
			Hold(fieldName, null);
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(className + "." + fieldName, true);
			return default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className, true) { }
	}
}
