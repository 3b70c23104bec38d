/*
 * Turns the main camera within a small window around its current aim, using arrow/WASD keys or a
 * drag in the left half of the screen, and turns the player's yaw along with it. Start caches the
 * player (found by tag) and the main camera and resets the drag state. Every physics step
 * AngleLimit then zeroes the camera's roll and re-records mStartRotation, the centre that the
 * clamps in CameraControl and Move measure from. CameraControl and Move share the drag fields
 * mOldMousePos, TouchIncrement and IsFirst, and each drag begins with one call that only records a
 * baseline. ReboundEffect kicks the pitch up and back and then restores it, and CloseDistance
 * toggles between the gun view and a shifted big-reticle view.
 */
using UnityEngine;

public class NewRotation : MonoBehaviour {

    GameObject mPlayer;
    GameObject mCamera;
    Vector3 mStartRotation;
    Vector3 mCurrentRotation;
    float mCameraCurrentVertical;
    float mCameraCurrentHorizontal;

    float mPlayerCurrentHorizontal;
    /// <summary>
    /// Pitch half-range in degrees: the clamps let pitch reach mStartRotation.x + 5 and drop to
    /// mStartRotation.x - 10 (m_Vertical plus a fixed 5). Move's drag formula also scales pitch by
    /// it.
    /// </summary>
    float m_Vertical = 5;
    /// <summary>
    /// Yaw half-range in degrees, giving ±32 around mStartRotation.y; it is also a factor in Move's
    /// horizontal drag formula.
    /// </summary>
    float m_Horizontal = 32F;

    /// <summary>
    /// Drag sensitivity factor, used only in Move's touch branch.
    /// </summary>
    float mSpeed = 32f;

    bool bIsChange = false;
    /// <summary>
    /// When true, the next valid touch only records mOldMousePos as a baseline, so a new finger
    /// does not jump the camera by its distance from the last touch.
    /// </summary>
    bool IsFirst;

    float _Horizontal;
    float _Vertical;
    float mWidth;
    float mHeight;
    bool IsEffect = false;

    Vector3 mOldMousePos = Vector3.zero;
    Vector3 mCurrentPos = Vector3.zero;
    

    Vector3 TestVector3 = Vector3.zero;



    /// <summary>
    /// Seconds elapsed in the current rebound, advanced by a fixed 0.02 per ReboundEffect call.
    /// </summary>
    float mReboundEffectCurrent = 0;
    float mOldRotationRebound;
    float mCurrentReboundRotation;
    /// <summary>
    /// Length of one rebound; past half of it the motion turns from up to down.
    /// </summary>
    float mReboundEffectTime = 0.1F;
    /// <summary>
    /// Scales the rebound step: 0.02 / 0.1 * 2 / 2 gives 0.2 degrees of pitch per call.
    /// </summary>
    float Extent = 2;
    bool bIsReboundStart = false;
    bool IsUp = true;
    public MiaoZhun mMiaoZhun;

    void Start()
    {
        Init();
    }

    void Init()
    {
        mPlayer = GameObject.FindGameObjectWithTag("Player");
        mCamera = Camera.main.gameObject;
        mCameraCurrentVertical = mCamera.transform.localEulerAngles.x;
        mCameraCurrentHorizontal = mCamera.transform.localEulerAngles.y;
        mPlayerCurrentHorizontal = mPlayer.transform.localEulerAngles.y;
        // The first baseline is the screen centre until a touch replaces it.
        mOldMousePos = new Vector3(Screen.width/2f, Screen.height/2f, 0);
        mCurrentPos = mCamera.transform.localEulerAngles;
        mStartRotation = mCamera.transform.localEulerAngles;
        mWidth = Screen.width/2f;
        mHeight = Screen.height/2f;
        TouchIncrement = Vector2.zero;
        // Overrides the field default of 1, so Move turns the camera by a tenth of _Vertical and
        // _Horizontal per call until SetRotationSpeed changes it.
        mRotationSpeed = 0.1F;
        bCloseDistance = false;
    }

    void FixedUpdate()
    {
        
        AngleLimit();
    }

    public void SetNoChange(bool _noChange)
    {
        // While true, Move returns at once: no clamping, no turning, and the player and mMiaoZhun
        // are not updated.
        bNoChange = _noChange;
    }

    /// <summary>
    /// Sets the multiplier Move applies to each step; for example, a 0.2 key step times 0.1 gives
    /// 0.02 degrees per call.
    /// </summary>
    public void SetRotationSpeed(float _speed)
    {
        mRotationSpeed = _speed;
    }

