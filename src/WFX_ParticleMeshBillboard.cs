/*
 * Makes a mesh particle renderer face the camera. Awake gives the renderer its own copy of the
 * mesh and keeps the original vertices. Before each camera renders, the vertices are rotated to
 * the camera's orientation, the object's own rotation is undone, and the result is written back
 * into the copied mesh.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystemRenderer))]
public class WFX_ParticleMeshBillboard : MonoBehaviour
{
    Mesh mesh;
    Vector3[] vertices;
    Vector3[] rvertices;

    void Awake()
    {
        // Working on a copy means the vertex writes below change only this renderer, not the
        // shared mesh asset.
        mesh = (Mesh)Instantiate(GetComponent<ParticleSystemRenderer>().mesh);
        GetComponent<ParticleSystemRenderer>().mesh = mesh;

        vertices = new Vector3[mesh.vertices.Length];
        for(int i=0; i<vertices.Length; i++)
            vertices[i] = mesh.vertices[i];
                
        rvertices = new Vector3[vertices.Length];
    }

    void OnWillRenderObject()
    {
        if (mesh == null || Camera.current == null)
            return;

        Quaternion cameraRotation = Quaternion.LookRotation(Camera.current.transform.forward, Camera.current.transform.up);
        Quaternion inverseRotation = Quaternion.Inverse(transform.rotation);

        for(int i=0; i<rvertices.Length; i++) {
            rvertices[i] = cameraRotation * vertices[i];
            // Undoing the object's rotation here cancels the rotation the transform applies at
            // draw time. The net world orientation therefore matches the camera.
            rvertices[i] = inverseRotation * rvertices[i];
        }

        mesh.vertices = rvertices;
    }
}
