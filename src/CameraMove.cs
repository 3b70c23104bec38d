/*
 * Turns pointer drags into yaw and pitch of m_Target. Each FixedUpdate uses mouse input in the
 * editor and touch input elsewhere. It measures the pointer's movement since the previous step,
 * scales it by the per-axis speeds and rotates the target, then zeroes the target's roll. Input
 * counts only inside the region EffectiveArea accepts, and m_Icon follows the pointer while a drag
 * is live. m_currentX and m_currentY add up the applied amounts and are checked against the
 * min/max limits, so past a limit only movement back toward the range is applied.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour
{
	/// <summary>
	/// Limits for m_currentX, which adds up the yaw degrees applied since Start, so the range is
	/// relative to the starting rotation.
	/// </summary>
	public float m_MaxX = 120;//左右
	public float m_MinX = -50;

	/// <summary>
	/// Degrees of rotation per pixel of drag, rescaled to the screen size in Start.
	/// </summary>
	public float m_SpeedX = 0.3f;

	/// <summary>
	/// Limits for m_currentY, which adds up the pitch amounts applied since Start.
	/// </summary>
	public float m_MaxY = 45;//上下
	public float m_MinY = -30;

	public float m_SpeedY = 0.3f;

	private float m_currentX;
	private float m_currentY;

	public float m_SmoothSpeed = 5;
	public bool bFullScreen;
	private bool bEffective;

	private Touch m_Touch;
	/// <summary>
	/// -1 means no finger owns the drag; otherwise only this touch id moves the camera.
	/// </summary>
	private int m_FingerId = -1;
	private bool bTouch;
	/// <summary>
	/// False until the first mouse sample of a drag is stored, so that frame records a position
	/// without rotating.
	/// </summary>
	private bool bFirst;

	private Vector3 m_LastPos;
	private Vector3 m_CurrentPos;
	private Vector3 m_DeltalPos;

	public Transform m_Target;

	public Transform m_Icon;

	private Quaternion m_Rotaion;
	private Quaternion m_tmpRotation;

	/// <summary>
	/// Starts at the target's Euler angles and gets the same steps as m_Target: added for yaw,
	/// subtracted for pitch.
	/// </summary>
	private Vector3 m_CameraEular;


	private bool bEffect;

	void Start ()
	{
		m_Rotaion = m_Target.rotation;
		m_CameraEular = m_Target.eulerAngles;

		// Keeps a full-width swipe worth the same angle on any screen: on a 1336-pixel-wide screen
		// 0.3 becomes 0.15, and both 668×0.3 and 1336×0.15 give about 200 degrees.
		m_SpeedX *= 668f/Screen.width;
		m_SpeedY *= 376f/Screen.height;

		bEffect = false;

		m_FingerId = -1;
		m_Icon.gameObject.SetActive (false);
	}

	/// <summary>
	/// Ends a mouse drag; clearing bFirst makes the next press store a fresh start position instead
	/// of jumping from the old one.
	/// </summary>
	void LastTouch()
	{
		bTouch = false;
		bFirst = false;
		m_Icon.gameObject.SetActive (false);

		bEffect = false;
	}

	/// <summary>
	/// Changes only the horizontal limits: index 1 gives -60 to 115, and any other value gives -60
	/// to 80.
	/// </summary>
	public void Set(int _index)
	{
		if (_index == 1) {
			m_MaxX = 115;
			m_MinX = -60;
		} else if (_index == 2) {
			m_MaxX = 80;
			m_MinX = -60;
		} else {
			m_MaxX = 80;
			m_MinX = -60;
		}
	}


	void PhoneRun()
	{
		if (Input.touchCount > 0) {
			for (int i=0;i<Input.touchCount;i++){

				// A touch is adopted only while no finger owns the drag, whatever its phase; the
				// break skips rotation this step, so the first delta comes next step.
				if (EffectiveArea (Input.touches [i].position) && m_FingerId==-1) {
					m_FingerId = Input.touches [i].fingerId;
					m_LastPos = Input.touches [i].position;
					m_Icon.gameObject.SetActive (true);
					m_Icon.localPosition = UIScreenToNGUI.ScreenPosToNguiPos(Input.touches [i].position);
					break;
				}

				if (m_FingerId == Input.touches [i].fingerId) {
					if (Input.touches [i].phase == TouchPhase.Moved) {

						// A move outside the area only refreshes m_LastPos, so coming back into
						// the area does not cause a jump.
						if (EffectiveArea(Input.touches [i].position))
						{
							m_Icon.localPosition = UIScreenToNGUI.ScreenPosToNguiPos(Input.touches [i].position);
							m_CurrentPos = Input.touches [i].position;
							m_DeltalPos = m_CurrentPos - m_LastPos;
							m_LastPos = m_CurrentPos;


							// The limit is checked before adding, so one step can overshoot it.
							// With speed 0.3, m_currentX 119 and delta.x +10 give 122; after that
							// only negative deltas apply.
							if (m_currentX > m_MaxX) {//左右歩繆
								if (m_DeltalPos.x < 0) {
									m_currentX += m_SpeedX * m_DeltalPos.x;
									m_CameraEular+=new Vector3(0,m_SpeedX*m_DeltalPos.x,0);

									// Rotate works in local space, so yaw after pitch can bring in
									// roll; the next line sets the z angle back to 0.
									m_Target.Rotate (Vector3.up * m_SpeedX * m_DeltalPos.x);
									m_Target.transform.eulerAngles = new Vector3(m_Target.transform.eulerAngles.x , m_Target.transform.eulerAngles.y , 0 );
								}
							} else if (m_currentX < m_MinX) {
								if (m_DeltalPos.x > 0) {
									m_currentX += m_SpeedX * m_DeltalPos.x;
									m_CameraEular+=new Vector3(0,m_SpeedX*m_DeltalPos.x,0);

									m_Target.Rotate (Vector3.up * m_SpeedX * m_DeltalPos.x);
									m_Target.transform.eulerAngles = new Vector3(m_Target.transform.eulerAngles.x , m_Target.transform.eulerAngles.y , 0 );
								}
							} else {
								m_currentX += m_SpeedX * m_DeltalPos.x;
								m_CameraEular+=new Vector3(0,m_SpeedX*m_DeltalPos.x,0);

								m_Target.Rotate (Vector3.up * m_SpeedX * m_DeltalPos.x);
								m_Target.transform.eulerAngles = new Vector3(m_Target.transform.eulerAngles.x , m_Target.transform.eulerAngles.y , 0 );
							}

							if (m_currentY > m_MaxY) {//上下歩繆
								if (m_DeltalPos.y < 0) {
									m_currentY += m_SpeedY * m_DeltalPos.y;
									// A positive (upward) y delta rotates about Vector3.left, and
									// m_CameraEular.x is lowered by the same amount.
									m_CameraEular-=new Vector3(m_SpeedY*m_DeltalPos.y,0,0);

									m_Target.Rotate (Vector3.left * m_SpeedY * m_DeltalPos.y);
									m_Target.transform.eulerAngles = new Vector3(m_Target.transform.eulerAngles.x , m_Target.transform.eulerAngles.y , 0 );
								}
							} else if (m_currentY < m_MinY) {
								if (m_DeltalPos.y > 0) {
									m_currentY += m_SpeedY * m_DeltalPos.y;
									m_CameraEular-=new Vector3(m_SpeedY*m_DeltalPos.y,0,0);

									m_Target.Rotate (Vector3.left * m_SpeedY * m_DeltalPos.y);
									m_Target.transform.eulerAngles = new Vector3(m_Target.transform.eulerAngles.x , m_Target.transform.eulerAngles.y , 0 );
								}
							} else {
								m_currentY += m_SpeedY * m_DeltalPos.y;
								m_CameraEular-=new Vector3(m_SpeedY*m_DeltalPos.y,0,0);

								m_Target.Rotate (Vector3.left * m_SpeedY * m_DeltalPos.y);
								m_Target.transform.eulerAngles = new Vector3(m_Target.transform.eulerAngles.x , m_Target.transform.eulerAngles.y , 0 );
							}
						}
						else
						{
							m_LastPos = Input.touches [i].position;
						}
						break;
					}

					else if (Input.touches [i].phase == TouchPhase.Ended) {
						// Ended and Canceled both release ownership and hide the icon, so any new
						// touch in the area can take over.
						m_FingerId = -1;
						m_Icon.gameObject.SetActive (false);
						break;
					} else if (Input.touches [i].phase == TouchPhase.Canceled) {
						m_FingerId = -1;
						m_Icon.gameObject.SetActive (false);
						break;
					} 
					else {
						// For the other phases of the owned touch, such as Stationary, only the
						// reference position is refreshed.
						m_LastPos = Input.touches [i].position;
						break;
					}
				}
			}
		} else {
			// With no touches at all, any stale ownership is cleared.
			if (m_FingerId != -1) {
				m_FingerId = -1;
				m_Icon.gameObject.SetActive (false);
			}
		}
	}

	//PC歩Unity Editor温edit去
	void PCRun()
	{
		// A press inside the area starts or keeps a drag; a press outside the area or no press
		// ends it through LastTouch.
		if (Input.GetMouseButton(0)) {
			if (EffectiveArea (Input.mousePosition)) {
				bTouch = true;
			} else {
				LastTouch();
			}

		} else {
			LastTouch ();
		}

		if (bTouch) {
			m_Icon.gameObject.SetActive (true);
			m_Icon.localPosition = UIScreenToNGUI.ScreenPosToNguiPos(Input.mousePosition);

			if (!bFirst) {
				bFirst = true;
				m_LastPos = Input.mousePosition;
			} else {
				m_CurrentPos = Input.mousePosition;
				m_DeltalPos = m_CurrentPos - m_LastPos;
				m_LastPos = m_CurrentPos;


				if (m_currentX > m_MaxX) {//左右歩繆
					if (m_DeltalPos.x < 0) {
						m_currentX += m_SpeedX * m_DeltalPos.x;
						m_CameraEular+=new Vector3(0,m_SpeedX*m_DeltalPos.x,0);
						m_tmpRotation.eulerAngles = m_CameraEular;

						m_Target.Rotate (Vector3.up * m_SpeedX * m_DeltalPos.x);
						m_Target.transform.eulerAngles = new Vector3(m_Target.transform.eulerAngles.x , m_Target.transform.eulerAngles.y , 0 );
							
						// These checks log this object's own yaw, not m_Target's. eulerAngles
						// reads in 0–360, so a yaw of -10 reads as 350 and exceeds m_MaxX.
						if (transform.eulerAngles.y > m_MaxX) {
							Debug.LogError("1 "+transform.eulerAngles.y);
						}
						else if (transform.eulerAngles.y > m_MaxX) {
							Debug.LogError("11 "+transform.eulerAngles.y);
						}

					}
				} else if (m_currentX < m_MinX) {
					if (m_DeltalPos.x > 0) {
						m_currentX += m_SpeedX * m_DeltalPos.x;
						m_CameraEular+=new Vector3(0,m_SpeedX*m_DeltalPos.x,0);
						m_tmpRotation.eulerAngles = m_CameraEular;

						m_Target.Rotate (Vector3.up * m_SpeedX * m_DeltalPos.x);
						m_Target.transform.eulerAngles = new Vector3(m_Target.transform.eulerAngles.x , m_Target.transform.eulerAngles.y , 0 );

						if (transform.eulerAngles.y > m_MaxX) {
							Debug.LogError("2 "+transform.eulerAngles.y);
						}
					}
					else if (transform.eulerAngles.y > m_MaxX) {
						Debug.LogError("21 "+transform.eulerAngles.y);
					}
				} else {
					m_currentX += m_SpeedX * m_DeltalPos.x;
					m_CameraEular+=new Vector3(0,m_SpeedX*m_DeltalPos.x,0);
					m_tmpRotation.eulerAngles = m_CameraEular;

					m_Target.Rotate (Vector3.up * m_SpeedX * m_DeltalPos.x);
					m_Target.transform.eulerAngles = new Vector3(m_Target.transform.eulerAngles.x , m_Target.transform.eulerAngles.y , 0 );
					if (transform.eulerAngles.y > m_MaxX) {
						Debug.LogError("3 "+transform.eulerAngles.y);
					}
					else if (transform.eulerAngles.y > m_MaxX) {
						Debug.LogError("31 "+transform.eulerAngles.y);
					}
				}

				if (m_currentY > m_MaxY) {//上下歩繆
					if (m_DeltalPos.y < 0) {
						m_currentY += m_SpeedY * m_DeltalPos.y;
						m_CameraEular-=new Vector3(m_SpeedY*m_DeltalPos.y,0,0);
						m_tmpRotation.eulerAngles = m_CameraEular;

						m_Target.Rotate (Vector3.left * m_SpeedY * m_DeltalPos.y);
						m_Target.transform.eulerAngles = new Vector3(m_Target.transform.eulerAngles.x , m_Target.transform.eulerAngles.y , 0 );
					}
				} else if (m_currentY < m_MinY) {
					if (m_DeltalPos.y > 0) {
						m_currentY += m_SpeedY * m_DeltalPos.y;
						m_CameraEular-=new Vector3(m_SpeedY*m_DeltalPos.y,0,0);
						m_tmpRotation.eulerAngles = m_CameraEular;

						m_Target.Rotate (Vector3.left * m_SpeedY * m_DeltalPos.y);
						m_Target.transform.eulerAngles = new Vector3(m_Target.transform.eulerAngles.x , m_Target.transform.eulerAngles.y , 0 );
					}
				} else {
					m_currentY += m_SpeedY * m_DeltalPos.y;
					m_CameraEular-=new Vector3(m_SpeedY*m_DeltalPos.y,0,0);
					m_tmpRotation.eulerAngles = m_CameraEular;

					m_Target.Rotate (Vector3.left * m_SpeedY * m_DeltalPos.y);
					m_Target.transform.eulerAngles = new Vector3(m_Target.transform.eulerAngles.x , m_Target.transform.eulerAngles.y , 0 );
				
				}
			}
		} else {
			bFirst = false;
		}
	}


	/// <summary>
	/// Input is read at the fixed physics rate. Application.isEditor picks the mouse path, and
	/// every other runtime uses touches.
	/// </summary>
	void FixedUpdate()
	{
		if (Application.isEditor) {
			PCRun ();
		} else {
			PhoneRun ();
		}
	}


	void Test()
	{
		if (Input.GetKey (KeyCode.L)) {
			m_Target.Rotate (Vector3.left * Time.deltaTime);
		}
		if (Input.GetKey (KeyCode.D)) {
			m_Target.Rotate (Vector3.down* Time.deltaTime);
		}
		if (Input.GetKey (KeyCode.Y)) {
			m_Target.Rotate (Vector3.up* Time.deltaTime);
		}
	}

	/// <summary>
	/// 判断手指是否按在有效区域内
	/// </summary>
	/// <returns><c>true</c>, if area was effectived, <c>false</c> otherwise.</returns>
	/// <param name="pos">Position.</param>
	private bool EffectiveArea(Vector3 pos)
	{
		// Accepts positions in the middle band of the screen height, 20%–80%. On a 1920×1080
		// screen that is y 216–864, with x 0–1920 when bFullScreen is set and 0–960 when it is
		// not.
		if (bFullScreen) {
			if (pos.x >= 0 && pos.x<=Screen.width
				&& pos.y >= Screen.height*0.2f && pos.y <= Screen.height*0.8f) {
				return true;
			}
			return false;
		} else {
			if (pos.x >= 0 && pos.x<=Screen.width*0.5f
				&& pos.y >= Screen.height*0.2f && pos.y <= Screen.height*0.8f) {
				return true;
			} 
			return false;
		}
	}

}