    /// <summary>
    /// Accepts only points in the left half of the screen, edges included: x from 0 to half the
    /// width, y from 0 to the full height. On a 1920x1080 screen, (960, 540) passes and (961, 540)
    /// fails.
    /// </summary>
    bool CheckEffective(Vector2 _pos)
    {
        if (_pos.x <= Screen.width/2f && _pos.x >= 0 && _pos.y <= Screen.height && _pos.y >= 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Same left-half test for Vector3 positions; z is ignored.
    /// </summary>
    bool CheckEffective(Vector3 _pos)
    {
        if (_pos.x <= Screen.width/2f && _pos.x >= 0 && _pos.y <= Screen.height && _pos.y >= 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }


    /// <summary>
    /// Clears the step so Move turns nothing unless a key or drag sets a new one.
    /// </summary>
    void ResetHorizontalAndVertical()
    {
        _Vertical = 0;
        _Horizontal = 0;
    }

    /// <summary>
    /// Uses only the first touch found in the left half of the screen. Its movement since the last
    /// call, in pixels, becomes TouchIncrement and turns the camera directly, without
    /// mRotationSpeed.
    /// </summary>
    void CameraControl()
    {
        for (int i = 0; i < Input.touchCount;i++ )
        {
            IsEffect = false;
            if (CheckEffective(Input.GetTouch(i).position))
            {
                mCurrentPos = Input.GetTouch(i).position;
                // The first valid contact only sets the baseline and returns, which also skips the
                // clamps below for this call.
                if (IsFirst)
                {
                    mOldMousePos = mCurrentPos;
                    IsFirst = false;
                    return;
                }
                IsEffect = true;

                TouchIncrement = mCurrentPos - mOldMousePos;
                mOldMousePos = mCurrentPos;
                break;
            }
            else
            {
                // A touch outside the zone clears the step and makes the next valid touch start a
                // fresh baseline.
                IsEffect = false;
                TouchIncrement = Vector2.zero;
                IsFirst = true;
            }
        }

        // With no fingers down the drag ends, and the next touch re-baselines.
        if (Input.touchCount == 0)
        {
            IsEffect = false;
            IsFirst = true;
            TouchIncrement = Vector2.zero;
        }


        if (IsEffect)
        {
            // Dragging up lowers pitch, so the camera tilts up, and horizontal drag counts double:
            // a drag of (10, 5) pixels adds (-0.5, 2, 0) degrees.
            mCamera.transform.localEulerAngles += new Vector3(-TouchIncrement.y, TouchIncrement.x * 2F, 0) * 0.1F;
        }

            // Clamps pitch and yaw back into the window around mStartRotation; the camera's angles
            // are read as signed first, so 350 compares as -10.
            if (EulerAngles_180(mCamera.transform.localEulerAngles.x) > mStartRotation.x + m_Vertical)
                mCamera.transform.localEulerAngles = new Vector3(mStartRotation.x + m_Vertical, mCamera.transform.localEulerAngles.y, mCamera.transform.localEulerAngles.z);
            if (EulerAngles_180(mCamera.transform.localEulerAngles.x) < mStartRotation.x - m_Vertical - 5)
                mCamera.transform.localEulerAngles = new Vector3(mStartRotation.x - m_Vertical - 5, mCamera.transform.localEulerAngles.y, mCamera.transform.localEulerAngles.z);
            if (EulerAngles_180(mCamera.transform.localEulerAngles.y) > mStartRotation.y + m_Horizontal)
                mCamera.transform.localEulerAngles = new Vector3(mCamera.transform.localEulerAngles.x, mStartRotation.y + m_Horizontal, mCamera.transform.localEulerAngles.z);
            if (EulerAngles_180(mCamera.transform.localEulerAngles.y) < mStartRotation.y - m_Horizontal)
                mCamera.transform.localEulerAngles = new Vector3(mCamera.transform.localEulerAngles.x, mStartRotation.y - m_Horizontal, mCamera.transform.localEulerAngles.z);
    }

    /// <summary>
    /// Runs every physics step, so mStartRotation is always the current rotation with roll zeroed,
    /// its pitch and yaw signed as the clamps read the camera's; the limits in CameraControl and
    /// Move are therefore measured from where the camera is now, not from where it began.
    /// </summary>
    void AngleLimit()
    {
        mStartRotation = mCamera.transform.localEulerAngles;
        mStartRotation.x = EulerAngles_180(mStartRotation.x);
        mStartRotation.y = EulerAngles_180(mStartRotation.y);
        mStartRotation.z = 0;
        mCamera.transform.localEulerAngles = mStartRotation;
    }

    /// <summary>
    /// Turns the camera by one step from the keys or, if no key is held, from a left-half drag. It
    /// then turns the player's yaw by the same amount and passes the camera angles to mMiaoZhun.
    /// </summary>
    void Move()
    {
        
        if (bNoChange) return;
        // Pulls the camera back inside the window first, in case it was turned beyond it
        // elsewhere.
        if (EulerAngles_180(mCamera.transform.localEulerAngles.x) > mStartRotation.x + m_Vertical)
            mCamera.transform.localEulerAngles = new Vector3(mStartRotation.x + m_Vertical, mCamera.transform.localEulerAngles.y, mCamera.transform.localEulerAngles.z);
        if (EulerAngles_180(mCamera.transform.localEulerAngles.x) < mStartRotation.x - m_Vertical - 5)
            mCamera.transform.localEulerAngles = new Vector3(mStartRotation.x - m_Vertical - 5, mCamera.transform.localEulerAngles.y, mCamera.transform.localEulerAngles.z);
        if (EulerAngles_180(mCamera.transform.localEulerAngles.y) > mStartRotation.y + m_Horizontal)
            mCamera.transform.localEulerAngles = new Vector3(mCamera.transform.localEulerAngles.x, mStartRotation.y + m_Horizontal, mCamera.transform.localEulerAngles.z);
        if (EulerAngles_180(mCamera.transform.localEulerAngles.y) < mStartRotation.y - m_Horizontal)
            mCamera.transform.localEulerAngles = new Vector3(mCamera.transform.localEulerAngles.x, mStartRotation.y - m_Horizontal, mCamera.transform.localEulerAngles.z);
        // Keys are checked in the order up, down, left, right, and only the first one held counts,
        // so keys never turn both axes in one call. Up gives -0.2 pitch, which tilts the camera
        // up.
        if ((Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W)))
        {
            _Vertical = -0.2F;
            _Horizontal = 0F;
        }

        else if ((Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S))) 
        {
            _Vertical = 0.2F;
            _Horizontal = 0F;
        }

        else if ((Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A)))
        {
            _Horizontal = -0.2F;
            _Vertical = 0F;
        }

        else if ((Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D)))
        {
            _Horizontal = 0.2F;
            _Vertical = 0F;
        }

