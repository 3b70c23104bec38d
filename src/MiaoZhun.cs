/*
 * Runs the player's first-person weapons: crosshair spread and colour, hit-scan gun fire, rocket
 * and shrapnel launches, melee and throw weapons, camera kick and the reload and weapon-swap
 * tweens. FixedUpdate reads the play window's attack type each physics step. For guns it calls
 * Attack while fire is held, or in auto-shoot mode while the crosshair is on a target; each shot
 * uses one round from mGunBag, kicks the crosshair and camera, and raycasts damage. ChangeColor's
 * centre raycast sets bAim and the melee target, which gate auto-shoot and melee auto-attack.
 * Reloads are chains of Invoke calls timed by m_GunAuxiliaryReload, and b_reloading blocks Attack
 * until ReloadComplete.
 */
using UnityEngine;
using System.Collections.Generic;

public class MiaoZhun : MonoBehaviour {
	private float MiaoVertical = 0.025f;
	private float MiaoHorizontal = 0.025f;

	/// <summary>
	/// The four crosshair arms. Awake reads their transforms, so all four must be assigned in the
	/// inspector. Recoil pushes them outward and PolymerizationQuasiHeart pulls them back to
	/// MiaoPos.
	/// </summary>
	public GameObject MiaoLelf;
	public GameObject MiaoRight;
	public GameObject MiaoTop;
	public GameObject MiaoButton;
	#region 枪械相关
	private DB_GunWeapon mGun;
	GameObject mEnemy;
	ZombieBase mEnemyScript;
	bool bOnlySingleShot = false;
	/// <summary>
	/// Set by AddMaazine and cleared by ChangeMagazine after mGun.ReloadSpeed seconds; Attack does
	/// nothing while it is set.
	/// </summary>
	bool bChangingBullet = false;	//是否正在换弹匣
	Player m_Player = null;
	GameObject m_Text;
	/// <summary>
	/// Resting crosshair positions for the current gun, indexed left, right, top, bottom; InitMiao
	/// derives them from MiaoPosStart.
	/// </summary>
	private Vector3[] MiaoPos = new Vector3[4];
	private Vector3[] MiaoPosStart = new Vector3[4];
	/// <summary>
	/// Step size for the crosshair arms; InitMiao replaces it with (Recoil+1)^2*10 on y. Every arm,
	/// left and right included, moves only along y.
	/// </summary>
	private Vector3 HorizontalPolymerizationValue = new Vector3(0, 10, 0) * 0.1f;
	private Vector3 VerticalPolymerizationValue = new Vector3(0, 10, 0) * 0.1f;
	private Vector3 HorizontalMaxValue = new Vector3(0, 10, 0);
	private Vector3 VerticalMaxValue = new Vector3(0, 10, 0);
	/// <summary>
	/// Keeps OneShotMove from stacking a second repeating PolymerizationQuasiHeart while one is
	/// already running.
	/// </summary>
	private bool bPolymerizationStart = false;
	/// <summary>
	/// Fire-rate timer: CHeckAttack adds fixed time to it while bPauseShot is set.
	/// </summary>
	private float mCurrentShotTime = 0;
	private bool bMiaoStart = false;
	/// <summary>
	/// Set by every shot and cleared by CHeckAttack once mGun.AttackTime has passed; Attack returns
	/// early while it is set.
	/// </summary>
	private bool bPauseShot = false;
	private bool bAbleShot = true;
	private bool bOnPress = false;
    GameObject PlayerMan;
	GameObject m_ReloadMusic;
    #region 摄像机
    private Vector3 mCamerPos = Vector3.zero;
    bool IsCameraChang = false;
    float CameraCurrentDrapStartTime = 0;
    Vector3 CameraCurrentlocalEulerAngles = Vector3.zero;
    bool IsDrapCamera = false;
    /// <summary>
    /// Total camera rotation added by the recoil code since the last reset; CameraDrapStartPos
    /// takes its x part back out.
    /// </summary>
    Vector3 mUpEulerAngles = Vector3.zero;
    Vector3 mTmpEulerAngles = Vector3.zero;
    float mUpEulerAnglesX;
    #endregion
    /// <summary>
    /// True when MainType is 2 or 4. Attack then clears bOnPress after each shot, so each press
    /// fires one round.
    /// </summary>
    bool bOnlyShot = false;
    /// <summary>
    /// While true, StartAttack and Attack do nothing and CameraChange adds no rotation.
    /// </summary>
    bool bNoChange = false;
    public GameObject mMiaoZhunObj;
    /// <summary>
    /// Counts down from MaxTime after each shot. Once it reaches zero, FixedUpdate sets bNoPress,
    /// and only then can the spread close fully for guns whose MainType is not 2.
    /// </summary>
    float mCurrentTimeTotal = 0;
	float MaxHeight = 100f;
	float MaxTime = 0.2f;
    bool bNoPress = true;
    List<int> mGunSave = new List<int>();
    #endregion
    #region 狙击镜
    private bool bIsSniperRifle = false;
    #endregion
    #region 换弹
    /// <summary>
    /// Half-width of the random viewport offset for single-ray shots, set to Recoil/50 in SetGun.
    /// Recoil 1 gives ±0.02 of the screen on each axis.
    /// </summary>
    public float mRandom;	//Recoil
	public DB_Bag mGunBag;
	public GameObject mGunParent;
	GameObject mGunObj;
	TweenPosition mGunTweenPosition;
	TweenRotation mGunTweenRotation;
	private TweenPosition[] m_GunTweenPositionArray;
	private TweenRotation[] m_GunTweenRotationArray;
    bool IsLeftArm = true;
    private int m_test_Gun_Id = 1;
	/// <summary>
	/// Duration of each half of the reload tween and delay of every Invoke in the reload and swap
	/// chains.
	/// </summary>
	[HideInInspector] private float m_GunAuxiliaryReload = 0.2f;
	private TweenPosition m_GunReloadPosition;
	private TweenRotation m_GunReloadRotation;
    float mMaxTop = 5f;
	/// <summary>
	/// Range of the random pitch and yaw added per recoil step. SetGun sets it to 0.1*Recoil for
	/// single-shot guns and 0.01*Recoil for others.
	/// </summary>
	float mEveryTimeUp = 0.01f;
	/// <summary>
	/// Steps of camera recoil left for a single-shot gun; CameraChange counts it down, then resets
	/// it to 10.
	/// </summary>
	int mTime = 5;
	Vector3 mCameraPosStart = Vector3.zero;
	/// <summary>
	/// True from ReloadDown, ReloadUp or ReloadDownCompleteState until ReloadComplete. Attack
	/// clears bOnPress and exits while it is set.
	/// </summary>
	private bool b_reloading = false;
    private bool b_changeGun = false;
    #endregion
    public UIPlayWindow mPlayWindow;	//游戏界面窗口
	#region 投掷物变量
	GameObject mThrowObj;
	DB_Bag mThrowBag;
	DB_ThrowWeapon mThrowWeapon;
	public float m_ThrowMoveUpSpeed = 5;	//炸弹上移并且变速的速度
	public float m_ThrowMoveRay = 0.1f;
	float mThrowDurationTime = 0;
	float mThrowCurrentTime = 0;
	#endregion
	#region 近身武器变量
	GameObject mMeleeObj;
	DB_Bag mMeleeBag;
	DB_MeleeWeapon mMeleeWeapon;
	DB_MeleeWeapon m_MeleeWeaponEnchance;
	#endregion

	public GameObject mThrowParent;
	public GameObject mMeleeParent;
	AttackType mCurrentAttackType;
	float mMeleeCurrentTime = 0;
	float mMeleeDurationTime = 0;
	Vector3 mThrowEndPos =Vector3.zero;
	public int mLayer = 12;

	Animator mMeleeAnimator;
	BoxCollider mMeleeBoxCollider;
	/// <summary>
	/// Result of the last ShotRay raycast; the damage helpers read it, so they are only valid right
	/// after ShotRay fills it.
	/// </summary>
	RaycastHit hitinfo;


