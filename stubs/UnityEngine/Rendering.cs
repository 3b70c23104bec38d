// Stand-in for Unity's engine: renderers, materials, textures, meshes, lights, particle
// systems, RenderSettings, GL and GUI. Nothing is drawn: each keeps what the code sets on it (a
// texture has no pixels or size).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Material : Object
	{
		public Texture mainTexture;
		/// <summary>The draw order: nothing is drawn, so nothing reads it.</summary>
		public int renderQueue;
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		internal Material() { }
		/// <summary>A copy of another material, as Renderer.material makes.</summary>
		public Material(Material source)
		{
			name = source.name;
			mainTexture = source.mainTexture;
			foreach (KeyValuePair<string, Color> c in source.colors) colors[c.Key] = c.Value;
		}

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
		/// <summary>A colour never set is white, the usual default of Unity's shaders.</summary>
		public Color GetColor(string propertyName) { Color c; return colors.TryGetValue(propertyName, out c) ? c : Color.white; }
	}

	public class Texture : Object { }

	/// <summary>A blank texture: no pixels are kept, and no size.</summary>
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	/// <summary>A texture a camera would draw into: nothing is drawn, so it stays blank.</summary>
	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) { }
	}

	public class Mesh : Object
	{
		Vector3[] verticesField = new Vector3[0];
		/// <summary>A copy of the vertices, as in Unity; set them back to change the mesh.</summary>
		public Vector3[] vertices { get { return (Vector3[])verticesField.Clone(); } set { verticesField = (Vector3[])(value ?? new Vector3[0]).Clone(); } }

		/// <summary>Joins the meshes' vertices, each moved by its matrix into this mesh's space.</summary>
		public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes)
		{
			List<Vector3> all = new List<Vector3>();
			foreach (CombineInstance c in combine)
				if (c.mesh != null) all.AddRange(c.mesh.verticesField.Select(v => c.transform.MultiplyPoint3x4(v)));
			verticesField = all.ToArray();
		}
	}

	public struct CombineInstance
	{
		public Mesh mesh;
		public Matrix4x4 transform;
	}

	public class MeshFilter : Component
	{
		Mesh meshField;
		public Mesh sharedMesh { get { return meshField; } }
		/// <summary>Unity gives the filter its own mesh the first time this is read.</summary>
		public Mesh mesh
		{
			get
			{
				if (meshField == null || ownMesh != meshField) { ownMesh = CopyOf(meshField); meshField = ownMesh; }
				return meshField;
			}
			set { meshField = ownMesh = value; }
		}
		[NonSerialized] Mesh ownMesh;
		internal static Mesh CopyOf(Mesh source)
		{
			Mesh copy = new Mesh();
			if (source != null) { copy.name = source.name + " copy"; copy.vertices = source.vertices; }
			return copy;
		}
	}

	public class Renderer : Component
	{
		Material[] shared = new Material[0];
		[NonSerialized] Material[] own;

		/// <summary>Nothing is drawn, so nothing reads it.</summary>
		public bool enabled = true;

		public Material sharedMaterial { get { return shared.Length > 0 ? shared[0] : null; } }
		public Material[] sharedMaterials { set { shared = (Material[])(value ?? new Material[0]).Clone(); own = null; } }

		/// <summary>The renderer's own copy of its first material, made on first use, as in Unity.
		/// A renderer with no material gets a blank one (missing art).</summary>
		public Material material { get { return materials[0]; } }
		public Material[] materials
		{
			get
			{
				if (own != shared)
				{
					if (shared.Length == 0) shared = new[] { new Material { name = "blank" } };
					shared = shared.Select(m => m == null ? null : new Material(m) { name = m.name + " copy" }).ToArray();
					own = shared;
				}
				return (Material[])shared.Clone();
			}
		}
	}

	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public class ParticleSystemRenderer : Renderer
	{
		public Mesh mesh;
	}

	public class Light : Behaviour { }

	/// <summary>No particles are simulated. A system plays from Play, or with playOnAwake from when
	/// it is made on a live object, until Stop; one that does not loop ends after its duration and
	/// its particles' lifetime. IsAlive is whether it (or a child system) is playing.</summary>
	public class ParticleSystem : Component
	{
		public bool loop = true;
		public bool playOnAwake = true;
		public float duration = 5f;
		public float startLifetime = 5f;
		[NonSerialized] bool playCalled, stopped;
		[NonSerialized] float playedAt = Time.time;

		public bool isPlaying
		{
			get
			{
				if (stopped || !(playCalled || playOnAwake) || !gameObject.alive) return false;
				return loop || Time.time < playedAt + duration + startLifetime;
			}
		}

		public void Play(bool withChildren)
		{
			foreach (ParticleSystem p in Systems(withChildren)) { p.playCalled = true; p.stopped = false; p.playedAt = Time.time; }
		}
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { foreach (ParticleSystem p in Systems(withChildren)) p.stopped = true; }
		public bool IsAlive(bool withChildren) { return Systems(withChildren).Any(p => p.isPlaying); }

		IEnumerable<ParticleSystem> Systems(bool withChildren)
		{
			return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
		}
	}

	/// <summary>The game only passes a fog mode on, so no mode is named.</summary>
	public enum FogMode { }
	public enum TextAnchor { LowerCenter }

	public static class RenderSettings
	{
		public static bool fog;
		public static Color fogColor;
		public static FogMode fogMode;
		public static float fogDensity;
		public static float fogStartDistance;
		public static float fogEndDistance;
		public static Color ambientLight;
		public static Material skybox;
		public static float haloStrength;
		public static float flareStrength;
		public static float flareFadeSpeed;

		/// <summary>Clears what the tests read back (for Engine.Reset).</summary>
		internal static void Reset()
		{
			fog = false;
			fogColor = default(Color);
			fogEndDistance = 0f;
		}
	}

	public static class GL
	{
		public static bool revertBackfacing;
		public static void SetRevertBackfacing(bool revertBackFaces) { revertBackfacing = revertBackFaces; }
	}

	public static class GUI
	{
		/// <summary>Nothing is drawn; the text of the last label is kept.</summary>
		public static string lastLabel;
		public static void Label(Rect position, string text) { lastLabel = text; }
	}
}
