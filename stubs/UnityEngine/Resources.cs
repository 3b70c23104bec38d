// Stand-in for Unity's engine (UnityEngine.Resources): serves what the host or a test added to the
// Engine's asset table, whatever the path's case, as Unity does; a path with nothing there gives a blank placeholder (missing art): a silent clip under
// Audio/, a blank texture on a Texture or Icon path, else an empty object.
namespace UnityEngine
{
	public static class Resources
	{
		public static Object Load(string path)
		{
			Object asset;
			if (Engine.assets.TryGetValue(path, out asset) && asset) return asset;
			string name = path.Substring(path.LastIndexOf('/') + 1);
			Object blank;
			if (path.StartsWith("Audio/", System.StringComparison.OrdinalIgnoreCase)) blank = new AudioClip();
			else if (path.Contains("Texture") || path.Contains("Icon")) blank = new Texture2D(1, 1);
			else blank = Engine.NewPrefab(name);
			blank.name = name;
			Engine.assets[path] = blank;
			return blank;
		}
		public static AsyncOperation UnloadUnusedAssets() { return null; }
		public static void UnloadAsset(Object assetToUnload) { }
	}
}