    public float m_widthRate = 0.1f;
	#region 特效
	/// <summary>
	/// Crit roll in [0,1]; bhaveCrit is true when mGun.CriticalStrikeRate exceeds it, so a rate of
	/// 0.3 crits about 30% of the time.
	/// </summary>
	float m_haveCrit = 0;
	bool bhaveCrit = false;
	GameObject mGunRocket;
	MeleeWeaponAttack m_MeleeWeapon;
	bool b_freezeShoot;
	private int m_randomInt = 0;
	ParticleSystem[] m_GunAttackEffectParticleSystem;
	public ParticleSystem m_GunBulletEffectParticle;
	Transform m_BulletTranform;
	bool b_AutoShoot = false;
	bool bShowShellCase = false;
	Transform m_GunEffectPosition;
	GameObject m_GunAttackEffectObj;
	/// <summary>
	/// Ray range: 10 for MainType 3, otherwise 1000. ChangeColor uses the same range, so for
	/// MainType 3 the crosshair only turns red within 10 units.
	/// </summary>
	float m_ShootDistance = 10;
	#endregion
	#region 瞄准

	/// <summary>
	/// Written by ChangeColor: true while the centre ray rests on an enemy part or an Axe collider.
	/// </summary>
	bool bAim = false;
	public float m_LastDownTime = 0;
	Transform m_MainCameraTran;
	float m_MainCameraEularX = 0;
	bool b_Low;

	#endregion
	GatlingRotation m_GatlingRotation;
	public Transform m_TargetCamera;
	/// <summary>
	/// Direction toggles for the three shake strengths, so consecutive calls alternate down and up.
	/// </summary>
	bool bUp = false;
	bool bMeleeAutoAttack = false;
	bool bThrowEnbleAttack = false;
	bool bStep =false;
	bool bSlowStep = false;

	/// <summary>
	/// Stores the arms' scene positions before any gun offsets them. SetAutoShoot needs a "Touch"
	/// object with CameraMove, and Camera.main must exist here.
	/// </summary>
	void Awake()
	{
		MiaoPosStart[0] = MiaoLelf.transform.localPosition;
		MiaoPosStart[1] = MiaoRight.transform.localPosition;
		MiaoPosStart[2] = MiaoTop.transform.localPosition;
		MiaoPosStart[3] = MiaoButton.transform.localPosition;
		SetAutoShoot();
		m_MainCameraTran = Camera.main.transform;
		bMeleeAutoAttack = false;
	}
	public float GetGunAuxiliaryReload(){
		return m_GunAuxiliaryReload;
	}
	/// <summary>
	/// Four alternating 1° pitch nudges 0.04 s apart; the equal up and down steps cancel, leaving
	/// the view's net tilt as it was.
	/// </summary>
	public void Shake(){
		ShakeReal();
		Invoke("ShakeReal",0.04f);
		Invoke("ShakeReal",0.08f);
		Invoke("ShakeReal",0.12f);
	}
	public void ShakeSlow(){
		ShakeRealSlow();
		Invoke("ShakeRealSlow",0.04f);
		Invoke("ShakeRealSlow",0.08f);
		Invoke("ShakeRealSlow",0.12f);
	}
	public void ShakeVerySlow(){
		ShakeRealVerySlow();
		Invoke("ShakeRealVerySlow",0.04f);
		Invoke("ShakeRealVerySlow",0.08f);
		Invoke("ShakeRealVerySlow",0.12f);
	}
	/// <summary>
	/// Same alternating nudge as ShakeReal at 0.1°; ShakeRealSlow uses 0.5°.
	/// </summary>
	private void ShakeRealVerySlow(){
		if(bSlowStep){
			m_TargetCamera.Rotate(Vector3.left*0.1f);
		}else{
			m_TargetCamera.Rotate(Vector3.right*0.1f);
		}
		bSlowStep = !bSlowStep;
	}
	private void ShakeRealSlow(){
		if(bStep){
			m_TargetCamera.Rotate(Vector3.left*0.5f);
		}else{
			m_TargetCamera.Rotate(Vector3.right*0.5f);
		}
		bStep = !bStep;
	}
	private void ShakeReal(){
		if(bUp){
			m_TargetCamera.Rotate(Vector3.left*1);
		}else{
			m_TargetCamera.Rotate(Vector3.right*1);
		}
		bUp = !bUp;
	}
	/// <summary>
	/// A stored "PressFire" of 1 selects manual fire, which shoots only while pressed. Any other
	/// value, including the default 0, selects auto-shoot: FixedUpdate fires whenever bAim is true,
	/// and CameraMove.bFullScreen is switched on.
	/// </summary>
	public void SetAutoShoot(){
		if(PlayerPrefs.GetInt("PressFire",0)==1){
			b_AutoShoot = false;
			GameObject.Find("Touch").GetComponent<CameraMove>().bFullScreen = false;
		}else{
			GameObject.Find("Touch").GetComponent<CameraMove>().bFullScreen = true;
			b_AutoShoot = true;
		}
	}
	/// <summary>
	/// ChangeColor also repeats every 0.2 s here, on top of its per-step call. It reads
	/// mGun.MainType, so a gun must be set by then. The refill runs on the inspector-assigned
	/// window before the field is replaced by UIPlay.Instance.ui.
	/// </summary>
	void Start()
	{
		UIBagData.m_NewUnLockList.Clear();

		FindPlayer();
		InvokeRepeating ("ChangeColor",0.01f,0.2f);
		
		mCamerPos = Camera.main.transform.localEulerAngles;
		mTmpEulerAngles = Vector3.zero;
		mUpEulerAngles = Vector3.zero;
		m_ReloadMusic = GameObject.Find("MiaoDian/Gun");
		//换满子弹
		mPlayWindow.AddMagazineBulletImmediately();
		GunRocketShow();
		mPlayWindow = UIPlay.Instance.ui;
	}
	public void SetNoChange(bool _noChange){
		bNoChange = _noChange;
	}

	void FindPlayer()
	{
        PlayerMan = GameObject.Find("Player");
		m_Player = PlayerMan.GetComponent<Player>();
	}

	/// <summary>
	/// Runs every AttackTime/4 after a shot and pulls each arm one step toward rest. For MainType 2
	/// it moves only while the left arm is at least a step above rest. For other types it moves
	/// when bNoPress is set or the spread exceeds MaxHeight plus a step. With Recoil 1 the step is
	/// 40: a shot leaves the arm 64 above rest, one pull leaves 24, and the next goes below rest,
	/// so all arms snap back and the repeat stops.
	/// </summary>
	void PolymerizationQuasiHeart()
	{
		bPolymerizationStart = true;
		if(mGun.MainType == 2)
		{
			if(MiaoLelf.transform.localPosition.y >= MiaoPos[0].y+HorizontalPolymerizationValue.y)
			{
				MiaoLelf.transform.localPosition -= HorizontalPolymerizationValue;
				MiaoRight.transform.localPosition += HorizontalPolymerizationValue;
				MiaoTop.transform.localPosition -= VerticalPolymerizationValue;
				MiaoButton.transform.localPosition += VerticalPolymerizationValue;
			}	
		}
        else if(MiaoLelf.transform.localPosition.y>= MiaoPos[0].y+MaxHeight+HorizontalPolymerizationValue.y || bNoPress)
        {
			MiaoLelf.transform.localPosition -= HorizontalPolymerizationValue;
			MiaoRight.transform.localPosition += HorizontalPolymerizationValue;
			MiaoTop.transform.localPosition -= VerticalPolymerizationValue;
			MiaoButton.transform.localPosition += VerticalPolymerizationValue;
		}
		if(MiaoLelf.transform.localPosition.y <= MiaoPos[0].y)
		{
			MiaoLelf.transform.localPosition = MiaoPos[0];
			MiaoRight.transform.localPosition =MiaoPos[1] ;
			MiaoTop.transform.localPosition = MiaoPos[2];
			MiaoButton.transform.localPosition = MiaoPos[3];
			bNoPress = true;
			CancelInvoke("PolymerizationQuasiHeart");
			bPolymerizationStart = false;
		}
	}

