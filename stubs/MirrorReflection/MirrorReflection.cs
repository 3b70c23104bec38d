// Stand-in for the outside MirrorReflection script (Unity wiki water/mirror): only the shared
// reflection texture that other scripts read; nothing renders a reflection here.
using UnityEngine;

public class MirrorReflection : MonoBehaviour
{
	public static RenderTexture m_ReflectionTexture;
}
