/*
 * Copies only the target's yaw each physics step, keeping this object level.
 */
using UnityEngine;

public class FllowRotationY : MonoBehaviour {

	public Transform m_Target;
	void FixedUpdate () {
		transform.eulerAngles = new Vector3(0,m_Target.eulerAngles.y,0);
	}
}