	/// <summary>
	/// Starts the contraction loop if needed, restarts the MaxTime countdown, enables camera recoil
	/// and pushes the arms out. MainType 2 moves two steps. Other types move
	/// 2*step*(Recoil+1)^3*0.1; Recoil 1 gives 2*40*8*0.1 = 64.
	/// </summary>
	void OneShotMove()
	{
		if(!bPolymerizationStart)
			InvokeRepeating("PolymerizationQuasiHeart",mGun.AttackTime/4,mGun.AttackTime/4);
		bNoPress = false;
		mCurrentTimeTotal = MaxTime;
		//这里控制摄像机摄像机
		IsCameraChang = true;
		if(mGun.MainType == 2){
			MiaoLelf.transform.localPosition += 2 * HorizontalPolymerizationValue;
			MiaoRight.transform.localPosition -= 2 * HorizontalPolymerizationValue;
			MiaoTop.transform.localPosition += 2 * VerticalPolymerizationValue;
			MiaoButton.transform.localPosition -= 2 * VerticalPolymerizationValue;

		}else{
			MiaoLelf.transform.localPosition += 2 * HorizontalPolymerizationValue*(mGun.Recoil+1)*(mGun.Recoil+1)*(mGun.Recoil+1)*0.1f;
			MiaoRight.transform.localPosition -= 2 * HorizontalPolymerizationValue*(mGun.Recoil+1)*(mGun.Recoil+1)*(mGun.Recoil+1)*0.1f;
			MiaoTop.transform.localPosition += 2 * VerticalPolymerizationValue*(mGun.Recoil+1)*(mGun.Recoil+1)*(mGun.Recoil+1)*0.1f;
			MiaoButton.transform.localPosition -= 2 * VerticalPolymerizationValue*(mGun.Recoil+1)*(mGun.Recoil+1)*(mGun.Recoil+1)*0.1f;
		}
	}

	/// <summary>
	/// Clears the shot pause once mGun.AttackTime of fixed time has built up. AttackTime 0.1 with a
	/// 0.02 fixed step holds fire for about five physics steps.
	/// </summary>
	void CHeckAttack()
	{
		if(bPauseShot)
		{
			mCurrentShotTime += Time.fixedDeltaTime;
			if(mCurrentShotTime >0&&mCurrentShotTime >= mGun.AttackTime)
			{
				mCurrentShotTime = 0;
				bPauseShot = false;
			}
		}
	}

	/// <summary>
	/// Rest offset = (AimPointMinRadius+1)*step, since RotateValue is -1. Recoil 0 and
	/// AimPointMinRadius 2 give step 10 and an offset of 30, with left and top moved +y and right
	/// and bottom moved -y.
	/// </summary>
	void InitMiao()
	{
		float RotateValue = -1;

		float moveValue = 1;
		HorizontalPolymerizationValue = new Vector3(0,((mGun.Recoil+1)*(mGun.Recoil+1))*10,0);
		VerticalPolymerizationValue = new Vector3(0,((mGun.Recoil+1)*(mGun.Recoil+1))*10,0);

		MiaoPos[0] = MiaoPosStart[0] + (mGun.AimPointMinRadius - RotateValue)*moveValue*HorizontalPolymerizationValue;
		MiaoPos[1] = MiaoPosStart[1] -(mGun.AimPointMinRadius - RotateValue)*moveValue*HorizontalPolymerizationValue;
		MiaoPos[2] = MiaoPosStart[2] +(mGun.AimPointMinRadius - RotateValue)*moveValue*VerticalPolymerizationValue;
		MiaoPos[3] = MiaoPosStart[3] -(mGun.AimPointMinRadius - RotateValue)*moveValue*VerticalPolymerizationValue;

		IsCameraChang = false;
		ResetMiao();
		
	}

	void ResetMiao()
	{
		MiaoLelf.transform.localPosition = MiaoPos[0];
		MiaoRight.transform.localPosition = MiaoPos[1];
		MiaoTop.transform.localPosition = MiaoPos[2];
		MiaoButton.transform.localPosition = MiaoPos[3];
		IsCameraChang = false;
	}

	/// <summary>
	/// Returns at once if the type is unchanged, so reselecting a weapon never rebuilds it.
	/// Otherwise it hides the other two held objects and builds the new one from the data loaded by
	/// SetGun, SetMelee or SetThrow.
	/// </summary>
	public void ChangeAttackType(AttackType _attackType) {
		if (mCurrentAttackType == _attackType) {
			return;
		}
		mCurrentAttackType = _attackType;
		switch (mCurrentAttackType) {
		case AttackType.Gun:
			if(mMeleeObj) {
				mMeleeObj.SetActive(false);
			}
			if(mThrowObj) {
				mThrowObj.SetActive(false);
			}
			SetGun();
			break;
		case AttackType.Melee:
			if(mGunObj) {
				mGunObj.SetActive(false);
			}
			if(mThrowObj) {
				mThrowObj.SetActive(false);
			}
			SetMelee();
			break;
		case AttackType.Throw:
			if(mGunObj) {
				mGunObj.SetActive(false);
			}
			if(mMeleeObj) {
				mMeleeObj.SetActive(false);
			}
			SetThrow();
			break;
		}
	}



	/// <summary>
	/// Follows the play window's attack type, not mCurrentAttackType. Attack runs before
	/// CHeckAttack, so a shot sets the pause first and the timer starts counting in the same step.
	/// AttackBulletCheck runs whatever weapon is held.
	/// </summary>
	void FixedUpdate()
	{
		if(mPlayWindow == null) {
			return;
		}
		ChangeColor();
		if(mPlayWindow.mCurrentAttackType == AttackType.Gun) {
			if(bOnPress && !b_AutoShoot || (b_AutoShoot&&bAim)) {
				Attack();
			}
			CHeckAttack();
			if(!bNoPress && mCurrentTimeTotal <= 0)
				bNoPress = true;
			if(mCurrentTimeTotal > 0)
				mCurrentTimeTotal -= Time.fixedDeltaTime;
		} else if(mPlayWindow.mCurrentAttackType == AttackType.Melee) {
			// Manual mode swings only while pressed. Auto mode swings only when the aimed zombie
			// is in ZombieBase.mList (bMeleeAutoAttack).
			if(bOnPress && !b_AutoShoot) {
				if(mMeleeObj != null && mPlayWindow.MeleeEnable()) {
					m_MeleeWeapon.Attack();
				}
			} else if(b_AutoShoot&&bAim&&bMeleeAutoAttack) {
				if(mMeleeObj != null && mPlayWindow.MeleeEnable()) {
					m_MeleeWeapon.Attack();
				}
			}
		}
		AttackBulletCheck();
	}

	/// <summary>
	/// Throws only while SetThrowShow has enabled the held throwable.
	/// </summary>
	public void ThrowAttackButtom(){

		if(mPlayWindow.mCurrentAttackType == AttackType.Throw && bThrowEnbleAttack) {
			ThrowAttack();
		}
	}
	public void SetThrowEnbleAttack(bool bEnble){
		bThrowEnbleAttack = bEnble;
	}
	public void ResetMeleeAttacking(){
		if(m_MeleeWeapon){
			m_MeleeWeapon.SetAttakcIng(false);
		}
	}
	public void ShowMelee(bool bShow){
		if(mCurrentAttackType == AttackType.Melee){
			if(mMeleeObj){
				mMeleeObj.SetActive(bShow);
			}
		}else{
			if(mMeleeObj){
				mMeleeObj.SetActive(false);
			}
		}
	}

    public void SetCameraPos(Vector3 _pos)
    {
        mCamerPos = _pos;
    }

