/*
 * Spins the named scene object about its local Y axis as the user drags horizontally over this
 * object.
 */
using UnityEngine;

public class AvatarRect : MonoBehaviour {
	
	public string AvatarName;

	private Transform avatarTrans;

	void OnDrag(Vector2 delta)
	{
		if(avatarTrans==null)
		{
			avatarTrans=GameObject.Find(AvatarName).transform;
		}
		avatarTrans.Rotate(new Vector3(0f, -delta.x, 0f));		
	}
}
