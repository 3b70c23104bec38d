/*
 * Sets this renderer's shared material to renderQueue, 4000 by default, every frame, in the editor
 * as well as in play mode. With runOnlyOnce set, it disables itself after the first pass in play
 * mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UIAnimationForward : MonoBehaviour
{
    public bool runOnlyOnce = false;
    public int renderQueue = 4000;

    void Start()
    {
        Update();
    }

    void Update()
    {
        if (renderer != null && renderer.sharedMaterial != null)
        {
            // Changing sharedMaterial affects every renderer that uses the same material.
            renderer.sharedMaterial.renderQueue = renderQueue;
        }

        if (runOnlyOnce && Application.isPlaying)
        {
            enabled = false;
        }
    }

}