    /// <summary>
    /// Adds one random recoil step per call while recoil is on. Within the pitch window 0–12° or
    /// 357.15–360°, the x part is biased by mEveryTimeUp and subtracted, which turns the view
    /// upward; outside the window the jitter is added unbiased. Every step also goes into
    /// mUpEulerAngles so it can be undone later.
    /// </summary>
    void CameraChange()
    {
        if (IsCameraChang&&!bNoChange)
        {
            if (Camera.main.transform.localEulerAngles.x <= 12 && Camera.main.transform.localEulerAngles.x >= 0 || Camera.main.transform.localEulerAngles.x < 360 && Camera.main.transform.localEulerAngles.x >= 360 - 2.85f)
            {
				if ((Camera.main.transform.localEulerAngles.x > 180) && (Camera.main.transform.localEulerAngles.x < 360 - 3))
                {
					if(bOnlyShot){
						mTmpEulerAngles = new Vector3(Random.Range(-mEveryTimeUp,mEveryTimeUp),0,0)*5;
					}else{
						mTmpEulerAngles = new Vector3(Random.Range(-mEveryTimeUp,mEveryTimeUp),Random.Range(-mEveryTimeUp,mEveryTimeUp),0)*5;		
					}

					Camera.main.transform.localEulerAngles += mTmpEulerAngles;
					mUpEulerAngles += mTmpEulerAngles;
                }
                else
                {
					if(bOnlyShot){
						mTmpEulerAngles = new Vector3(Random.Range(-mEveryTimeUp,mEveryTimeUp),0,0)*5;
					}else{
						mTmpEulerAngles = new Vector3(mEveryTimeUp+Random.Range(-mEveryTimeUp,mEveryTimeUp),Random.Range(-mEveryTimeUp,mEveryTimeUp),0)*5;		
					}
					Camera.main.transform.localEulerAngles -=  mTmpEulerAngles;
					mUpEulerAngles -= mTmpEulerAngles;
                }
            }
			else
            {
				mTmpEulerAngles = new Vector3(Random.Range(-mEveryTimeUp,mEveryTimeUp),Random.Range(-mEveryTimeUp,mEveryTimeUp),0)*5;
				Camera.main.transform.localEulerAngles +=  mTmpEulerAngles;
				mUpEulerAngles += mTmpEulerAngles;
            }
			if(bOnlyShot){
				mTime--;
				if(mTime<=0)
				{
					mTime = 10;
					IsCameraChang = false;	
				}
			}
        }
    }


	/// <summary>
	/// Cancels its own repeat once bMiaoStart is false.
	/// </summary>
	void MiaoShot()
	{
		if(bMiaoStart)
		{
			CHeckAttack();
			Attack();
		}
		else
		{
			CancelInvoke("MiaoShot");
		}
	}

	/// <summary>
	/// Records the press even while reloading or paused, so FixedUpdate fires as soon as those
	/// clear.
	/// </summary>
	public void StartAttack()
	{
		if(bNoChange)
			return;
		bOnPress = true;
		if(bChangingBullet || bPauseShot)
		{
			return;
		}
		if(bOnlyShot)
		{
			IsCameraChang = true;
		}
	}
	/// <summary>
	/// Repeats each frame after AddMaazine. It maps stored angles above 180 to negatives, then
	/// turns pitch back at mUpEulerAngles.x/0.5 per second. A 2° kick returns at 4°/s and is gone
	/// after 0.5 s, when the totals clear and the repeat stops.
	/// </summary>
	void CameraDrapStartPos()
	{                    

		if(CameraCurrentlocalEulerAngles.x > 180f) {
			CameraCurrentlocalEulerAngles = new Vector3(CameraCurrentlocalEulerAngles.x - 360, CameraCurrentlocalEulerAngles.y, CameraCurrentlocalEulerAngles.z);
		}
		if(mCamerPos.x > 180f) {
			mCamerPos = new Vector3(mCamerPos.x - 360, mCamerPos.y, mCamerPos.z);
		}
		if(mCamerPos.z > 180f) {
			mCamerPos = new Vector3(mCamerPos.x, mCamerPos.y, mCamerPos.z - 360);
		}
		if(mCamerPos.y > 180f) {
			mCamerPos = new Vector3(mCamerPos.x, mCamerPos.y - 360, mCamerPos.z);
		}
		CameraCurrentDrapStartTime += Time.deltaTime;
		Camera.main.transform.localEulerAngles -= new Vector3(mUpEulerAngles.x / 0.5f * Time.deltaTime, 0, 0);
        if (CameraCurrentDrapStartTime >= 0.5f)
        {
            CameraCurrentDrapStartTime = 0;
            IsDrapCamera = false;
            mTmpEulerAngles = Vector3.zero;
            mUpEulerAngles = Vector3.zero;
            CancelInvoke("CameraDrapStartPos");
        }
	}
    /// <summary>
    /// Starts a reload when the magazine is empty; it runs every step, but PlayReloadDownAinimation
    /// ignores calls while b_reloading is set.
    /// </summary>
    void AttackBulletCheck()
    {
		if(mGunBag==null)
		{
			return;
		}
        if (mGunBag.ChildNum <= 0)
        {
			PlayReloadDownAinimation();
			return;
        }
    }

    public void FreezeShoot()
    {
        b_freezeShoot = true;
    }

    public void CloseFreezeShoot()
    {
        b_freezeShoot = false;
    }

