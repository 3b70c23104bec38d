// Stand-in for Unity's engine (UnityEngine.Bounds): an axis-aligned box made from its center and
// size, giving its half size and its corners.
namespace UnityEngine
{
	public struct Bounds
	{
		public Bounds(Vector3 center, Vector3 size)
		{
			extents = size * 0.5f;
			min = center - extents;
			max = center + extents;
		}

		public Vector3 extents { get; }
		public Vector3 min { get; }
		public Vector3 max { get; }
	}
}
