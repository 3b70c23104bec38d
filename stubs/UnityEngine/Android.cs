// Stand-in for Unity's engine: AndroidJavaClass, AndroidJavaObject and AndroidJavaRunnable. There
// is no Java here: a call does nothing, and a runnable handed to Java (runOnUiThread) is not run.

namespace UnityEngine
{
	public delegate void AndroidJavaRunnable();

	public class AndroidJavaObject
	{
		public void Call(string methodName, params object[] args) { }
		public void CallStatic(string methodName, params object[] args) { }
		/// <summary>An object field gives a stand-in object; other fields their default.</summary>
		public T GetStatic<T>(string fieldName)
		{
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject();
			return default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }
	}
}