	/// <summary>
	/// The guards run in order: reloading, blocked, no magazine, empty, cooldown, magazine change.
	/// A shot then shakes the view, sets the cooldown, kicks the crosshair and plays the recoil
	/// tween SetGun chose. MainType 3 casts five fixed rays within m_ShootDistance. MainType 4
	/// launches a rocket and Id 14 launches shrapnel. Other guns cast one randomly offset ray of
	/// range 1000. Ammo drops by one afterwards.
	/// </summary>
	public void Attack()
	{
		if(b_reloading)
		{
			bOnPress = false;
			return;
		}
		if(bNoChange)
		{
			return;
		}
		if(mGunBag == null)
		{
			return;
		}
        if (mGunBag.ChildNum <= 0)
        {
            return;
        }
		
        
		if(bPauseShot)	//暂停射击不进一步
		{
			return;
		}
		if(bChangingBullet)
		{
			return;
		}

        //震屏
		Shake();
		bPauseShot = true;

        CancelInvoke("StopPlayAttack");

		//摄像机动作
		OneShotMove();
		if(mGunTweenPosition){
			mGunTweenPosition.ResetToBeginning();
			mGunTweenPosition.PlayForward();
		}else{
			mGunTweenRotation.ResetToBeginning();
			mGunTweenRotation.PlayForward();
		}

		if(mGun.Id==12 || mGun.Id == 13)
		{
			if(m_GatlingRotation!=null)
			{
				m_GatlingRotation.StartRotation();
			}
		}

		if(mGun.MainType == 3) {
			ShowAttackParticelEffect();
			Ray pelletRay  = Camera.main.ViewportPointToRay(new Vector2(0.5f,0.5f));
			ShotRay(pelletRay, m_ShootDistance);
			pelletRay = Camera.main.ViewportPointToRay(new Vector2(0.55f,0.5f));
			ShotRay(pelletRay, m_ShootDistance);
			pelletRay = Camera.main.ViewportPointToRay(new Vector2(0.6F,0.5f));
			ShotRay(pelletRay, m_ShootDistance);
			pelletRay = Camera.main.ViewportPointToRay(new Vector2(0.5f,0.55f));
			ShotRay(pelletRay, m_ShootDistance);
			pelletRay = Camera.main.ViewportPointToRay(new Vector2(0.5f,0.6f));
			ShotRay(pelletRay, m_ShootDistance);
		}else if(mGun.MainType == 4) {
			RocketFire ();
			ShowAttackParticelEffect();
		} else if(mGun.Id == 14) {
			GrenadeShotRay();
			ShowAttackParticelEffect();
		} else {
			Ray ray  = Camera.main.ViewportPointToRay(new Vector2(0.5f + Random.Range(-mRandom,mRandom),0.5f + Random.Range(-mRandom,mRandom)));
			ShotRay(ray, 1000);
			ShowAttackParticelEffect();
		}
		AudioManager.Instance.PlayeSoundByPath(mGunObj, mGun.AttackMusicAssetPath);
        mGunBag.ChildNum--;
		UIPlay.Instance.ui.UpdataGunBulletShow();
		if(bOnlyShot)
			bOnPress = false;
    }
    public void GunRocketShow()
    {
        if (mGunRocket)
        {
            mGunRocket.SetActive(true);
        }
    }
	/// <summary>
	/// Hides the loaded rocket on the model and spawns the rocket prefab at its pose. The scale is
	/// multiplied by the parent's x scale, and the rocket is sent along the screen-centre ray with
	/// damage cut to int. GunRocketShow shows the model rocket again.
	/// </summary>
	void RocketFire ()
	{
        mGunRocket.SetActive(false);
        Ray ray  = Camera.main.ViewportPointToRay(new Vector2(0.5f,0.5f));
        GameObject rocket = AssetManager.Instantiate("Prefab/PrefabItem/rocket");
        rocket.transform.position = mGunRocket.transform.position;
		rocket.transform.rotation = mGunRocket.transform.rotation;
        rocket.transform.localScale = mGunRocket.transform.localScale * mGunRocket.transform.parent.localScale.x;
        rocket.GetComponent<RocketMove>().Init(ray.direction, (int)mGun.Damage);
	}
	//关闭射击
	public void CloseFire()
	{
		bOnPress = false;
	}
	/// <summary>
	/// Shield hits deal half damage by integer division: Damage 25.7 becomes 25, then 12. A crit
	/// adds the full CritDamage.
	/// </summary>
	void DefenceDamage()
	{
		ZombieBase zombie = hitinfo.transform.GetComponent<ZombieBase>();
		if(!zombie.IsDeath()) {
            if (bhaveCrit)
            {
                zombie.DefenseBeAttack((int)mGun.Damage / 2 + mGun.CritDamage, hitinfo, AttackType.Gun, true);
                zombie.ShowText_Crtical();
            }
            else
            {
                zombie.DefenseBeAttack((int)mGun.Damage / 2, hitinfo, AttackType.Gun, false);
            }
		}
	}
	void BodyDamage()
	{
		ZombieBase zombie = hitinfo.transform.GetComponent<ZombieBase>();
		if(!zombie.IsDeath())
        {
            if (bhaveCrit)
            {
                zombie.BodyBeAttack((int)mGun.Damage + mGun.CritDamage, hitinfo, AttackType.Gun, true);
                zombie.ShowText_Crtical();
            }
            else
            {
                zombie.BodyBeAttack((int)mGun.Damage, hitinfo, AttackType.Gun, false);
            }
        }
	}
	/// <summary>
	/// Looks for ZombieBase on the hit root and falls back to the collider's HeadZombie link. When
	/// NPCID is 9, it also casts an unmasked RaycastAll along the same ray and calls EyeBeAttack on
	/// the first collider named "Eye".
	/// </summary>
	void HeadDamage(Ray _ray, float _distrance)
	{
		ZombieBase zombie = hitinfo.transform.GetComponent<ZombieBase>();
		if(zombie == null)
		{
			zombie = hitinfo.collider.transform.GetComponent<HeadZombie>().m_ZombieBase;
		}

		if(zombie.GetEnemyDate().NPCID == 9)
		{
			RaycastHit[] hits = Physics.RaycastAll(_ray,_distrance);

			foreach(RaycastHit eyeHit in hits)
			{
				if(eyeHit.collider.name == "Eye")
				{
					eyeHit.collider.transform.GetComponent<HeadZombie>().m_ZombieBase.EyeBeAttack();
					break;
				}
			}
		}

		if(!zombie.IsDeath())
        {
            if (bhaveCrit)
            {
                zombie.HeadBeAttack((int)mGun.Damage + mGun.CritDamage, hitinfo, AttackType.Gun, true);

            }
            else
            {
                zombie.HeadBeAttack((int)mGun.Damage, hitinfo, AttackType.Gun, false);
            }
        }
	}
    /// <summary>
    /// Same as the overload above, but the zombie comes from the caller; only a null zombie falls
    /// back to the collider's HeadZombie.
    /// </summary>
    void HeadDamage(Ray _ray, float _distrance,ZombieBase _zombiebase)
    {
        if (_zombiebase == null)
        {
            _zombiebase = hitinfo.collider.transform.GetComponent<HeadZombie>().m_ZombieBase;
        }

        if (_zombiebase.GetEnemyDate().NPCID == 9)
        {
            RaycastHit[] hits = Physics.RaycastAll(_ray, _distrance);

            foreach (RaycastHit eyeHit in hits)
            {
                if (eyeHit.collider.name == "Eye")
                {
                    eyeHit.collider.transform.GetComponent<HeadZombie>().m_ZombieBase.EyeBeAttack();
                    break;
                }
            }
        }

        if (!_zombiebase.IsDeath())
		{
			if (bhaveCrit)
			{
				_zombiebase.HeadBeAttack((int)mGun.Damage + mGun.CritDamage, hitinfo, AttackType.Gun, true);
			}
			else
			{
				_zombiebase.HeadBeAttack((int)mGun.Damage, hitinfo, AttackType.Gun, false);
			}
		}
	}

	/// <summary>
	/// Rolls a crit, then launches the shrapnel prefab from EffectPoint along the centre ray. A
	/// crit adds CritDamage to the damage handed to RocketMove.
	/// </summary>
	void GrenadeShotRay(){

		Ray ray  = Camera.main.ViewportPointToRay(new Vector3(0.5f,0.5f));
		
		
		m_haveCrit = 0;
		m_haveCrit = Random.Range(0f,1f);
		bhaveCrit = false;
		if(mGun.CriticalStrikeRate >m_haveCrit)
		{
			bhaveCrit = true;
		}else
		{
			bhaveCrit = false;
		}

		GameObject shrapnel = AssetManager.Instantiate("Prefab/fx_gun/fx_shrapnel");
		shrapnel.transform.position = m_GunEffectPosition.position;
		shrapnel.transform.rotation = m_GunEffectPosition.rotation;
		if(bhaveCrit)
			shrapnel.GetComponent<RocketMove>().Init(ray.direction, (int)mGun.Damage+mGun.CritDamage, "Prefab/Effect/Boom/CFXM_GroundExplosion");
		else
			shrapnel.GetComponent<RocketMove>().Init(ray.direction, (int)mGun.Damage, "Prefab/Effect/Boom/CFXM_GroundExplosion");
	}
	/// <summary>
	/// Hits only layers 0, 9, 10 and 11. Collider names are tested before the "Enemy" tag, so named
	/// parts such as shields and heads get their own damage rules, and AddKill runs for each hit on
	/// an enemy part. The second switch is separate and spawns impact effects by surface tag.
	/// </summary>
	void ShotRay(Ray ray, float _distance)
	{
		if (Physics.Raycast(ray,out hitinfo,_distance, 1<<0|1<<9|1<<10|1<<11))
        {
			m_haveCrit = 0;
			m_haveCrit = Random.Range(0f,1f);
			bhaveCrit = false;
			if(mGun.CriticalStrikeRate >m_haveCrit)
			{
				bhaveCrit = true;
			}else
			{
				bhaveCrit = false;
			}
			if(hitinfo.collider.name == "Defense")
			{
				DefenceDamage();
				mPlayWindow.AddKill();
			}
			else if(hitinfo.collider.name == "Bip001 Head")
			{
				HeadDamage(ray,_distance,hitinfo.collider.GetComponent<HeadZombie>().m_ZombieBase);
				mPlayWindow.AddKill();
			}
			else if(hitinfo.collider.name == "head")
            {
				HeadDamage(ray,_distance);
				mPlayWindow.AddKill();
            }
			else if(hitinfo.collider.tag == "Enemy")
            {
				BodyDamage();
				mPlayWindow.AddKill();
            }
            else if(hitinfo.collider.tag == "Explosion")
            {
                Explosives explosive = hitinfo.transform.GetComponent<Explosives>();
                if (explosive)
                {
                    explosive.BeAttacked((int)mGun.Damage);
                }
            }
			else if(hitinfo.collider.name == "Axe")
			{
				hitinfo.transform.gameObject.GetComponent<AxeThrow>().BeHitDown();
			}
			switch(hitinfo.collider.tag)
			{
			case "Ground":
				AssetManager.Instantiate("Prefab/Effect/CFXM2_GroundRockHit", hitinfo.point);
				break;
			case "Wood":
				AssetManager.Instantiate("Prefab/Effect/CFXM2_GroundWoodHit", hitinfo.point);
				break;
			case "Metal":
				m_randomInt = Random.Range(0,1);
				if(m_randomInt==0)
				{
					AssetManager.Instantiate("Prefab/Effect/CFXM_Hit_A Red", hitinfo.point);
				}else
				{
					AssetManager.Instantiate("Prefab/Effect/CFXM4 Spiky Explosion", hitinfo.point);
				}
                // Integer Random.Range excludes its maximum, so this picks metal01 to metal03.
                AudioManager.Instance.PlayeSoundByPath(hitinfo.collider.gameObject,"Audio/impact_sound/metal0" + Random.Range(1, 4));
				break;
			}
        }
	}

