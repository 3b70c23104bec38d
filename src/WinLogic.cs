using UnityEngine;

public class WinLogic : MonoBehaviour
{
	public bool isWin;
		private Transform mCameraPos;
	// Use this for initialization
	void Start ()
	{
			// Unparents the main camera so it stays in world space apart from its former parent.
			mCameraPos =(Camera.main.transform);
			mCameraPos.parent = null;			
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
