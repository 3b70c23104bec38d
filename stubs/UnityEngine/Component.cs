// Stand-in for Unity's engine (UnityEngine.Component and Behaviour): a part of a GameObject, with
// the lookups and Unity 4 shortcuts that pass through to its object.
namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject gameObjectField;

		public GameObject gameObject { get { return gameObjectField; } }
		public Transform transform { get { return gameObjectField.transform; } }
		public override string name { get { return gameObjectField.name; } set { gameObjectField.name = value; } }
		/// <summary>
		/// Only read here: in Unity, Component.tag can also be set, which sets the tag of its
		/// GameObject.
		/// </summary>
		public string tag { get { return gameObjectField.tag; } }

		public T GetComponent<T>() { return gameObjectField.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObjectField.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObjectField.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return gameObjectField.GetComponentInParent<T>(); }

		/// <summary>
		/// Only the name-only form here; Unity's Component also has the overloads with a value and
		/// with SendMessageOptions.
		/// </summary>
		public void SendMessage(string methodName) { gameObjectField.SendMessage(methodName); }

		public Rigidbody rigidbody { get { return gameObjectField.rigidbody; } }
		public Renderer renderer { get { return gameObjectField.renderer; } }
		public Camera camera { get { return gameObjectField.camera; } }
		public Light light { get { return gameObjectField.light; } }
		public ParticleSystem particleSystem { get { return gameObjectField.particleSystem; } }
		public Collider collider { get { return gameObjectField.collider; } }
		public AudioSource audio { get { return gameObjectField.audio; } }
	}

	public class Behaviour : Component
	{
		internal bool enabledField = true;
		internal bool awoken;

		public bool enabled
		{
			get { return enabledField; }
			set
			{
				if (enabledField == value) return;
				enabledField = value;
				if (awoken && gameObject.alive && gameObject.activeInHierarchy)
					Engine.Call(this, value ? "OnEnable" : "OnDisable", null);
			}
		}
	}
}