        else
        {
            ResetHorizontalAndVertical();
            IsEffect = false;
            // Same baseline rule as CameraControl, except that IsEffect is set before the baseline
            // return.
            for (int i = 0; i < Input.touchCount; i++)
            {
                if (CheckEffective(Input.GetTouch(i).position))
                {
                    IsEffect = true;
                    if (IsFirst)
                    {
                        mOldMousePos = Input.GetTouch(i).position;
                        mCurrentPos = mOldMousePos;
                        IsFirst = false;
                        return;
                    }
                    mCurrentPos = Input.GetTouch(i).position;
                    TouchIncrement = mCurrentPos - mOldMousePos;
                    mOldMousePos = mCurrentPos;
                    break;
                }
            }
            // With no valid touch the drag ends, so the next touch re-baselines, and the camera
            // and player stay unchanged this call.
            if (IsEffect == false)
            {
                IsFirst = true;
                return;
            }
            if (IsFirst) return;
            // The pixel delta as a fraction of the screen, times 32, times the half-range over 10.
            // On 1920x1080 a drag of (60, 54) gives _Horizontal = 60/1920*32*32/10 = 3.2 and
            // _Vertical = 54/1080*32*-5/10 = -0.8, before mRotationSpeed scales them.
            _Horizontal = TouchIncrement.x / Screen.width * mSpeed*m_Horizontal/10;
            _Vertical = TouchIncrement.y / Screen.height * mSpeed*-1*m_Vertical/10;
        }
        // The step is applied only if the unscaled step keeps pitch strictly inside the window.
        // Otherwise that axis does not move at all this call, rather than being clipped.
        if (EulerAngles_180(mCamera.transform.localEulerAngles.x) + _Vertical < mStartRotation.x + m_Vertical)
            if (EulerAngles_180(mCamera.transform.localEulerAngles.x) + _Vertical > mStartRotation.x - m_Vertical - 5)
                mCamera.transform.localEulerAngles += new Vector3(_Vertical, 0F, 0F) * mRotationSpeed;


