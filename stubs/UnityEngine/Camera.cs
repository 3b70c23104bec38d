// Stand-in for Unity's engine (UnityEngine.Camera): Camera.main by the MainCamera tag and the
// projections between world, viewport and screen from the camera's transform, its vertical field
// of view (perspective) or half-height (orthographic, as NGUI's UI camera) and the Screen size.
// Nothing is drawn.
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public bool orthographic;
		/// <summary>Half the view's height in world units, when orthographic.</summary>
		public float orthographicSize = 5f;
		public float nearClipPlane = 0.3f;
		/// <summary>Where the camera would draw instead of the screen; nothing is drawn.</summary>
		public RenderTexture targetTexture;
		/// <summary>The part of the screen drawn into, in viewport units (0..1).</summary>
		public Rect rect = new Rect(0f, 0f, 1f, 1f);

		/// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				return Engine.LiveObjects().Where(go => go.activeInHierarchy && go.CompareTag("MainCamera"))
					.SelectMany(go => go.GetComponents<Camera>()).FirstOrDefault(c => c.enabled);
			}
		}
		/// <summary>The camera rendering now. Nothing renders here, so it is the one that would:
		/// the main camera, for render callbacks that a test calls.</summary>
		public static Camera current { get { return main; } }

		public Rect pixelRect { get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); } }
		public float aspect { get { Rect r = pixelRect; return r.height == 0f ? 1f : r.width / r.height; } }

		// View space: the camera's position and rotation (scale plays no part), looking along +z.
		Vector3 ViewToWorld(Vector3 view) { return transform.position + transform.rotation * view; }
		Vector3 WorldToView(Vector3 world) { return Quaternion.Inverse(transform.rotation) * (world - transform.position); }
		float HalfHeightAt(float depth) { return orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * depth; }

		/// <summary>x, y in 0..1 across the camera's rect; z the distance in front of the camera.</summary>
		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float h = HalfHeightAt(position.z), w = h * aspect;
			return ViewToWorld(new Vector3((position.x * 2f - 1f) * w, (position.y * 2f - 1f) * h, position.z));
		}
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 v = WorldToView(position);
			float h = HalfHeightAt(v.z), w = h * aspect;
			return new Vector3(v.x / w * 0.5f + 0.5f, v.y / h * 0.5f + 0.5f, v.z);
		}
		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			Rect r = pixelRect;
			return new Vector3((position.x - r.x) / r.width, (position.y - r.y) / r.height, position.z);
		}
		public Vector3 ViewportToScreenPoint(Vector3 position)
		{
			Rect r = pixelRect;
			return new Vector3(position.x * r.width + r.x, position.y * r.height + r.y, position.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewportPoint(position)); }
		public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreenPoint(WorldToViewportPoint(position)); }

		/// <summary>A ray from the near plane through the viewport point, away from the camera.</summary>
		public Ray ViewportPointToRay(Vector3 position)
		{
			Vector3 near = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			return new Ray(near, near - transform.position);
		}
		public Ray ScreenPointToRay(Vector3 position) { return ViewportPointToRay(ScreenToViewportPoint(position)); }
	}
}
