// Job 37 (part): WFX_ParticleMeshBillboard turns its particle mesh to face the camera that draws it.
using UnityEngine;
using Xunit;

public class ParticleBillboardTests : GameTest
{
	[Fact]
	public void TheParticleMeshFacesTheRenderingCameraWhateverTheObjectsTurn()
	{
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.transform.eulerAngles = new Vector3(20, 135, 0);
		Mesh quad = new Mesh();
		quad.vertices = new[] { new Vector3(0, 0, 1), new Vector3(1, 0, 0) };
		GameObject fx = new GameObject("Flash");
		fx.transform.eulerAngles = new Vector3(0, -60, 30);
		fx.AddComponent<ParticleSystemRenderer>().mesh = quad;
		fx.AddComponent<WFX_ParticleMeshBillboard>();

		fx.SendMessage("OnWillRenderObject");   // as the camera is about to draw it
		Vector3[] drawn = fx.GetComponent<ParticleSystemRenderer>().mesh.vertices;
		Vector3 front = fx.transform.rotation * drawn[0];
		Vector3 side = fx.transform.rotation * drawn[1];
		Assert.True(Vector3.Distance(cam.transform.forward, front) < 1e-4f);
		Assert.True(Vector3.Distance(cam.transform.right, side) < 1e-4f);
		Assert.Equal(new Vector3(0, 0, 1), quad.vertices[0]);   // the shared mesh is left as it was

		cam.transform.eulerAngles = new Vector3(0, 10, 0);   // the camera turns: the next draw follows
		fx.SendMessage("OnWillRenderObject");
		front = fx.transform.rotation * fx.GetComponent<ParticleSystemRenderer>().mesh.vertices[0];
		Assert.True(Vector3.Distance(cam.transform.forward, front) < 1e-4f);
	}
}