        if (EulerAngles_180(mCamera.transform.localEulerAngles.y) + _Horizontal * 1 < mStartRotation.y + m_Horizontal)
            if (EulerAngles_180(mCamera.transform.localEulerAngles.y) + _Horizontal * 1 > mStartRotation.y - m_Horizontal)
            {
                mCamera.transform.localEulerAngles += new Vector3(0F, _Horizontal * 1, 0F) * mRotationSpeed;
                // The player's yaw is accumulated separately and moves only when the camera's yaw
                // did, keeping the two in step.
                mPlayerCurrentHorizontal += _Horizontal * 1 * mRotationSpeed;
            }

        // Keeps the player's pitch and roll and writes the accumulated yaw plus 360; a full extra
        // turn leaves the orientation the same.
        mPlayer.transform.localEulerAngles = new Vector3(mPlayer.transform.localEulerAngles.x, mPlayerCurrentHorizontal + 360, mPlayer.transform.localEulerAngles.z);
        
        mMiaoZhun.SetCameraPos(mCamera.transform.localEulerAngles);

    }

    /// <summary>
    /// Maps an angle in [0, 360) to signed form: values above 180 lose 360, so 350 becomes -10,
    /// while 180 stays 180.
    /// </summary>
    public float EulerAngles_180(float _euler_angles)
    {
        if (_euler_angles > 180)
        {
            return _euler_angles - 360;
        }
        else
        {
            return _euler_angles;
        }
    }

    bool bPressEffetive = false;

    Vector2 TouchIncrement = Vector2.zero;
    bool bNoChange = false;
    bool bCloseDistance = false;
    public GameObject mGunObj;
    public GameObject mMiaoZhunObj;
    public GameObject mBigMiaoZhunObj;
    public GameObject mLeftGun;
    public GameObject mRightGun;

    Vector3 mDetal;
    Vector3 mCurrentMousePos;
    int mOldTouchIndex;
    int mCurrentTouchIndex;
    Vector3 mTargetAngle;

    float mRotationSpeed = 1;

    public void StartRebound()
    {
    }

    /// <summary>
    /// One step of a recoil kick on the camera pitch, and it stops itself with CancelInvoke when
    /// done. Each step moves 0.2 degrees: up (pitch decreasing) while the elapsed counter is at
    /// most half of mReboundEffectTime, then down.
    /// </summary>
    void ReboundEffect()
    {

    if (mReboundEffectCurrent > mReboundEffectTime / 2)
        {
            IsUp = false;
        }

    // Pitch moves only while it stays strictly within 5 degrees either side of mStartRotation.x;
    // outside that range the step is skipped, but time still advances.
    if ((mCurrentReboundRotation < mStartRotation.x + m_Vertical) && (mCurrentReboundRotation > mStartRotation.x - m_Vertical))
    {
        if (IsUp)
        {
            mCurrentReboundRotation -= 0.02F / mReboundEffectTime * Extent / 2;
        }
        else
        {
            mCurrentReboundRotation += 0.02F / mReboundEffectTime * Extent / 2;
        }
        mCamera.transform.localEulerAngles = new Vector3(mCurrentReboundRotation, mCamera.transform.localEulerAngles.y, mCamera.transform.localEulerAngles.z);
    }
        mReboundEffectCurrent += 0.02F;
        // When the time is used up, pitch snaps back to mOldRotationRebound and further scheduled
        // calls of this method are cancelled.
        if (mReboundEffectCurrent >= mReboundEffectTime)
        {
             mReboundEffectCurrent = 0;

             mCurrentReboundRotation = mOldRotationRebound;
            mCamera.transform.localEulerAngles = new Vector3(mOldRotationRebound, mCamera.transform.localEulerAngles.y, mCamera.transform.localEulerAngles.z);
          CancelInvoke("ReboundEffect");
        }
    }

    /// <summary>
    /// Toggles between two views; each call flips bCloseDistance, so two calls return the object to
    /// where it was.
    /// </summary>
    public void CloseDistance()
    {

        bCloseDistance = !bCloseDistance;
        if (bCloseDistance)
        {
            // Shifts this object 50 units along world x and swaps the gun, small reticle and side
            // guns for the big reticle.
            transform.position += new Vector3(50, 0, 0);
            mGunObj.SetActive(false);
            mMiaoZhunObj.SetActive(false);
            mBigMiaoZhunObj.SetActive(true);
            mLeftGun.SetActive(false);
            mRightGun.SetActive(false);
            
        }
        else
        {
            // Undoes the shift and restores the gun view.
            transform.position -= new Vector3(50, 0, 0);
            mGunObj.SetActive(true);
            mMiaoZhunObj.SetActive(true);
            mBigMiaoZhunObj.SetActive(false);
            mLeftGun.SetActive(true);
            mRightGun.SetActive(true);
        }
    }
}
