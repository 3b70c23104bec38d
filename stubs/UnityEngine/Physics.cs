// Stand-in for Unity's engine: Physics (Raycast / RaycastAll against enabled colliders' world
// bounds with the layer mask), RaycastHit, the colliders, Rigidbody and Collision. There is no
// simulation: bodies keep what is set. After each physics step the engine sends the trigger and
// collision messages for colliders whose world bounds begin to overlap or part.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum RigidbodyConstraints { None }

	public static class Physics
	{
		// Every layer but layer 2, the one rays pass through.
		const int AllButRayproofLayer = ~(1 << 2);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = AllButRayproofLayer)
		{
			RaycastHit[] hits = RaycastAll(ray, distance, layerMask);
			hitInfo = hits.Length > 0 ? hits[0] : default(RaycastHit);
			return hits.Length > 0;
		}

		/// <summary>Every collider the ray enters within distance, nearest first (Unity gives no
		/// order; nearest first is one it may give). A ray starting inside a collider misses it.</summary>
		public static RaycastHit[] RaycastAll(Ray ray, float distance = Mathf.Infinity, int layerMask = AllButRayproofLayer)
		{
			Vector3 o = ray.origin, d = ray.direction.normalized;
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (GameObject go in Engine.LiveObjects())
			{
				if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
				foreach (Collider c in go.GetComponents<Collider>())
				{
					if (!c.enabled) continue;
					Bounds b = c.bounds;
					float t;
					if (b.extents == Vector3.zero || !Enter(o, d, b.min, b.max, out t) || t > distance) continue;
					hits.Add(new RaycastHit(c, o + d * t, t));
				}
			}
			return hits.OrderBy(h => h.distance).ToArray();
		}

		// The slab test: where the ray enters the box.
		static bool Enter(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float tEnter)
		{
			tEnter = float.NegativeInfinity;
			float tExit = float.PositiveInfinity;
			for (int axis = 0; axis < 3; axis++)
			{
				float oi = o[axis], di = d[axis], lo = min[axis], hi = max[axis];
				if (Math.Abs(di) < 1e-8f)
				{
					if (oi < lo || oi > hi) return false;
					continue;
				}
				float t1 = (lo - oi) / di, t2 = (hi - oi) / di;
				if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
				tEnter = Math.Max(tEnter, t1);
				tExit = Math.Min(tExit, t2);
			}
			return tEnter >= 0f && tEnter <= tExit;
		}

		// The pairs of colliders that overlapped after the last physics step.
		internal static readonly HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		/// <summary>Run by the engine after each physics step. Enabled colliders with a shape on
		/// active objects pair up when their world bounds overlap and one of the two has a
		/// Rigidbody (two of one object or one body never pair). A new pair sends each side
		/// OnTriggerEnter(the other collider) if either is a trigger, else OnCollisionEnter; a
		/// trigger pair that parts sends OnTriggerExit. A pair with a collider gone, off or
		/// inactive leaves the set without a message.</summary>
		internal static void Step()
		{
			List<Collider> all = new List<Collider>();
			List<Bounds> box = new List<Bounds>();
			foreach (Collider c in Engine.LiveObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider>()))
			{
				Bounds b = c.bounds;
				if (!c.enabled || b.extents == Vector3.zero) continue;
				all.Add(c);
				box.Add(b);
			}
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					// No body on either (both null) or the same body: no pair.
					if (a.gameObject != b.gameObject && a.attachedRigidbody != b.attachedRigidbody && Overlap(box[i], box[j])) now.Add(Tuple.Create(a, b));
				}
			List<Tuple<Collider, Collider>> began = now.Where(p => !touching.Contains(p)).ToList();
			List<Tuple<Collider, Collider>> parted = touching.Where(p => !now.Contains(p) && all.Contains(p.Item1) && all.Contains(p.Item2)).ToList();
			touching.Clear();
			touching.UnionWith(now);
			foreach (Tuple<Collider, Collider> p in began) { Enter(p.Item1, p.Item2); Enter(p.Item2, p.Item1); }
			foreach (Tuple<Collider, Collider> p in parted.Where(p => p.Item1.isTrigger || p.Item2.isTrigger)) { Exit(p.Item1, p.Item2); Exit(p.Item2, p.Item1); }
		}

		// The messages go to the behaviours on the collider's object; one without the method is passed over.
		static void Enter(Collider to, Collider other)
		{
			if (to.isTrigger || other.isTrigger) to.gameObject.SendMessage("OnTriggerEnter", other, SendMessageOptions.DontRequireReceiver);
			else to.gameObject.SendMessage("OnCollisionEnter", new Collision(other), SendMessageOptions.DontRequireReceiver);
		}
		static void Exit(Collider to, Collider other) { to.gameObject.SendMessage("OnTriggerExit", other, SendMessageOptions.DontRequireReceiver); }

		static bool Overlap(Bounds a, Bounds b)
		{
			for (int axis = 0; axis < 3; axis++)
				if (a.min[axis] >= b.max[axis] || b.min[axis] >= a.max[axis]) return false;
			return true;
		}

		internal static Bounds FromPoints(IEnumerable<Vector3> points)
		{
			Vector3 min = new Vector3(float.PositiveInfinity, float.PositiveInfinity, float.PositiveInfinity), max = -min;
			foreach (Vector3 p in points) { min = Vector3.Min(min, p); max = Vector3.Max(max, p); }
			return new Bounds((min + max) * 0.5f, max - min);
		}
	}

	public struct RaycastHit
	{
		Collider colliderField;
		Vector3 pointField;
		internal float distance;

		internal RaycastHit(Collider collider, Vector3 point, float distance)
		{
			colliderField = collider;
			pointField = point;
			this.distance = distance;
		}

		public Vector3 point { get { return pointField; } }
		public Collider collider { get { return colliderField; } }
		/// <summary>The collider's rigidbody's transform, else the collider's own.</summary>
		public Transform transform { get { return Collision.Owner(colliderField); } }
	}

	public class Collider : Component
	{
		internal bool enabledField = true;
		public bool isTrigger;

		public bool enabled { get { return enabledField; } set { enabledField = value; } }
		/// <summary>The nearest Rigidbody on this object or up its parents.</summary>
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody body = t.GetComponent<Rigidbody>();
					if (body != null) return body;
				}
				return null;
			}
		}
		/// <summary>The world axis-aligned box around the collider's shape.</summary>
		public Bounds bounds { get { return WorldBounds(); } }
		internal virtual Bounds WorldBounds() { return new Bounds(transform.position, Vector3.zero); }

		internal Bounds Box(Vector3 center, Vector3 size)
		{
			Vector3 e = size * 0.5f;
			List<Vector3> corners = new List<Vector3>();
			for (int i = 0; i < 8; i++)
				corners.Add(transform.TransformPoint(center + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z)));
			return Physics.FromPoints(corners);
		}
		internal static Vector3 Abs(Vector3 v) { return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z)); }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Bounds WorldBounds() { return Box(center, size); }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		internal override Bounds WorldBounds()
		{
			Vector3 s = Abs(transform.lossyScale);
			float r = radius * Math.Max(s.x, Math.Max(s.y, s.z));
			return new Bounds(transform.TransformPoint(center), Vector3.one * (2f * r));
		}
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2f;
		/// <summary>Around the capsule standing along the object's up axis.</summary>
		internal override Bounds WorldBounds()
		{
			Vector3 s = Abs(transform.lossyScale);
			float r = radius * Math.Max(s.x, s.z);
			float half = Math.Max(height * s.y * 0.5f, r) - r;
			Vector3 ends = Abs(transform.rotation * Vector3.up * half) + Vector3.one * r;
			return new Bounds(transform.TransformPoint(center), ends * 2f);
		}
	}

	public class MeshCollider : Collider
	{
		/// <summary>Around the mesh of the object's MeshFilter.</summary>
		internal override Bounds WorldBounds()
		{
			MeshFilter filter = GetComponent<MeshFilter>();
			Mesh mesh = filter != null ? filter.sharedMesh : null;
			if (mesh == null || mesh.vertices.Length == 0) return new Bounds(transform.position, Vector3.zero);
			return Physics.FromPoints(mesh.vertices.Select(v => transform.TransformPoint(v)));
		}
	}

	/// <summary>No simulation runs: a body keeps what is set on it and nothing moves it. Two colliders
	/// that meet get trigger or collision messages only if one has a body (its own or a parent's).</summary>
	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public bool isKinematic;
		public RigidbodyConstraints constraints;
	}

	/// <summary>What OnCollisionEnter receives: the engine builds one from the other collider.</summary>
	public class Collision
	{
		Collider colliderField;

		public Collision(Collider collider) { colliderField = collider; }

		/// <summary>The rigidbody's object, else the collider's, as in Unity.</summary>
		public GameObject gameObject { get { return transform.gameObject; } }
		public Transform transform { get { return Owner(colliderField); } }

		internal static Transform Owner(Collider c)
		{
			Rigidbody body = c.attachedRigidbody;
			return body != null ? body.transform : c.transform;
		}
	}
}