	/// <summary>
	/// Unlike FixedUpdate, this checks this component's own attack type.
	/// </summary>
	public void MeleeAttack()
	{
		if(mCurrentAttackType != AttackType.Melee) {
			return;
		}
		if(mMeleeObj == null || !mPlayWindow.MeleeEnable()) {
			return;
		}
		m_MeleeWeapon.Attack();
	}
	/// <summary>
	/// Same fire condition FixedUpdate uses for guns.
	/// </summary>
	public bool GetOnPress()
	{
		return bOnPress&&!b_AutoShoot || (b_AutoShoot&&bAim);
	}
	/// <summary>
	/// Maps 0–360 degrees to −180–180, so 350 becomes −10.
	/// </summary>
	private float XEularLimitReturn(float _x)
	{
		if(_x>180f){
			_x-=360f;
		}
		return _x;
	}
	/// <summary>
	/// Negative pitch means looking up. At −10° or above it, the speed is (−10−x)*0.2+7.5, so −20
	/// gives 9.5. Between −10 and −5 it is (−5−x)*0.1+7, so −7 gives 7.2. From −5 to 5 it is
	/// (5−x)*0.1+5, so 0 gives 5.5. Past 5° downward the low arc is used. A throw happens only if
	/// the ray, which ignores layer 13, hits within 1000. The object is then detached and handed to
	/// ThrowMove, and a fresh hidden one is built.
	/// </summary>
	void ThrowAttack()
	{
		if(mThrowObj == null){
			return;
		}
		#region 瞄准
		m_MainCameraEularX = XEularLimitReturn(m_MainCameraTran.eulerAngles.x);
		Ray ray ;
		if(m_MainCameraEularX <=5)
		{
			if( m_MainCameraEularX <= -10f)
			{
				m_ThrowMoveUpSpeed = (-10f-m_MainCameraEularX)*0.2f+7.5f;
			}else if(m_MainCameraEularX <= -5f)
			{
				m_ThrowMoveUpSpeed = (-5f - m_MainCameraEularX)*0.1f+7f;
			}else if(m_MainCameraEularX<=5f)
			{
				m_ThrowMoveUpSpeed = ( 5 - m_MainCameraEularX)*0.1f+5f;
			}

			ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width/2f,Screen.height/2f));
			b_Low = false;
		}else if(m_MainCameraEularX<=15){
			ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width/2f,Screen.height/2f));
			b_Low = true;
		}
		else
		{
			b_Low = true;
			ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width/2f,Screen.height/2f));
		}
		#endregion
		RaycastHit aimHit;
		if (Physics.Raycast(ray,out aimHit,1000, ~(1<<13)))
		{
			mThrowEndPos = aimHit.point;
			mThrowObj.transform.parent = null;
			if(b_Low)
			{
				mThrowObj.AddComponent<ThrowMove>().InitLow(mThrowEndPos,mThrowWeapon);
			}else{
				mThrowObj.AddComponent<ThrowMove>().Init(mThrowEndPos,mThrowWeapon);
				mThrowObj.GetComponent<Rigidbody>().useGravity = true;
			}
			mPlayWindow.DelThrow();
			mThrowObj = null;
			SetThrow();
		}
	}

	/// <summary>
	/// Turns the crosshair red and sets bAim when the centre ray within m_ShootDistance hits an
	/// enemy part or Axe, and green otherwise. AxeComing.m_Axe is set only for an axe listed in
	/// AxeComing.m_AxeList. The melee target is the ZombieBase on the collider or its parents. For
	/// MainType 3 a second ray of 1000 shows the too-far hint when a target lies beyond the short
	/// range.
	/// </summary>
	public void ChangeColor()
	{
		#region 准心颜色
		Ray ray = Camera.main.ViewportPointToRay(new Vector2(0.5f,0.5f));
		RaycastHit raycast;

		if(Physics.Raycast(ray,out raycast,m_ShootDistance, 1<<0|1<<9|1<<10|1<<11))
		{
			if(raycast.collider.tag == "Enemy" || raycast.collider.name== "head" || raycast.collider.name == "Defense"
				|| raycast.collider.name == "Axe" || raycast.collider.name=="Bip001 Head")
			{
				MiaoLelf.GetComponent<UISprite>().color = new Color32(255,0,0,255);
				MiaoRight.GetComponent<UISprite>().color = new Color32(255,0,0,255);
				MiaoTop.GetComponent<UISprite>().color = new Color32(255,0,0,255);
				MiaoButton.GetComponent<UISprite>().color = new Color32(255,0,0,255);
				bAim = true;
				if(raycast.collider.name == "Axe")
				{
					if(AxeComing.m_AxeList.Contains(raycast.collider.gameObject))
					{
						AxeComing.m_Axe = raycast.collider.gameObject;
					}else
					{
						AxeComing.m_Axe = null;
					}
				}else
				{
					AxeComing.m_Axe = null;
				}
			}else
			{
				MiaoLelf.GetComponent<UISprite>().color = new Color32(0,255,0,255);
				MiaoRight.GetComponent<UISprite>().color = new Color32(0,255,0,255);
				MiaoTop.GetComponent<UISprite>().color = new Color32(0,255,0,255);
				MiaoButton.GetComponent<UISprite>().color = new Color32(0,255,0,255);
				bAim = false;
				AxeComing.m_Axe = null;
			}
		}else
		{
			MiaoLelf.GetComponent<UISprite>().color = new Color32(0,255,0,255);
			MiaoRight.GetComponent<UISprite>().color = new Color32(0,255,0,255);
			MiaoTop.GetComponent<UISprite>().color = new Color32(0,255,0,255);
			MiaoButton.GetComponent<UISprite>().color = new Color32(0,255,0,255);
			bAim = false;
			AxeComing.m_Axe = null;
		}
		if(bAim)
		{
			if(m_MeleeWeapon!=null)
			{
				m_MeleeWeapon.m_Zombie = raycast.collider.GetComponent<ZombieBase>();
				if(m_MeleeWeapon.m_Zombie==null)
				{
					m_MeleeWeapon.m_Zombie = raycast.collider.GetComponentInParent<ZombieBase>();
				}
				if(ZombieBase.mList.Contains(m_MeleeWeapon.m_Zombie))
				{
					bMeleeAutoAttack = true;
				}else
				{
					bMeleeAutoAttack = false;
				}
			}
		}else
		{
			if(m_MeleeWeapon!=null)
			{
				m_MeleeWeapon.m_Zombie = null;
			}
		}

		if(mGun.MainType == 3 && mCurrentAttackType == AttackType.Gun)
		{
			if(Physics.Raycast(ray,out raycast,1000, 1<<0|1<<9|1<<10|1<<11))
			{
				if(raycast.collider.tag == "Enemy" || raycast.collider.name== "head" || raycast.collider.name == "Defense"
					|| raycast.collider.name == "Axe"|| raycast.collider.name=="Bip001 Head")
				{
					if(bAim){
						mPlayWindow.ShowTooFar(false);
					}else{
						mPlayWindow.ShowTooFar(true);
					}
				}else
				{
					mPlayWindow.ShowTooFar(false);
				}
			}else
			{
				mPlayWindow.ShowTooFar(false);
			}
		}

		#endregion
	}

	public GameObject LeadRoleEnemy()
	{
		return mEnemy;
	}

	public void CancelNewAttack()
	{
		bMiaoStart = false;
		bOnPress = false;
	}
	/// <summary>
	/// Lowers the gun, then after m_GunAuxiliaryReload rebuilds it in ChangeGunReal.
	/// </summary>
	void PlayChangeGunAinimation(){
		ReloadDown();
		Invoke("ChangeGunReal", m_GunAuxiliaryReload);
	}
	/// <summary>
	/// Lowers the gun, then after the same delay plays the reload sound and shows the window's
	/// reload progress; ReloadUp raises the gun again.
	/// </summary>
	void PlayReloadDownAinimation(){
		if(b_reloading)
			return;


		ReloadDown();
		Invoke("ReloadWaitTime",m_GunAuxiliaryReload);
	}
	void ReloadWaitTime(){
		ChangeBulletMusic();
		mPlayWindow.ShowReloadProgressNormal();
		mPlayWindow.ShowReloadProgress();
	}
	void ImmediatelyBullet(){
		mPlayWindow.AddMagazineBulletImmediately();
	}
	public void DownGun(){
		ReloadDown();
	}
	/// <summary>
	/// If the window still tracks reload state for this gun id, progress is shown and the gun stays
	/// down; otherwise it rises after the delay.
	/// </summary>
	void ChangeGunReal(){
		SetGun();
		CancelInvoke("ReloadUp");
		if(mPlayWindow.m_GunReloadDic.ContainsKey(mGun.Id)){
			mPlayWindow.ShowReloadProgress();
		}else{
			Invoke("ReloadUp",m_GunAuxiliaryReload);
		}
	}

	void PlayChangeBulletAnimation()
	{
		ReloadDown ();
		CancelInvoke ("ReloadUp");
		Invoke ("ReloadUp",m_GunAuxiliaryReload);
	}

	/// <summary>
	/// Plays the reload tweens backward toward their from pose, the lowered gun; the change-gun box
	/// reopens once lowering ends.
	/// </summary>
	void ReloadDown(){
        mPlayWindow.CloseChangeGunBox();
		m_GunReloadPosition.duration = m_GunAuxiliaryReload;
		m_GunReloadRotation.duration = m_GunAuxiliaryReload;
		m_GunReloadRotation.PlayReverse();
		m_GunReloadPosition.PlayReverse();
		b_reloading = true;
		Invoke("OpenChangeGunBox",m_GunAuxiliaryReload);
	}

	/// <summary>
	/// Snaps to the lowered pose at once, so a newly built gun starts down and needs ReloadUp
	/// before it can fire.
	/// </summary>
	public void ReloadDownCompleteState(){
		b_reloading = true;
		mGunObj.transform.localPosition = m_GunReloadPosition.from;
		mGunObj.transform.localEulerAngles = m_GunReloadRotation.from;
	}
	void OpenChangeGunBox(){
		mPlayWindow.OpenChangeGunBox();
	}
	/// <summary>
	/// Plays the reload tweens forward to raise the gun; b_reloading stays true until
	/// ReloadComplete, one tween length later.
	/// </summary>
	public void ReloadUp(){
		mPlayWindow.CloseChangeGunBox();
		b_reloading = true;
		m_GunReloadPosition.duration = m_GunAuxiliaryReload;
		m_GunReloadRotation.duration = m_GunAuxiliaryReload;
		m_GunReloadRotation.PlayForward();
		m_GunReloadPosition.PlayForward();
		Invoke("ReloadComplete",m_GunAuxiliaryReload);
	}
	void ReloadComplete(){
		mPlayWindow.OpenChangeGunBox();
		b_reloading = false;
	}
	/// <summary>
	/// The shell case spawns under the gun at BulletPoint, then is detached so it stays in world
	/// space, and is destroyed after 1.2 s.
	/// </summary>
	void ShowAttackParticelEffect(){
		PlayBulletEffect();

		if(bShowShellCase && mGunObj!=null){
			
			GameObject shellCase = AssetManager.Instantiate("Prefab/Effect/BulletEffects/BulletEffect",mGunObj.transform);
			shellCase.transform.localPosition = m_BulletTranform.localPosition;
			shellCase.transform.SetParent(null);
			Destroy( shellCase, 1.2f );
		}
	}
	void CloseAttackParticelEffect(){
		if(m_GunAttackEffectParticleSystem!=null){
			foreach(ParticleSystem temp in m_GunAttackEffectParticleSystem){
				temp.Stop(false);
			}
		}
		if(m_GunBulletEffectParticle!=null){
			m_GunBulletEffectParticle.Stop();
		}
	}

	/// <summary>
	/// The muzzle effect sits 0.2 ahead of EffectPoint in gun space and is detached from the gun.
	/// It is destroyed after 1 s, taking any child blast with it.
	/// </summary>
	void PlayBulletEffect(){

		GameObject effectobj = AssetManager.Instantiate (mGun.AttackEffectPath,mGunObj.transform);
		effectobj.transform.localPosition = m_GunEffectPosition.localPosition +new Vector3(0,0,0.2f);
		effectobj.transform.SetParent(null);
		if(mGun.MainType == 3){
			GameObject shotgunBlast = AssetManager.Instantiate ("Prefab/fx_gun/CFXM_shotgun_Explosion",mGunObj.transform);
			shotgunBlast.transform.SetParent (effectobj.transform);
			shotgunBlast.transform.localEulerAngles = new Vector3(0, -90, 0);
			shotgunBlast.transform.localPosition= Vector3.zero;
		}
		effectobj.SetActive (true);
		effectobj.GetComponent<ParticleSystem>().Play(true);
		Destroy(effectobj, 1f);
	}

	/// <summary>
	/// Destroys the previous model and builds the new one. Shell cases are off for Ids 15, 2, 3, 6,
	/// 7 and 14. The tween lookup expects a set order: MainType 2 needs two TweenRotation (recoil,
	/// reload) and one TweenPosition (reload); other types need two TweenPosition (recoil, reload)
	/// and one TweenRotation (reload). The recoil tween is capped at AttackTime, so a 0.3 s tween
	/// with AttackTime 0.1 plays in 0.1 s. It ends by cancelling any running contraction so the new
	/// rest positions apply.
	/// </summary>
	void SetGun(){
		if(mGunObj)
		{
			Destroy(mGunObj);
			Destroy(m_GunAttackEffectObj);
			mGunObj = null;
			m_GunAttackEffectParticleSystem = null;
			m_GunBulletEffectParticle = null;
		}

		if(mGun.Id==15 || mGun.Id==2 || mGun.Id==3 || mGun.Id==6 || mGun.Id==7 || mGun.Id == 14){
			bShowShellCase = false;
		}else{
			bShowShellCase = true;
		}
		if(mGun.MainType != 3){
			mPlayWindow.ShowTooFar(false);
		}
		mGunObj = AssetManager.InstantiateHaveParent(mGun.AssetPath, mGunParent);
		if(mGun.Id==12 || mGun.Id == 13)
		{
			m_GatlingRotation = mGunObj.transform.GetComponentInChildren<GatlingRotation>();
		}
		m_GunEffectPosition = mGunObj.transform.FindChild("EffectPoint");
		m_BulletTranform = mGunObj.transform.FindChild("BulletPoint");

        
		m_GunTweenPositionArray = mGunObj.GetComponents<TweenPosition>();
		m_GunTweenRotationArray = mGunObj.GetComponents<TweenRotation>();
		if(mGun.MainType == 2)
		{
			mGunTweenRotation = m_GunTweenRotationArray[0];
			m_GunReloadRotation = m_GunTweenRotationArray[1];
			m_GunReloadPosition = m_GunTweenPositionArray[0];
			mGunTweenRotation.duration = mGun.AttackTime>mGunTweenRotation.duration?mGunTweenRotation.duration:mGun.AttackTime;
			mGunTweenRotation.style = UITweener.Style.Once;
			mGunTweenPosition = null;
		}
		else
		{
			mGunTweenPosition = m_GunTweenPositionArray[0];
			m_GunReloadRotation = m_GunTweenRotationArray[0];
			m_GunReloadPosition = m_GunTweenPositionArray[1];
			mGunTweenPosition.duration = mGun.AttackTime>mGunTweenPosition.duration?mGunTweenPosition.duration:mGun.AttackTime;
			mGunTweenPosition.style = UITweener.Style.Once;
			mGunTweenRotation = null;
		}
		m_GunReloadRotation.style = UITweener.Style.Once;
		m_GunReloadRotation.enabled = false;
		m_GunReloadPosition.style = UITweener.Style.Once;
		m_GunReloadPosition.enabled = false;
		ReloadDownCompleteState();
		if(mGun.MainType == 3)
		{
			m_ShootDistance = 10;
		}else
		{
			m_ShootDistance = 1000;
		}
        if (mGun.MainType == 4)
        {
            // Models for MainType 4 need a child named "rocket"; it shows only while the magazine
            // has rounds.
            mGunRocket = mGunObj.transform.FindChild("rocket").gameObject;
			if(mGunBag.ChildNum>0)
			{
				mGunRocket.SetActive(true);
			}else
			{
				mGunRocket.SetActive(false);
			}
        }
        InitMiao();
		mRandom = mGun.Recoil/50f;
        //这里控制 单发 还是 多发
        if (mGun.MainType == 2 || mGun.MainType == 4)
        {
			bOnlyShot = true;
        }
		else
        {
			bOnlyShot = false;
        }
        if (mGun == null)
        {
			Debug.LogError("主角没上枪!");
            return;
        }

        transform.position = new Vector3(0.5f,0.5f,0);
		HorizontalMaxValue = new Vector3(0,HorizontalMaxValue.y*(mGun.Recoil+1),0)*5;
		VerticalMaxValue = new Vector3(0,VerticalMaxValue.y*(mGun.Recoil+1),0)*5;
		if(bOnlyShot){
			mEveryTimeUp = 0.1f*mGun.Recoil;
		}else{
			mEveryTimeUp = 0.01f*mGun.Recoil;
		}
		if(mGun.Recoil<1){
			mMaxTop = mGun.Recoil*0.01f;
		}else{
			mMaxTop = mGun.Recoil*0.01f;		
		}
		CancelInvoke("PolymerizationQuasiHeart");
		bPolymerizationStart = false;
	}
	#region 设置近身武器样式
	/// <summary>
	/// Rebuilds the held melee model at a fixed offset and hands its MeleeWeaponAttack the enhanced
	/// data, the play window and this component.
	/// </summary>
	void SetMelee(){
		m_ShootDistance=1000;
		if(mMeleeObj)
		{
			Destroy(mMeleeObj);
		}
		mMeleeObj = AssetManager.InstantiateHaveParent(mMeleeWeapon.PrefabPath, mMeleeParent);
		mMeleeObj.transform.localPosition =new Vector3(0.401f,-0.438f,1.079f);
		m_MeleeWeapon = mMeleeObj.GetComponent<MeleeWeaponAttack>();
		m_MeleeWeapon.InitWeapon(m_MeleeWeaponEnchance,mPlayWindow,this);
	}
	#endregion

	#region 设置投掷物样式
	/// <summary>
	/// Rebuilds the throwable, moves it and all its children to layer 15, and leaves it hidden with
	/// attacks off until SetThrowShow.
	/// </summary>
	void SetThrow(){
		m_ShootDistance=1000;
		if(mThrowObj)
		{
			Destroy(mThrowObj);
		}
		mThrowObj = AssetManager.InstantiateHaveParent(mThrowWeapon.PrefabePath, mThrowParent);
		mThrowObj.transform.localPosition =new Vector3(0.91f,-0.52f,2.24f);
		mThrowObj.transform.localScale = Vector3.one*1.5f;
		Transform[] trans = mThrowObj.GetComponentsInChildren<Transform>();
		foreach(Transform _tran in trans){
			_tran.gameObject.layer = 15;
		}
		mThrowObj.layer = 15;
		SetThrowHide();
	}
	public void SetThrowHide(){
		if(mThrowObj){
			mThrowObj.SetActive(false);
			SetThrowEnbleAttack(false);
		}
	}
	public void SetThrowShow(){
		if(mThrowObj){
			mThrowObj.SetActive(true);
			SetThrowEnbleAttack(true);
		}else{
			SetThrowEnbleAttack(false);
		}
	}
	/// <summary>
	/// Unlike SetGun and SetMelee, this always rebuilds the throwable, whatever weapon is active.
	/// </summary>
	public void SetThrow(int _throw_id){
		mThrowBag = UIBagData.GetThrowWeaponById(_throw_id);
		mThrowWeapon = UIGoodsData.GetThrowById(_throw_id);
		mThrowDurationTime = mThrowWeapon.Reload;
		SetThrow();
	}
	#endregion

	#region 更换武器方法
	/// <summary>
	/// Loads the melee data and enhanced data, and rebuilds the model only if melee is the active
	/// type.
	/// </summary>
	public void SetMelee(int _melee_id)
	{
		mMeleeBag = UIBagData.GetMeleeWeaponById(_melee_id);
		mMeleeWeapon = UIGoodsData.GetMeleeById(_melee_id);
		m_MeleeWeaponEnchance = UIGoodsData.GetMeleeByIdEnchance(_melee_id);
		mMeleeDurationTime = mMeleeWeapon.AttackTime;
		if(mCurrentAttackType == AttackType.Melee) {
			SetMelee();
		}
	}

	/// <summary>
	/// The magazine is looked up by the loaded gun's own Id. The model is rebuilt only if guns are
	/// active; otherwise ChangeAttackType builds it later.
	/// </summary>
	public void SetGun(int _gun_id)
	{
		mGun = UIGoodsData.GetGunByIdEnchance(_gun_id);
		mGunBag = UIBagData.GetGunMagazineById(mGun.Id);
		if(mCurrentAttackType == AttackType.Gun) {
			SetGun();
		}
	}
	#endregion

	/// <summary>
	/// Resets the crosshair for the current gun and drops any pending magazine finish.
	/// </summary>
	public void ChangeGun()
	{
		InitMiao();
		CancelInvoke ("ChangeMagazine");
		bChangingBullet = false;
	}
	
	/// <summary>
	/// Runs mGun.ReloadSpeed seconds after AddMaazine; if fire is still held or the target is still
	/// aimed, it re-arms the shot.
	/// </summary>
	void ChangeMagazine()
	{
		bChangingBullet = false;

		if(bOnPress && !b_AutoShoot || (b_AutoShoot&&bAim))
		{
				StartAttack();
		}
	}
	/// <summary>
	/// Ignored while a change is already running. It stops camera recoil and, unless a return is
	/// already under way, starts CameraDrapStartPos every frame to undo the kick. ChangeMagazine is
	/// then scheduled after ReloadSpeed seconds.
	/// </summary>
	public void AddMaazine()
	{
		if(bChangingBullet) {
			return;
		}

		IsCameraChang = false;
        if (!IsDrapCamera&&!bNoChange)
        {
            CameraCurrentlocalEulerAngles = Camera.main.transform.localEulerAngles - mUpEulerAngles;
            if (mUpEulerAngles.x > 180f)
                mUpEulerAnglesX = -(mUpEulerAngles.x - 360) * Time.deltaTime / 0.5f;
            else
                mUpEulerAnglesX = -mUpEulerAngles.x * Time.deltaTime / 0.5f;
            // The repeat interval is this frame's deltaTime and stays fixed for the whole return.
            InvokeRepeating("CameraDrapStartPos", 0, Time.deltaTime);
            IsDrapCamera = true;
        }
		
		bChangingBullet = true;
		ChangeBulletMusic ();
		Invoke("ChangeMagazine", mGun.ReloadSpeed);
	}
    void ChangeBulletMusic()
    {
		AudioManager.Instance.PlayeSoundByName(m_ReloadMusic,"reload");
    }
	
}
