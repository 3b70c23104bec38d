using UnityEngine;

/// <summary>
/// Reverses back-face culling while the mirror camera renders, because the reflection flips the
/// winding.
/// </summary>
public class ReflectionCameraControl : MonoBehaviour {
	void OnPreRender()
	{
		GL.SetRevertBackfacing(true);
	}
	
	void OnPostRender()
	{
		// The target texture is set after rendering, so it takes effect from the next frame.
		camera.targetTexture = MirrorReflection.m_ReflectionTexture;
		GL.SetRevertBackfacing(false);
	}
	
	// You have to reset this, or things will look weird
	// as the next Render will have begin with Backfacing ON
	// but also it may be reset somewhere else before the end of the frame
	// to reduce BackfacingNESS
	void OnDestroy()
	{
		GL.SetRevertBackfacing(false);
	}
}
