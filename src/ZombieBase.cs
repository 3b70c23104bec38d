/*
 * Drives one pathfinding zombie that extends AIPath: it walks first to a spawn-given waypoint,
 * then to a final end point or the player, and turns and moves itself each frame. InitEnemy must
 * run before Start, because it scales health, damage and speeds by the day's bonuses and creates
 * the two end-point objects that Start and the path code use. The hit methods lead into BeAttack,
 * BeAttackByBoom or Headshot. These lower health, update an NGUI health bar and track body damage
 * for arm loss. At zero health, or on a critical headshot, a death chain pays gold and experience,
 * updates the wave and later destroys the zombie. The static mList holds zombies still counted as
 * alive, and most removal sites notify the play window when a removal succeeds, while empty
 * virtual methods let subclasses add shields, arm loss, health reactions and death animations.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// RequireComponent guarantees the Seeker that AIPath path searches and ClosePath rely on.
/// </summary>
[RequireComponent(typeof(Seeker))]
public class ZombieBase : AIPath
{
    /// <summary>
    /// Static registry of zombies still counted as alive; removal sites mostly call
    /// mPlayWindow.CheckAttackType only when Remove returns true, so a zombie already gone does not
    /// notify again.
    /// </summary>
    public static List<ZombieBase> mList = new List<ZombieBase>();
    public int m_VisbleCount = 0;
    /// <summary>
    /// Current health against starting health; their ratio is the health bar fill, so 30 of 120
    /// shows a quarter-full bar.
    /// </summary>
    protected int m_health = 0;
    private int m_healthinit = 0;

    /// <summary>
    /// Set once the zombie is dead or headshot; Update and the public hit methods that take damage
    /// return early when it is true.
    /// </summary>
    protected bool m_beDeath = false;

    private GameObject m_effect;
    private GameObject m_Text;
    protected bool bAttackStart = false;
    protected GameObject PlayerMan;

    private GameObject m_healthObj;

    protected UISprite mBloodImage;
    private Vector3 mBloodPos;
    protected Player mPlayerScript;
    public Transform mBloodTranPos;

    protected DB_NPC mEnemyData;
    protected float mCurrentSpeed;
    protected UIPlayWindow mPlayWindow;
    protected int mDamage;

    protected DB_DayRefresh mDay;

    protected float mFarMoveSpeed;
    protected float mNearMoveSpeed;
    protected float mMoveAnimationSpeed;
    protected float mAttackAnimationSpeed;
    private Vector3 mFinsh = Vector3.zero;
    private Vector3 mStart = Vector3.zero;

    /// <summary>
    /// The object to spawn when the character reaches the end of the path
    /// </summary>
    public GameObject endOfPathEffect;

    protected string m_road_name = "road_nul";
    /// <summary>
    /// Current target.
    /// </summary>
    protected new Vector3 lastTarget;
    private CapsuleCollider m_capsuleCollider;

    private Ray m_ray;
    private RaycastHit m_hit;
    protected bool bNearLook = false;
    /// <summary>
    /// Makes SetTargetIsPlayer a one-shot switch; nothing in this class sets it back to false.
    /// </summary>
    private bool bChangeRoad = false;
    private List<Transform> m_roadList;
    private int _road_Index = 0;

    public bool bVisble = false;
    /// <summary>
    /// Raw damage summed over body, melee, throw, boom and defense hits, read only by the arm-loss
    /// thresholds; defense hits add the full amount even though health loses half.
    /// </summary>
    private int m_BodyDamage = 0;
    private bool bLeftArmLost = false;
    private bool bRightArmLost = false;

    /// <summary>
    /// Wave index from the day data, handed back to NewEnemy when this zombie leaves its wave.
    /// </summary>
    private int m_wave = 1;
    /// <summary>
    /// The m_animator.
    /// </summary>
    protected Animator m_Animator;

    public Transform m_ttt;

    private NewEnemy m_EnemyControl;

    private RaycastHit m_Camerahit;

    public List<EnemyVisable> m_EnemyVisableList = new List<EnemyVisable>();

    protected float m_lastTimeVisble = 0;
    protected float m_currentTimeVisble = 0;

    protected List<GameObject> m_listBoom = new List<GameObject>();

    protected float m_BoomFlyTotalTime = 0.5f;

    protected GameObject m_GunSoundSource;
    private Vector3 m_lastEular;
    private Vector3 m_lastPosition;
    private GameObject m_endPos;
    private GameObject m_firstEnd;
    protected bool bWin = false;
    public GameObject m_BloodEffect;
    public GameObject[] m_NeedHide;
    protected bool bHeadShot = false;
    protected bool bBoomFly = false;
    protected Vector3 m_BoomForceDiretion;
    /// <summary>
    /// Per-tick displacement multiplier for the explosion flight; BeBoomFly sets it to 1 and each
    /// tick decays it.
    /// </summary>
    private float m_BoomForce = 10;
    private float m_startY;
    protected bool bShowText = false;
    /// <summary>
    /// Seconds the health bar stays up after a hit; every surviving hit resets the countdown below
    /// to this value.
    /// </summary>
    private float m_BloodShowTotalTime = 3.0f;
    private float m_BloodShowCurrentTime = 0;
    /// <summary>
    /// Boss zombies (NPC id 9) keep the health bar shown whenever visible and tint it green.
    /// </summary>
    private bool bBoss = false;
    private bool bLeftRotaion = false;
    protected float m_BeAttackInter = 0.5f;
    protected float m_lastBeAttackTime = 0;

    private Transform m_CenterRotation;
    private GameObject m_CenterRoationFuZhu;

    protected Vector3 m_dir;
    protected Quaternion m_rot;
    protected Quaternion m_toTarget;
    protected Vector3 m_euler;

    protected virtual void Start()
    {
        m_Animator = this.GetComponent<Animator>();
        m_BodyDamage = 0;
        bLeftArmLost = false;
        bRightArmLost = false;
        bNearLook = false;
        m_capsuleCollider = this.GetComponent<CapsuleCollider>();
        // Needs a scene object named Player and the UI path below; Find returns null otherwise and
        // the following GetComponent calls throw.
        PlayerMan = GameObject.Find("Player");
        mPlayWindow = GameObject.Find("UI Root/Camera/UI/UIPlayWindow").GetComponent<UIPlayWindow>();
        mPlayerScript = PlayerMan.GetComponent<Player>();
        // InitEnemy must already have created m_endPos and m_firstEnd, or the marker lines after
        // these calls throw.
        Init();
        InitHealthObj();
        // Both end markers are moved to the zombie's own height, keeping only x and z from the
        // spawn data, so the path goals lie on its plane.
        m_endPos.transform.position = new Vector3(m_endPos.transform.position.x, transform.position.y, m_endPos.transform.position.z);
        m_firstEnd.transform.position = new Vector3(m_firstEnd.transform.position.x, transform.position.y, m_firstEnd.transform.position.z);
        // The path starts toward the first waypoint, replacing the end point InitEnemy set;
        // base.Start then starts AIPath with this target.
        target = m_firstEnd.transform;
        base.Start();
        // Child object used as the audio source for hurt sounds, so they play from the zombie's
        // position.
        m_GunSoundSource = new GameObject("GunSource");
        m_GunSoundSource.transform.SetParent(transform);
        // Seeds the heading baseline that Update compares against on its first frame.
        m_lastEular = transform.eulerAngles;
        m_startY = transform.position.y;
    }

    /// <summary>
    /// Merges every mesh below this object into one mesh on it. Materials are gathered in renderer
    /// order, and meshes in filter order with their world matrices. The source objects are then
    /// deactivated.
    /// </summary>
    private void HeBingMesh()
    {
        //获取 mesh render
        MeshRenderer[] mrs = GetComponentsInChildren<MeshRenderer>();
        Material[] m = new Material[mrs.Length];
        for (int i = 0; i < mrs.Length; i++)
        {
            m[i] = mrs[i].sharedMaterial;
        }

        //获取 mesh filter
        MeshFilter[] mfs = GetComponentsInChildren<MeshFilter>();
        CombineInstance[] ci = new CombineInstance[mfs.Length];
        for (int i = 0; i < mfs.Length; i++)
        {
            ci[i].mesh = mfs[i].sharedMesh; //将 mesh filter 中的 mesh 贴图信息 sharename 保存起来  给 ci -mesh 
            ci[i].transform = mfs[i].transform.localToWorldMatrix;//将模型自身世界坐标 和 头结世界坐标的相对关系 保存起来

            mfs[i].gameObject.SetActive(false);
        }
        MeshFilter comp = null;
        comp = transform.GetComponent<MeshFilter>();

        if (comp == null)
        {
            comp = gameObject.AddComponent<MeshFilter>();
        }

        // A fresh Mesh is assigned and filled; mergeSubMeshes false keeps one submesh per source,
        // so each lines up with the material at the same index when the renderer and filter arrays
        // share an order.
        transform.GetComponent<MeshFilter>().mesh = new Mesh();
        transform.GetComponent<MeshFilter>().mesh.CombineMeshes(ci, false);
        // Reactivates this object, which the loop deactivates if it carries one of the collected
        // filters, since GetComponentsInChildren includes the object itself.
        transform.gameObject.SetActive(true);

        MeshRenderer com = transform.GetComponent<MeshRenderer>();

        if (com == null)
        {
            com = gameObject.AddComponent<MeshRenderer>();
        }

        transform.GetComponent<MeshRenderer>().sharedMaterials = m;
    }
    /// <summary>
    /// 搜索最短路径
    /// </summary>
    protected void FindRoad()
    {
        // Switches to the final end point if not already aimed there, then asks AIPath for a new
        // path; Update calls this after a sharp turn when not chasing the player.
        if (target != m_endPos.transform)
        {
            target = m_endPos.transform;
        }
        SearchPath();
    }

    protected void SetTargetIsPlayer()
    {
        // Only the first call retargets to the player and searches; later calls return because
        // bChangeRoad stays true.
        if (bChangeRoad)
        {
            return;
        }
        else
        {
            bChangeRoad = true;
            //路径修改为主角位置
            target = PlayerMan.transform;
            SearchPath();
        }
    }
    /// <summary>
    /// Called when the end of path has been reached.
    /// An effect (#endOfPathEffect) is spawned when this happens.
    /// </summary>
    public override void OnTargetReached()
    {

        // Spawns the effect only when the character is more than 1 unit from where the last one
        // was made, so waiting at the goal does not spawn it again each time.
        if (endOfPathEffect != null && Vector3.Distance(tr.position, lastTarget) > 1)
        {
            GameObject.Instantiate(endOfPathEffect, tr.position, tr.rotation);
            lastTarget = tr.position;
        }
    }
    /// <summary>
    /// Returns the position of the character.
    /// If you are using a CharacterController, make sure you return the position of the character's feet/base
    /// since the character controller's position will be offset by half of its height.
    /// </summary>
    public override Vector3 GetFeetPosition()
    {
        return tr.position;
    }

    protected void StopMove()
    {
        // AiMove reads this flag before turning toward the path and translating.
        canMove = false;
    }

    protected void StartMove()
    {
        canMove = true;
    }

    private void RayCheckVisibe()
    {
        if (m_healthObj != null)
        {

            // The bar shows while the zombie is visible and either the post-hit countdown is
            // running or it is a boss. The countdown drops by fixedDeltaTime per call, so 3
            // seconds in 0.02 steps lasts 150 calls.
            if (bVisble && (m_BloodShowCurrentTime > 0 || bBoss))
            {
                // Repositions the bar over mBloodTranPos on every call so it follows the zombie.
                m_healthObj.transform.localPosition = UIScreenToNGUI.ToPosLimtMaxAndMin(mBloodTranPos.transform.position);
                m_BloodShowCurrentTime -= Time.fixedDeltaTime;
                m_healthObj.SetActive(true);
            }
            else
            {
                m_healthObj.SetActive(false);
            }
        }
    }

    // Update is called once per frame
    protected void Update()
    {
        // Dead zombies skip all movement and health-bar work.
        if (m_beDeath)
        {
            return;
        }
        // Treats the current and previous euler-angle triples as vectors. If they differ by more
        // than 30 degrees in one frame, a zombie chasing the player takes an extra step forward,
        // and any other zombie switches to the final end point and re-plans.
        if (Vector3.Angle(transform.eulerAngles, m_lastEular) > 30)
        {
            if (target == PlayerMan.transform)
            {
                transform.Translate(Vector3.forward * Time.deltaTime * mCurrentSpeed);
            }
            else
            {
                FindRoad();
            }
        }
        // The baseline is refreshed every frame, so the 30-degree test only compares consecutive
        // frames.
        m_lastEular = transform.eulerAngles;
        if (m_healthObj != null)
        {
            RayCheckVisibe();
        }

        AiMove();
    }

    /// <summary>
    /// 小兵移动
    /// </summary>
    private void AiMove()
    {
        if (canMove)
        {
            // Steers toward AIPath's current targetDirection, then moves forward in local space at
            // mCurrentSpeed units per second.
            RotateTowards(targetDirection);
            transform.Translate(Vector3.forward * Time.deltaTime * mCurrentSpeed);
        }

        if (bAttackStart)
        {
            // Once attacking, a zombie within 5 units of the player drops its path target and
            // locks onto the player.
            if (target != PlayerMan.transform && Vector3.Distance(transform.position, PlayerMan.transform.position) < 5)
            {
                target = PlayerMan.transform;
            }
            m_dir = (target.transform.position - transform.position).normalized;
            // Standing exactly on the target gives a zero direction, which LookRotation cannot
            // turn into a rotation, so the turn is skipped.
            if (m_dir == Vector3.zero)
            {
                return;
            }
            m_rot = transform.rotation;
            m_toTarget = Quaternion.LookRotation(m_dir);
            // Turns a fraction of turningSpeed times deltaTime toward the target each frame; pitch
            // and roll are then zeroed so only yaw changes and the body stays upright.
            m_rot = Quaternion.Slerp(m_rot, m_toTarget, turningSpeed * Time.deltaTime);
            m_euler = m_rot.eulerAngles;
            m_euler.z = 0;
            m_euler.x = 0;
            m_rot = Quaternion.Euler(m_euler);
            transform.rotation = m_rot;
        }
    }


    private void InitHealthObj()
    {
        // The health bar is created under the UI camera at full fill and placed at the zombie's
        // bar anchor.
        m_healthObj = AssetManager.Instantiate("Prefab/Effect/NguiBlood", GameObject.Find("UI Root/Camera/UI").transform);
        mBloodImage = m_healthObj.GetComponent<UISprite>();
        mBloodImage.fillAmount = 1;
        m_healthObj.transform.localPosition = UIScreenToNGUI.ToPosLimtMaxAndMin(mBloodTranPos.transform.position);
        // bBoss comes from InitEnemy, which has to run before Start for this tint to apply.
        if (bBoss)
            mBloodImage.color = Color.green;
    }

    private void Init()
    {
        mStart = this.transform.position;
        mFinsh = Camera.main.transform.position;
    }




    public DB_NPC GetEnemyDate()
    {
        return mEnemyData;
    }

    public void InitEnemy(DB_NPC item, Vector3 _firstEnd, DB_DayRefresh _day, NewEnemy _enemy, Vector3 _endpos)
    {
        mEnemyData = item;
        mDay = _day;
        // Stats scale by the day's additions and truncate to int: Health 100 with HealthAddition
        // 0.25 gives 125, and damage scales the same way with AttackAddition.
        m_health = (int)(item.Health * (1 + mDay.HealthAddition));
        m_healthinit = m_health;
        mDamage = (int)(mEnemyData.Damage * (1 + mDay.AttackAddition));

        // Only half the day's move-speed addition reaches the animation speed: an addition of 0.4
        // gives 1 + 0.2 = 1.2, capped at ZombieData.MaxAnimationSpeed.
        mMoveAnimationSpeed = 1 + mDay.MoveSpeedAddition * 0.5f;

        if (mMoveAnimationSpeed > ZombieData.MaxAnimationSpeed)
            mMoveAnimationSpeed = ZombieData.MaxAnimationSpeed;

        // Attack animation speed starts from the NPC's own AttackSpeed plus half the day's
        // addition; only upper limits are applied here.
        mAttackAnimationSpeed = mEnemyData.AttackSpeed + mDay.AttackSpeedAddition * 0.5f;
        if (mAttackAnimationSpeed > ZombieData.MaxAttackSpeed)
            mAttackAnimationSpeed = ZombieData.MaxAttackSpeed;

        // Near and far speeds each add half the move-speed addition and are capped separately; the
        // zombie starts at the far speed until NearMove switches it.
        mNearMoveSpeed = mEnemyData.NearSpeed + mDay.MoveSpeedAddition * 0.5f;
        mFarMoveSpeed = mEnemyData.FarSpeed + mDay.MoveSpeedAddition * 0.5f;

        if (mNearMoveSpeed > ZombieData.MaxNearMoveSpeed)
            mNearMoveSpeed = ZombieData.MaxNearMoveSpeed;
        if (mFarMoveSpeed > ZombieData.MaxFarMoveSpeed)
            mFarMoveSpeed = ZombieData.MaxFarMoveSpeed;

        mCurrentSpeed = mFarMoveSpeed;
        m_wave = _day.WaveNum;
        m_EnemyControl = _enemy;
        // End markers are scene objects named with the NPC id; DealWithDeath or
        // DealWithDeathHeadshot destroys them.
        m_endPos = new GameObject("endPos_2 " + item.NPCID);
        m_endPos.transform.position = _endpos;
        // Start replaces this target with the first waypoint.
        target = m_endPos.transform;
        m_firstEnd = new GameObject("endPos_1 " + item.NPCID);
        m_firstEnd.transform.position = _firstEnd;

        // NPC id 9 marks a boss, which changes the health bar's visibility rule and colour.
        if (item.NPCID == 9)
            bBoss = true;
        else
            bBoss = false;
    }

    protected void NearMove()
    {
        // Switches to the near speed computed in InitEnemy; nothing in this class switches back to
        // the far speed.
        mCurrentSpeed = mNearMoveSpeed;
    }
    public void ShowText()
    {
        // The text prefab is placed from localPosition plus a fixed offset and removed 3 seconds
        // later, each text on its own.
        m_Text = AssetManager.Instantiate("Prefab/Effect/Text", transform.localPosition + new Vector3(-4, 3f, 1));
        GameObject.Destroy(m_Text, 3);
    }
    private void DestroyText()
    {
        // Destroys only the latest text, since each ShowText call overwrites m_Text.
        GameObject.Destroy(m_Text);
    }

    /// <summary>
    /// Called after each non-fatal hit from BeAttack and BeAttackByBoom; empty here, for subclasses
    /// to override.
    /// </summary>
    protected virtual void Halo()
    {
        //产生护盾效果
    }


    public virtual void BoomBeAttack(int attack, Vector3 where, AttackType _attack)
    {
        if (m_beDeath)
        {
            return;
        }
        // The blood effect spawns 1 unit above the zombie's origin; unlike the other hit methods
        // with bodies, no damage number is shown.
        AssetManager.Instantiate("Prefab/Effect/CFXM2_BloodHeavy", transform.position + new Vector3(0, 1, 0));
        BeAttack(attack, where, _attack);
        // Body damage is added after BeAttack, so the arm check also runs on the hit that kills.
        m_BodyDamage += attack;
        CheckArmLost();
    }
    public virtual void ThrowBeAttack(int attack, Transform tran, AttackType _attack)
    {
        if (m_beDeath)
        {
            return;
        }
        AssetManager.Instantiate("Prefab/Effect/CFXM2_BloodHeavy", transform.position + new Vector3(0, 1, 0));
        UIMessageBox.Instance.ShowText_NumWhite(mBloodTranPos.position, attack);
        BeAttack(attack, tran.position, _attack);
        m_BodyDamage += attack;
        CheckArmLost();
    }

    /// <summary>
    /// Reports through beDeath whether this hit killed the zombie; one that is already dead reports
    /// false.
    /// </summary>
    public virtual void ThrowBeAttack(int attack, Transform tran, out bool beDeath)
    {
        if (m_beDeath)
        {
            beDeath = false;
            return;
        }
        AssetManager.Instantiate("Prefab/Effect/CFXM2_BloodHeavy", transform.position + new Vector3(0, 1, 0));
        UIMessageBox.Instance.ShowText_NumWhite(mBloodTranPos.position, attack);
        // BeAttackByBoom files any death as a Throw attack and also stores the hit time.
        beDeath = BeAttackByBoom(attack, tran.position);
        m_BodyDamage += attack;
        CheckArmLost();
    }

    public virtual void MeleeBeAttack(int attack, Vector3 where, AttackType _attack, Transform _tran, bool bCRIT)
    {
        // Melee hits are ignored on a zombie not flagged visible, and a zero hit position is
        // replaced by the zombie's own.
        if (m_beDeath || !bVisble)
        {
            return;
        }

        AssetManager.Instantiate("Prefab/Effect/CFXM2_BloodHeavy", transform.position + new Vector3(0, 1, 0));
        if (where == Vector3.zero)
            where = transform.position;
        if (bCRIT)
        {
            UIMessageBox.Instance.ShowText_NumRed(mBloodTranPos.position, attack);
            ShowText_Crtical();
        }
        else
            UIMessageBox.Instance.ShowText_NumWhite(mBloodTranPos.position, attack);

        BeAttack(attack, where, _attack);
        m_BodyDamage += attack;
        CheckArmLost();
    }

    public virtual void DefenseBeAttack(int attack, RaycastHit hitinfo, AttackType _attack, bool bCRIT)
    {
        if (m_beDeath)
        {
            return;
        }
        AssetManager.Instantiate("Prefab/Effect/CFXM2_BloodHeavy", transform.position + new Vector3(0, 1, 0));

        if (bCRIT)
        {
            UIMessageBox.Instance.ShowText_NumRed(mBloodTranPos.position, attack);
            ShowText_Crtical();
        }
        else
            UIMessageBox.Instance.ShowText_NumWhite(mBloodTranPos.position, attack);
        // Health loses half the damage by integer division (25 becomes 12), while the shown number
        // and the body damage use the full 25.
        BeAttack(attack / 2, hitinfo.point, _attack);
        m_BodyDamage += attack;
        CheckArmLost();
    }

    public virtual void BodyBeAttack(int attack, RaycastHit hitinfo, AttackType _attack, bool bCRIT)
    {
        if (m_beDeath)
        {
            return;
        }

        // Random.Range on integers excludes the upper bound, so this picks gun_hurt01 or
        // gun_hurt02.
        AudioManager.Instance.PlayeSoundByPath(m_GunSoundSource, "Audio/hurt_sound/gun_hurt0" + UnityEngine.Random.Range(1, 3).ToString());
        AssetManager.Instantiate("Prefab/Effect/CFXM2_BloodHeavy", transform.position + new Vector3(0, 1, 0));

        if (bCRIT)
        {
            UIMessageBox.Instance.ShowText_NumRed(mBloodTranPos.position, attack);
            ShowText_Crtical();
        }
        else
            UIMessageBox.Instance.ShowText_NumWhite(mBloodTranPos.position, attack);

        BeAttack(attack, hitinfo.point, _attack);
        m_BodyDamage += attack;
        CheckArmLost();

    }

    public virtual void HeadBeAttack(int attack, RaycastHit hitinfo, AttackType _attack, bool bCRIT)
    {
        if (m_beDeath)
        {
            return;
        }
        AssetManager.Instantiate("Prefab/Effect/CFXM2_BloodHeavy", transform.position + new Vector3(0, 1, 0));
        if (bCRIT)
        {
            // A critical head hit kills outright through Headshot whatever health remains. The red
            // number shows the damage already taken if that exceeds this hit: with 100 starting
            // health, 40 left and a 30 hit, it shows 60.
            Headshot(mBloodTranPos.position, _attack);
            UIMessageBox.Instance.ShowText_NumRed(mBloodTranPos.position, m_healthinit - m_health > attack ? m_healthinit - m_health : attack);
        }
        else
        {
            UIMessageBox.Instance.ShowText_NumWhite(mBloodTranPos.position, attack);
            // Non-critical head hits deal normal damage at the bar anchor but, unlike body hits,
            // add no body damage and never trigger arm loss.
            BeAttack(attack, mBloodTranPos.transform.position, _attack);
        }

    }
    /// <summary>
    /// 被爆炸攻击
    /// </summary>
    /// <param name="attack"></param>
    /// <param name="where"></param>
    protected bool BeAttackByBoom(int attack, Vector3 where)
    {
        // Has no zero-health guard of its own; its only caller here checks m_beDeath first.
        m_health -= attack;
        mBloodImage.fillAmount = (float)m_health / (float)m_healthinit;
        CheckHealth(mBloodImage.fillAmount);
        if (m_health <= 0)
        {
            //触发死亡
            BeDeath(where, AttackType.Throw);
            return true;
        }
        // A survivor gets the health-bar countdown reset and the hit time stored before the shield
        // hook runs.
        m_BloodShowCurrentTime = m_BloodShowTotalTime;
        m_lastBeAttackTime = Time.time;
        Halo();
        return false;
    }

    /// <summary>
    /// 检测爆炸附加护盾
    /// </summary>
    protected void ChecContinuekHalo()
    {

    }

    protected void BeAttack(int attack, Vector3 where, AttackType _attack)
    {
        // Zero or negative health means death was already triggered, so extra hits such as
        // particle collisions do nothing.
        if (m_health <= 0)
        {
            return;
        }
        m_health -= attack;
        // Fill is the health fraction (30 of 120 gives 0.25); CheckHealth receives it before any
        // death handling.
        mBloodImage.fillAmount = (float)m_health / (float)m_healthinit;
        CheckHealth(mBloodImage.fillAmount);
        if (m_health <= 0)
        {
            //触发死亡
            BeDeath(where, _attack);
        }
        else
        {
            m_BloodShowCurrentTime = m_BloodShowTotalTime;
            Halo();
        }
    }

    public void Headshot(Vector3 where, AttackType _attack)
    {
        if (m_beDeath)
        {
            return;
        }
        // Marks the zombie dead first so the public hit methods return early. It then disables
        // colliders, sets the Shake state and starts the delayed reward and cleanup chain.
        m_beDeath = true;
        ShowText_HeadShot();
        CloseAllBox();
        bHeadShot = true;
        HeadShotAnimation();
        PlayHeadshotAnimation();
        CheckEnemyEndHeadshot();
    }

    private void HeadShotAnimation()
    {
        m_Animator.SetInteger("State", ZombieAnimation.Shake);
    }

    public virtual void PlayHeadshotAnimation()
    {
    }

    protected void CheckArmLost()
    {
        // Compares cumulative body damage with starting health. Above 70% (over 70 of 100), both
        // arms go if none is lost, otherwise the remaining one. Above 30%, each call picks a side
        // and does nothing if that side is gone. Id 1 is left, 2 right.
        if (m_BodyDamage > m_healthinit * 0.7f)
        {
            if (!bRightArmLost && !bLeftArmLost)
            {
                // Id 3 stands for both arms.
                bRightArmLost = true;
                bLeftArmLost = true;
                LostArm(3, "Cool");
            }
            else if (!bRightArmLost)
            {
                bRightArmLost = true;
                LostArm(2, "Excellent");
            }
            else if (!bLeftArmLost)
            {
                bLeftArmLost = true;
                LostArm(1, "Excellent");
            }
        }
        else if (m_BodyDamage > m_healthinit * 0.3f)
        {
            // Random.Range(0, 2) returns 0 or 1, giving each side an even chance.
            if (UnityEngine.Random.Range(0, 2) > 0)
            {
                if (!bLeftArmLost)
                {
                    bLeftArmLost = true;
                    LostArm(1, "Good");
                }
            }
            else
            {
                if (!bRightArmLost)
                {
                    bRightArmLost = true;
                    LostArm(2, "Great");
                }
            }
        }
    }
    /// <summary>
    /// Hook receiving the arm id and a rating text; empty here.
    /// </summary>
    protected virtual void LostArm(int id, string info)
    {
    }

    /// <summary>
    /// Receives the new fill fraction after every damaging hit through BeAttack or BeAttackByBoom;
    /// empty here.
    /// </summary>
    protected virtual void CheckHealth(float _rate)
    {
    }

    /// <summary>
    /// 检测是否死亡
    /// </summary>
    /// <returns></returns>
    public bool IsDeath()
    {
        return m_beDeath;
    }

    /// <summary>
    /// 检测是否播放死亡动画
    /// </summary>
    protected bool CheckDeathAnimation()
    {
        // Once dead, sets the Animator State to DeathEx after a headshot or to Death otherwise,
        // and reports true; a living zombie is left untouched.
        if (m_beDeath)
        {
            if (m_Animator.GetInteger("State") != ZombieAnimation.Death || m_Animator.GetInteger("State") != ZombieAnimation.DeathEx)
                if (bHeadShot)
                {
                    m_Animator.SetInteger("State", ZombieAnimation.DeathEx);
                }
                else
                {
                    m_Animator.SetInteger("State", ZombieAnimation.Death);
                }
            return true;
        }
        return false;
    }

    private void BeDeath(Vector3 where, AttackType _attackType)
    {
        // Normal death chain from BeAttack and BeAttackByBoom: stop moving, leave mList with a
        // window update, then CheckEnemyEnd does the rest.
        StopMove();
        if (mList.Remove(this))
        {
            mPlayWindow.CheckAttackType();
        }
        CheckEnemyEnd(where, _attackType);
    }

    private void OnParticleCollision(GameObject other)
    {
        // Unity calls this when a particle system with collision messages hits this object; each
        // hit deals a flat 100 as a throw attack with no position.
        BeAttack(100, Vector3.zero, AttackType.Throw);
    }

    protected virtual void PlayDeathAnimation()
    {
    }

    public void StartDeath()
    {
        if (mList.Contains(this))
        {
            mList.Remove(this);
        }
        // The blood puddle sits 0.4 below the origin; DestroySelf removes the zombie, puddle and
        // health bar five seconds later.
        m_effect = AssetManager.Instantiate("Prefab/Effect/CFXM2_BloodPuddle", transform.position + new Vector3(0, -0.4f, 0));
        Invoke("DestroySelf", 5);
    }

    private void DealWithDeath()
    {
        // Runs at most once, because m_beDeath is set partway through; after a headshot it is
        // already set, so this body is skipped.
        if (m_beDeath)
        {
            return;
        }
        ShowText_Killed();
        Destroy(m_firstEnd);
        Destroy(m_endPos);
        // Tells the enemy controller this wave lost a member and refreshes its progress slider.
        m_EnemyControl.RemoveListEnemyWave(m_wave);
        CloseAllBox();
        DayData.AddCurrentDayEnemyNum();
        m_EnemyControl.UpdateWaveSlider();
        m_beDeath = true;
        // For NPC id 8 the list removal and delayed recheck below are skipped.
        if (mEnemyData.NPCID == 8)
        {
        }
        else
        {
            // Tells the play window at once when this removes the enemy from the list, as BeDeath
            // does.
            if (mList.Remove(this))
            {
                mPlayWindow.CheckAttackType();
            }
            // CancelInvoke first keeps a single pending CheckAttackType, which repeats the list
            // removal one second later.
            CancelInvoke("CheckAttackType");
            Invoke("CheckAttackType", 1.0f);
        }
        StopMove();
        Destroy(m_healthObj);
    }

    private void CheckAttackType()
    {
        if (mList.Remove(this))
        {
            mPlayWindow.CheckAttackType();
        }
    }

    protected void KillSelf()
    {
        // Raises the collider centre by 0.5 units, as CheckEnemyEnd also does. Unlike
        // CheckEnemyEnd, KillSelf grants no gold or experience and does not call StartDeath.
        m_capsuleCollider.center += new Vector3(0, 0.5f, 0);
        DealWithDeath();

        if (DayData.KillAll())
        {
            // When the day is cleared, pathing stops and the win flag is set one second later.
            ClosePath();
            Invoke("ShowWin", 1);
        }
        PlayDeathAnimation();
        Destroy(m_healthObj);
    }

    private void CheckEnemyEndHeadshot()
    {
        // Rewards scale by the day's additions and truncate: Gold 10 with GoldAddition 0.5 gives
        // 15, and exp works the same way.
        UIPlayerData.AddGold((int)(mEnemyData.Gold * (1 + mDay.GoldAddition)));
        UIPlayerData.AddExp((int)(mEnemyData.Exp * (1 + mDay.ExpAddition)));
        mPlayWindow.UpdateExp();
        DayData.AddCurrentDayEnemyNum();
        if (mList.Remove(this))
        {
            mPlayWindow.CheckAttackType();
        }
        // The health bar goes now; marker cleanup and wave removal wait two seconds for
        // DealWithDeathHeadshot.
        Destroy(m_healthObj);
        m_healthObj = null;
        StopMove();
        m_EnemyControl.UpdateWaveSlider();
        Invoke("DealWithDeathHeadshot", 2);
    }

    private void DealWithDeathHeadshot()
    {
        // Delayed half of the headshot chain; if DayData reports every enemy killed, it also sets
        // the win flag and disables the Seeker.
        Destroy(m_firstEnd);
        Destroy(m_endPos);
        m_EnemyControl.RemoveListEnemyWave(m_wave);
        if (DayData.KillAll())
        {
            StartDeath();
            PlayDeathAnimation();
            ShowWin();
            ClosePath();
        }
        else
        {
            StartDeath();
            PlayDeathAnimation();
        }
    }

    private void CheckEnemyEnd(Vector3 where, AttackType _attackType)
    {
        // Death after health reaches zero: raise the collider, run DealWithDeath, pay rewards
        // scaled as in the headshot path, then StartDeath and the death animation, plus win flag
        // and path shutdown when the day is cleared.
        m_capsuleCollider.center += new Vector3(0, 0.5f, 0);
        DealWithDeath();
        UIPlayerData.AddGold((int)(mEnemyData.Gold * (1 + mDay.GoldAddition)));
        UIPlayerData.AddExp((int)(mEnemyData.Exp * (1 + mDay.ExpAddition)));
        mPlayWindow.UpdateExp();

        if (DayData.KillAll())
        {
            StartDeath();
            PlayDeathAnimation();
            ShowWin();
            ClosePath();
        }
        else
        {
            StartDeath();
            PlayDeathAnimation();
        }
    }

    private void ClosePath()
    {
        // Stops movement and disables the Seeker that RequireComponent guarantees.
        StopMove();
        GetComponent<Seeker>().enabled = false;
    }

    public void ShowWin()
    {
        // Only raises the flag; DeathEndBase reads it to open the win window.
        bWin = true;
    }


    private void DestroySelf()
    {
        // Called by StartDeath after 5 seconds: stops sound on this object, removes the puddle,
        // drops the zombie from mList if still there, then destroys the zombie and its health bar.
        AudioManager.Instance.StopMusic(gameObject);
        GameObject.Destroy(m_effect);
        if (mList.Remove(this))
        {
            mPlayWindow.CheckAttackType();
        }
        GameObject.Destroy(this.gameObject);
        GameObject.Destroy(m_healthObj);
    }

    /// <summary>
    /// 眼睛被攻击
    /// </summary>
    public virtual void EyeBeAttack()
    {
    }

    private void CloseAllBox()
    {
        // Disables every capsule, box and sphere collider on the zombie and its children, so a
        // dead or headshot zombie no longer takes hits.
        CapsuleCollider[] _Cap = this.transform.GetComponentsInChildren<CapsuleCollider>();
        foreach (CapsuleCollider _cc in _Cap)
        {
            _cc.enabled = false;
        }
        this.GetComponent<CapsuleCollider>().enabled = false;

        BoxCollider[] _Box = this.transform.GetComponentsInChildren<BoxCollider>();
        foreach (BoxCollider _bc in _Box)
        {
            _bc.enabled = false;
        }

        SphereCollider[] m_Spr = this.transform.GetComponentsInChildren<SphereCollider>();
        foreach (SphereCollider _sc in m_Spr)
        {
            _sc.enabled = false;
        }
    }

    protected void BeBoomFly()
    {
        m_BoomFlyTotalTime = 5;
        // The direction is a random unit vector with y made non-negative, redrawn until it lies
        // within 60 degrees of straight up.
        m_BoomForceDiretion = UnityEngine.Random.onUnitSphere;
        m_BoomForceDiretion.y = m_BoomForceDiretion.y > 0 ? m_BoomForceDiretion.y : -m_BoomForceDiretion.y;
        while (Vector3.Angle(m_BoomForceDiretion, Vector3.up) > 60)
        {
            m_BoomForceDiretion = UnityEngine.Random.onUnitSphere;
            m_BoomForceDiretion.y = m_BoomForceDiretion.y > 0 ? m_BoomForceDiretion.y : -m_BoomForceDiretion.y;
        }
        m_startY = transform.position.y;
        m_BoomForce = 1;
        // BeBoomFlyBehave then runs every 0.02 seconds, and DeathEndBase fires after one second to
        // open the win window if bWin is set.
        InvokeRepeating("BeBoomFlyBehave", 0.02f, 0.02f);
        //播放一个动画
        GameObject m_Boom = AssetManager.Instantiate("Prefab/Effect/CFXM2_meat");
        m_Boom.transform.position = transform.position;
        m_Animator.SetInteger("State", ZombieAnimation.Rotation);
        Destroy(m_Boom, 2f);
        if (UnityEngine.Random.Range(0, 2) > 0)
        {
            bLeftRotaion = true;
        }
        else
        {
            bLeftRotaion = false;
        }
        Invoke("DeathEndBase", 1);
    }

    protected void BeBoomFlyBehave()
    {
        if (m_CenterRotation)
        {
        }
        // Each tick rises along the chosen direction by the current force, not scaled by time,
        // sinks 10 times fixedDeltaTime and decays the force. At 0.02 the force reaches about zero
        // in 50 ticks, and the 5-second budget ends after 250 ticks.
        m_BoomFlyTotalTime -= Time.fixedDeltaTime;
        if (m_BoomFlyTotalTime > 0)
        {
            transform.Translate(m_BoomForceDiretion * m_BoomForce, Space.World);
        }
        transform.Translate(Vector3.down * Time.fixedDeltaTime * 10f, Space.World);

        if (m_BoomForce > 0)
        {

            if (m_BoomForce > 0)
            {
                m_BoomForce -= Time.fixedDeltaTime;
            }
            else if (m_BoomForce < 0)
            {
                m_BoomForce = 0;
            }
        }
        // The decay can carry the force just below zero; after that, once the body drops under y =
        // 0, its renderers are hidden.
        if (m_BoomForce < 0)
        {
            if (transform.position.y < 0)
            {
                CloseAllMesh();
            }
        }

        if (m_BoomFlyTotalTime <= 0)
        {
            CancelInvoke("BeBoomFlyBehave");
        }
    }

    private void CloseAllMesh()
    {
        // Hides every mesh and skinned mesh renderer on the zombie and its children without
        // destroying them.
        MeshRenderer[] m_renders = transform.GetComponentsInChildren<MeshRenderer>();
        foreach (MeshRenderer _r in m_renders)
        {
            _r.enabled = false;
        }
        SkinnedMeshRenderer[] m_renders1 = transform.GetComponentsInChildren<SkinnedMeshRenderer>();
        foreach (SkinnedMeshRenderer _r in m_renders1)
        {
            _r.enabled = false;
        }
        MeshRenderer r = transform.GetComponent<MeshRenderer>();
        if (r != null)
        {
            r.enabled = false;
        }
        SkinnedMeshRenderer r2 = transform.GetComponent<SkinnedMeshRenderer>();
        if (r2 != null)
        {
            r2.enabled = false;
        }
    }

    public void DeathEndBase()
    {
        // Opens the win window only if ShowWin has set bWin.
        if (bWin)
        {
            UIWin.Instance.Show();
        }
    }

    public void ShowText_Crtical()
    {
        // Critical, headshot and killed banners all appear at the health-bar anchor.
        UIMessageBox.Instance.ShowText_Crtical(mBloodTranPos.transform.position);
    }

    public void ShowText_HeadShot()
    {
        UIMessageBox.Instance.ShowText_HeadShot(mBloodTranPos.transform.position);
    }

    public void ShowText_Killed()
    {
        UIMessageBox.Instance.ShowText_Killed(mBloodTranPos.transform.position);
    }
}
