/*
 * Detaches the main camera from its parent on the first frame, then while IsRoate is set turns it
 * 0.1 degrees about Y each frame and adds the frame time to mTime; after two seconds of turning it
 * stops and opens the win window.
 */
using UnityEngine;

public class CameraLogic : MonoBehaviour {
	//摄像机转换
	Vector3 TargetPos = Vector3.zero;

	private Transform mCameraTransfrom;
	public bool IsRoate;
	private float mTime;
	bool isFirst = true;
	bool isComplete = true;
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		ShowCamera();
		Show();
	}

	//显示所有
	private void ShowCamera(){
		if (isFirst) {
			mCameraTransfrom = Camera.main.transform;
			mCameraTransfrom.parent = null;
			TargetPos = GameObject.Find("castle").transform.position;
			TargetPos += new Vector3(10,0,-15);
			if (TargetPos == Vector3.zero) {
				return;
			}
			isFirst = false;
		}
	}
	
	private void Show(){
		if (isFirst) {
			return;
		}
		if( mTime >= 2){
			IsRoate = false;
			ShowWinGameWindow();
			return;
		}
		if (IsRoate) {

			float i = 0;
			
			float Speed = 0.1f;
			if( i < 1 ){
				i += Speed;
				mCameraTransfrom.Rotate(0,Speed,0);
			}
			
			mTime+=Time.deltaTime;
		}
	}
	private void ShowWinGameWindow() {
		// Show reaches this branch on every frame after the time limit, so this flag keeps the win
		// window from being opened more than once.
		if (isComplete) {
			UIWin.Instance.Show();
			isComplete = false;
		}
	}
}
