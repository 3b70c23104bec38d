/*
 * A boss zombie that moves through three phases. It uses base-class walking until a "Center"
 * trigger, then roars and steers itself toward PlayerMan through SpecialMove, and once it reaches
 * "BossAttackPoint" it stands and throws axes. Public callbacks such as CrazyEnd, Attack_End,
 * RoarEnd, HaloEnd and DefendEnd set the next animator state, and the lock flags decide which
 * Center and BossAttackPoint triggers still count. Each hit override spawns blood, cuts damage
 * while b_defence is set and passes the result to BeAttack. Halo turns repeated head hits into
 * hurt, defend and run-back animations, and CheckHealth forces run-backs at health thresholds.
 */
using UnityEngine;

public class GiantButcher : ZombieBase
{
    private int m_count = 0;

    /// <summary>
    /// Number of axe throws before Attack_End switches to the roar and resets the count.
    /// </summary>
    int m_AxeAttackCount = 10;
    private Transform Weapon;
    private int m_AxeCurrentAttackCount = 0;
    private bool bAxeAttack = false;
    private float m_beOneAttackAddEnergy = 2f;
    /// <summary>
    /// These energy values only decay in FixedUpdate; RunBack and PlayeRunBackAnimation set
    /// m_currentBeAttackEnergy to zero.
    /// </summary>
    private float m_currentBeAttackEnergy = 0f;
    private float m_currentBeAttackHaloEnergy = 0f;
    private float m_currentDefenceEnergy = 0f;
    private float m_RunBackNeedTotalEnergy = 40;
    private float m_HaloNeedTotalEnergy = 5f;
    private float m_DefenceTotalEnergy = 10;
    private float m_DefenceTotalTime = 5;
    private bool b_RunBack = false;
    private Vector3 m_centerPos;
    /// <summary>
    /// Set on the first Center entry; from then on SpecialMove and b_canMoveNow replace base
    /// movement for the rest of the fight.
    /// </summary>
    private bool b_enter_center = false;
    /// <summary>
    /// Gates SpecialMove on each fixed step, and b_RunBacking chooses backward or forward travel.
    /// </summary>
    private bool b_canMoveNow = false;
    public bool b_RunBacking = false;
    /// <summary>
    /// True while a crazy, roar or tumble animation must not be interrupted by Halo.
    /// </summary>
    private bool b_AnimationLock = false;
    /// <summary>
    /// Set at BossAttackPoint and cleared by a run-back; run-backs and defend counting only happen
    /// while it is true.
    /// </summary>
    private bool b_closePlayer = false;
    /// <summary>
    /// Trigger locks, where true means the matching enter or exit event is ignored; they start
    /// unlocked and the lock-manager methods set them for each phase.
    /// </summary>
    private bool b_TriggetEnterLock = false;
    private bool b_TriggetExitLock = false;
    private bool b_BossAttackPointEnterLock = false;
    private bool b_BossAttackPointExitLock = false;
    /// <summary>
    /// The animator state and movement flag are saved before Hurt or Defend so that HaloEnd and
    /// DefendEnd can restore them.
    /// </summary>
    private int m_oldAnimationState = 0;
    private bool b_LastMoveState = false;
    private bool b_defence = false;
    private bool bFirst = false;
    private bool bSecond = false;
    /// <summary>
    /// Counters for run-backs done, head hits toward a hurt, defends finished near the player, and
    /// hurts finished toward a defend.
    /// </summary>
    private int m_RunBackTime = 0;
    private int m_EyeBeAttackTime = 0;
    private int m_DefenceTime = 0;
    private int m_BeHoleTime = 0;

    public Transform m_bossLostBloodEffectPosition;

    float m_lastHurtSound;
    float m_beHurtSoundIntervel = 5;
    int m_StepTime;

    Color m_initColor = new Color(0.58823529411f, 0.58823529411f, 0.58823529411f, 1);
    Color m_redColor = new Color(215.0f / 255.0f, 125.0f / 255.0f, 125.0f / 255.0f, 1);
    Material m_Material;
    SkinnedMeshRenderer m_Skin;

    void Start()
    {
        // m_Skin must be found before ResetColor, which writes to its material color.
        m_Skin = transform.FindChild("tufu").GetComponent<SkinnedMeshRenderer>();
        ResetColor();
        m_count = 0;
        m_AxeCurrentAttackCount = 0;
        base.Start();
        bAttackStart = false;
        Weapon = transform.FindChild("Weapon");
        Weapon.GetComponent<SkinnedMeshRenderer>().material.color = m_initColor;
        m_Animator.speed = mMoveAnimationSpeed;
        AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/9 GiantButcher/GiantButcher_start");
        // The walk sound starts 0.5 s after the start clip.
        Invoke("RunSound", 0.5f);
    }

    public void ShowTwinkle()
    {
        // Three flashes over half a second: red at 0, 0.2 and 0.4 s and restored at 0.1, 0.3 and
        // 0.5 s. A call during a flash adds more invokes that interleave with the first set.
        SetRed();
        Invoke("ResetColor", 0.1f);
        Invoke("SetRed", 0.2f);
        Invoke("ResetColor", 0.3f);
        Invoke("SetRed", 0.4f);
        Invoke("ResetColor", 0.5f);
    }

    void SetRed()
    {
        m_Skin.material.color = m_redColor;
    }

    void ResetColor()
    {
        m_Skin.material.color = m_initColor;
    }


    void RunSound()
    {
        AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/9 GiantButcher/GiantButcher_walk", true);
    }

    public void PlayRunEeffect()
    {
        AudioManager.Instance.PlayeSoundByPath(mBloodTranPos.gameObject, "Audio/step");
        mPlayWindow.mMiaoZhun.ShakeSlow();
    }

    void FixedUpdate()
    {
        if (m_beDeath)
            return;
        // Energies drain by one per second, while defence energy drains five times as fast, which
        // is 0.1 per step with a 0.02 s step.
        if (m_currentBeAttackHaloEnergy > 0)
        {
            m_currentBeAttackHaloEnergy -= Time.fixedDeltaTime;
        }
        // After Center the boss moves only through SpecialMove, and attack energy drains only from
        // then on.
        if (b_enter_center)
        {
            if (m_currentBeAttackEnergy > 0)
            {
                m_currentBeAttackEnergy -= Time.fixedDeltaTime;
            }
            SpecialMove();
        }
        if (m_currentDefenceEnergy > 0)
        {
            m_currentDefenceEnergy = m_currentDefenceEnergy - Time.fixedDeltaTime * 5;
        }
        // The base per-frame logic runs after the boss-specific updates on each physics step.
        Update();
    }

    void CenterEnter()
    {
        // Guarded so that the center position is captured and the roar starts only once.
        if (b_enter_center == false)
        {
            b_enter_center = true;
            m_centerPos = transform.position;
            NearMove();
            StopMove();
            StartCrazy();
        }
    }

    /// <summary>
    /// After entering Center, further Center enters and exits are ignored and BossAttackPoint entry
    /// becomes possible.
    /// </summary>
    void CenterEnterLockManager()
    {
        b_TriggetEnterLock = true;
        b_TriggetExitLock = true;
        b_BossAttackPointEnterLock = false;
        b_BossAttackPointExitLock = true;
    }

    /// <summary>
    /// After leaving Center, the Center exit is locked again and BossAttackPoint entry is open for
    /// the next approach.
    /// </summary>
    void CenterExitLockManager()
    {
        b_TriggetExitLock = true;
        b_TriggetEnterLock = true;
        b_BossAttackPointEnterLock = false;
        b_BossAttackPointExitLock = true;
    }
    /// <summary>
    /// At BossAttackPoint this re-opens the Center exit, so a run-back that leaves Center starts a
    /// new roar, and it blocks repeated BossAttackPoint entries.
    /// </summary>
    void BossPointEnterLockManager()
    {
        b_TriggetExitLock = false;
        b_TriggetEnterLock = true;
        b_BossAttackPointEnterLock = true;
        b_BossAttackPointExitLock = true;
    }

    void RunBackLock()
    {
        b_TriggetExitLock = false;
        b_TriggetEnterLock = true;
        b_BossAttackPointEnterLock = true;
        b_BossAttackPointExitLock = true;
    }

    void BossPointExitLockManager()
    {
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.name == "SecondRoad")
        {
            // Reaching SecondRoad sets the target to the player.
            target = PlayerMan.transform;
        }

        if (other.transform.name == "Center")
        {
            if (b_TriggetEnterLock == false)
            {
                CenterEnterLockManager();
                CenterEnter();
                // Stops sound on mBloodTranPos, where PlayRunEeffect plays its steps.
                AudioManager.Instance.CloseSound(mBloodTranPos.gameObject);
                target = PlayerMan.transform;
            }
        }
        else if (other.transform.name == "NearLook")
        {
            bNearLook = true;
        }
        else if (other.transform.name == "BossAttackPoint")
        {
            // Only the Center lock managers clear this lock again.
            if (b_BossAttackPointEnterLock)
            {
                return;
            }
            AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/9 GiantButcher/GiantButcher_crazy");
            BossPointEnterLockManager();
            StopSpecialMove();
            PlayAttackAnimation();
            // b_closePlayer enables RunBack and defend counting, and bAttackStart marks the attack
            // phase.
            b_closePlayer = true;
            bAttackStart = true;
        }
        // Independent of the checks above; m_listBoom lets each bomb hit only once.
        if (other.transform.name == "Boom" || other.transform.name == "BlastingBoom")
        {
            if (m_listBoom.Contains(other.gameObject) == false)
            {
                m_listBoom.Add(other.gameObject);
                ThrowBeAttack(other.GetComponent<ThrowBoom>().GetDamage(), transform, AttackType.Throw);
            }
        }
    }

    void CenterExit()
    {
        if (b_enter_center)
        {
            // Reached when a run-back carries the boss out of Center: movement stops and another
            // crazy roar leads back into attacking.
            StopSpecialMove();
            b_RunBacking = false;
            b_AnimationLock = false;
            StartCrazy();
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.transform.name == "Center")
        {
            if (b_TriggetExitLock == false)
            {
                CenterExitLockManager();
                CenterExit();
            }
        }
        else if (other.transform.name == "BossAttackPoint")
        {
            if (b_BossAttackPointExitLock)
            {
                return;
            }
        }
    }

    void StartSpecilaMove()
    {
        // Leaves the attack phase so that SpecialMove can run.
        b_canMoveNow = true;
        bAttackStart = false;
    }

    void StopSpecialMove()
    {
        b_canMoveNow = false;
    }

    void SpecialMove()
    {
        if (!b_canMoveNow)
        {
            return;
        }
        if (b_RunBacking)
        {
            SpecialBackMove();
        }
        else
        {
            SpecialForwardMove();
        }
    }

    void SpecialForwardMove()
    {
        // A zero direction means the boss stands on the player's position, and returning avoids
        // LookRotation with a zero vector.
        m_dir = (PlayerMan.transform.position - transform.position).normalized;
        if (m_dir == Vector3.zero)
        {
            return;
        }
        m_rot = transform.rotation;
        m_toTarget = Quaternion.LookRotation(m_dir);
        // Time.deltaTime equals the fixed step here because this runs from FixedUpdate; for
        // example, a turningSpeed of 5 with a 0.02 s step blends 10% toward the target.
        m_rot = Quaternion.Slerp(m_rot, m_toTarget, turningSpeed * Time.deltaTime);
        m_euler = m_rot.eulerAngles;
        // Only the yaw is kept, so the boss stays upright while it turns.
        m_euler.z = 0;
        m_euler.x = 0;
        m_rot = Quaternion.Euler(m_euler);
        transform.rotation = m_rot;
        // Translate works in local space, so once turned the boss walks toward the player.
        transform.Translate(Vector3.forward * Time.deltaTime * mCurrentSpeed);
    }
    void SpecialBackMove()
    {
        m_dir = (PlayerMan.transform.position - transform.position).normalized;
        if (m_dir == Vector3.zero)
        {
            return;
        }
        m_rot = transform.rotation;
        m_toTarget = Quaternion.LookRotation(m_dir);
        m_rot = Quaternion.Slerp(m_rot, m_toTarget, turningSpeed * Time.deltaTime);
        m_euler = m_rot.eulerAngles;
        m_euler.z = 0;
        m_euler.x = 0;
        m_rot = Quaternion.Euler(m_euler);
        transform.rotation = m_rot;
        // The boss keeps turning to face the player but retreats at four times the current speed.
        transform.Translate(Vector3.back * Time.deltaTime * mCurrentSpeed * 4);
    }

    void PlayAttackAnimation()
    {
        Dong();
        m_Animator.speed = mAttackAnimationSpeed;
        bAttackStart = true;

        // Attack and hurt share m_lastHurtSound, so the attack clip plays at most once every 5 s.
        if (Time.time - m_lastHurtSound > m_beHurtSoundIntervel)
        {
            AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/9 GiantButcher/GiantButcher_attack");
            m_lastHurtSound = Time.time;
        }
        m_Animator.SetInteger("State", ZombieAnimation.Attack_L);
    }

    public void Attack_End()
    {
        if (CheckDeathAnimation())
            return;

        // Shows the weapon again that AxeAttack hid.
        Weapon.gameObject.SetActive(true);

        // After m_AxeAttackCount throws, for example the tenth, the loop breaks into a locked
        // roar, and RoarEnd then resumes forward SpecialMove.
        if (m_AxeCurrentAttackCount >= m_AxeAttackCount)
        {
            b_AnimationLock = true;
            m_AxeCurrentAttackCount = 0;
            AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/9 GiantButcher/GiantButcher_crazy");
            m_Animator.SetInteger("State", ZombieAnimation.Roar);
        }
    }

    public void Attack_End_L()
    {
        if (CheckDeathAnimation())
            return;

        Dong();
        if (Time.time - m_lastHurtSound > m_beHurtSoundIntervel)
        {
            AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/9 GiantButcher/GiantButcher_attack");
            m_lastHurtSound = Time.time;
        }

        // The left and right ends alternate the two attack states.
        m_Animator.SetInteger("State", ZombieAnimation.Attack_R);
    }

    public void Attack_End_R()
    {
        if (CheckDeathAnimation())
            return;

        Dong();
        if (Time.time - m_lastHurtSound > m_beHurtSoundIntervel)
        {
            AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/9 GiantButcher/GiantButcher_attack");
            m_lastHurtSound = Time.time;
        }
        m_Animator.SetInteger("State", ZombieAnimation.Attack_L);
    }

    public void RealAttack()
    {
        if (CheckDeathAnimation())
            return;

        // The boss throws rather than strikes, and the damage travels with the spawned axe.
        AxeAttack(Weapon);
    }


    protected override void PlayDeathAnimation()
    {
        m_Animator.speed = mMoveAnimationSpeed;
        AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/9 GiantButcher/GiantButcher_start");
        m_Animator.SetInteger("State", ZombieAnimation.Death);
        mPlayWindow.mMiaoZhun.ShakeSlow();
    }

    void RunBack()
    {
        // Acts only at BossAttackPoint; elsewhere the health thresholds start no retreat and
        // m_RunBackTime doesn't grow.
        if (b_closePlayer)
        {
            m_RunBackTime++;
            BossPointExitLockManager();
            StartSpecilaMove();
            m_currentBeAttackEnergy = 0;
            b_RunBacking = true;
            AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/9 GiantButcher/GiantButcher_attack");
            // Tumble plays with the animation lock set, which blocks Halo until CenterExit or
            // RoarEnd clears it.
            m_Animator.SetInteger("State", ZombieAnimation.Tumble);
            b_closePlayer = false;
            b_AnimationLock = true;
        }
    }

    bool PlayHurtAnimation()
    {
        // Two counted head hits trigger a hurt, and the count then restarts.
        if (m_EyeBeAttackTime >= 2)
        {
            m_EyeBeAttackTime = 0;

            m_Animator.speed = mMoveAnimationSpeed;
            // Saving is skipped when already in Hurt or Defend, so the restore returns to the
            // state before the first interruption and not to Hurt.
            if (m_Animator.GetInteger("State") != ZombieAnimation.Hurt && m_Animator.GetInteger("State") != ZombieAnimation.Defend)
            {
                m_oldAnimationState = m_Animator.GetInteger("State");
                // Which movement flag is paused depends on whether SpecialMove or base movement is
                // in use.
                if (b_enter_center)
                {
                    b_LastMoveState = b_canMoveNow;
                    b_canMoveNow = false;
                }
                else
                {
                    b_LastMoveState = canMove;
                    canMove = false;
                }
            }
            m_Animator.SetInteger("State", ZombieAnimation.Hurt);
            return true;
        }
        return false;
    }

    bool PlayDefenceAnimation()
    {
        // m_BeHoleTime grows in HaloEnd, so after two finished hurts the next Halo that doesn't
        // qualify for a hurt starts a defend.
        if (m_BeHoleTime >= 2)
        {
            m_BeHoleTime = 0;
            // Defending divides incoming damage and makes Halo return early until an attack or
            // DefendEnd clears it.
            b_defence = true;
            m_Animator.speed = mMoveAnimationSpeed;
            if (m_Animator.GetInteger("State") != ZombieAnimation.Defend && m_Animator.GetInteger("State") != ZombieAnimation.Hurt)
            {
                m_oldAnimationState = m_Animator.GetInteger("State");
                if (b_enter_center)
                {
                    b_LastMoveState = b_canMoveNow;
                    b_canMoveNow = false;
                }
                else
                {
                    b_LastMoveState = canMove;
                    canMove = false;
                }
            }

            m_Animator.SetInteger("State", ZombieAnimation.Defend);

            return true;
        }
        return false;

    }


    bool PlayeRunBackAnimation()
    {
        // Needs three defends finished near the player, and gives the same retreat as RunBack
        // without raising m_RunBackTime.
        if (m_DefenceTime >= 3 && b_closePlayer)
        {
            m_DefenceTime = 0;
            b_AnimationLock = true;
            BossPointExitLockManager();
            StartSpecilaMove();
            m_currentBeAttackEnergy = 0;

            b_RunBacking = true;
            AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/9 GiantButcher/GiantButcher_attack");
            m_Animator.SetInteger("State", ZombieAnimation.Tumble);
            b_closePlayer = false;
            return true;
        }
        return false;
    }


    protected override void Halo()
    {
        // The flash runs on every hit, even when the rest of Halo is skipped.
        ShowTwinkle();

        if (b_AnimationLock || b_defence)
        {
            return;
        }

        // Priority is hurt, then defend, then run-back, and at most one of them starts per hit.
        if (PlayHurtAnimation())
        {
            return;
        }
        if (PlayDefenceAnimation())
        {
            return;
        }
        if (PlayeRunBackAnimation())
        {
            return;
        }
    }

    protected override void CheckHealth(float _rate)
    {
        // For example, a rate of 0.7 with no run-back yet retreats once, and dropping below 0.5
        // allows a second; after that the thresholds do nothing.
        if (_rate < 0.5f)
        {
            if (m_RunBackTime < 2)
            {
                RunBack();
            }
        }
        else if (_rate < 0.8f)
        {
            if (m_RunBackTime == 0)
            {
                RunBack();
            }
        }
        // The health bar is green above 0.8, yellow above 0.4 up to 0.8, and red at 0.4 or below.
        if (mBloodImage.fillAmount > 0.8f)
        {
            mBloodImage.color = Color.green;
        }
        else if (mBloodImage.fillAmount <= 0.8f && mBloodImage.fillAmount > 0.4f)
        {
            mBloodImage.color = Color.yellow;
        }
        else
        {
            mBloodImage.color = Color.red;
        }
    }

    public void HaloEnd()
    {
        if (CheckDeathAnimation())
            return;

        if (b_enter_center)
        {
            b_canMoveNow = b_LastMoveState;
        }
        else
        {
            canMove = b_LastMoveState;
        }
        m_Animator.SetInteger("State", m_oldAnimationState);
        // Each finished hurt counts toward a defend in PlayDefenceAnimation.
        m_BeHoleTime++;
    }


    private void StartCrazy()
    {
        if (CheckDeathAnimation())
            return;

        // The lock keeps Halo from interrupting the roar until CrazyEnd.
        UIMessageBox.Instance.ShowText("Roar !!!", mBloodTranPos.position, true, Color.blue);
        b_AnimationLock = true;
        AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/9 GiantButcher/GiantButcher_crazy2");
        m_Animator.SetInteger("State", ZombieAnimation.Crazy);
    }

    public void CrazyEnd()
    {
        if (CheckDeathAnimation())
            return;

        b_AnimationLock = false;
        bAttackStart = true;

        // Both callers leave b_canMoveNow false, so the boss attacks in place until RoarEnd.
        m_Animator.SetInteger("State", ZombieAnimation.Attack);
    }

    void Dong()
    {
    }


    public void LeftHandAttack()
    {
        if (CheckDeathAnimation())
            return;

        mPlayerScript.BeAttack(mEnemyData.Damage);
        b_defence = false;
    }

    public void RightHandAttack()
    {
        if (CheckDeathAnimation())
            return;

        mPlayerScript.BeAttack(mEnemyData.Damage);
        b_defence = false;
    }

    void AxeAttack(Transform _weapon)
    {
        // Each throw counts toward the roar in Attack_End, and the held weapon stays hidden until
        // Attack_End shows it.
        m_AxeCurrentAttackCount++;
        _weapon.gameObject.SetActive(false);
        GameObject _gouZi = AssetManager.Instantiate("Prefab/PrefabItem/gouzi");
        _gouZi.transform.position = _weapon.position;
        _gouZi.transform.rotation = _weapon.rotation;
        // Scaled to match the held weapon, so a parent x scale of 1.5 gives three times the
        // weapon's local scale.
        _gouZi.transform.localScale = _weapon.localScale * (_weapon.parent.localScale.x * 2);
        // The thrown object carries the damage and is aimed from the boss at the player's current
        // position.
        _gouZi.GetComponent<AxeThrow>().Init(transform.position, PlayerMan.transform.position,mEnemyData.Damage);
        _gouZi.GetComponentInChildren<MeshRenderer>().material.color = m_initColor;
        b_defence = false;

    }

    public void DefendStart()
    {
    }

    public void DefendEnd()
    {
        // Cleared first so that it is reset even when the death check returns early.
        b_defence = false;
        if (CheckDeathAnimation())
            return;

        if (b_enter_center)
        {
            b_canMoveNow = b_LastMoveState;
        }
        else
        {
            canMove = b_LastMoveState;
        }
        m_Animator.SetInteger("State", m_oldAnimationState);
        // Only defends that end near the player count toward the three needed by
        // PlayeRunBackAnimation.
        if (b_closePlayer)
        {
            m_DefenceTime++;
        }
    }

    public void DefendPause()
    {
    }

    void ResetDefend()
    {
        m_Animator.speed = mMoveAnimationSpeed;
    }

    public void TumbleStart()
    {
    }

    public void TumbleEnd()
    {
    }

    public void RoarStart()
    {

    }

    public void RoarEnd()
    {
        // Ends the retreat and the lock, then walks forward toward the player through SpecialMove.
        b_RunBacking = false;
        b_AnimationLock = false;
        StartSpecilaMove();
        m_Animator.SetInteger("State", ZombieAnimation.Run);
    }

    public void DeathEnd()
    {
        Dong();
        if (bWin)
        {
            // The win screen shows 0.5 s after DeathEnd when bWin is set.
            Invoke("ShowWin", 0.5f);
        }
    }

    void ShowWin()
    {
        UIWin.Instance.Show();
    }

    public override void EyeBeAttack()
    {
        // Eye hits don't count toward a hurt while the boss defends.
        if(b_defence)
        {
            return;
        }
        m_EyeBeAttackTime++;
    }

    public override void BoomBeAttack(int attack, Vector3 where, AttackType _attack)
    {
        if (m_beDeath)
            return;

        AssetManager.Instantiate("Prefab/Effect/CFXM2_BloodHeavy", m_bossLostBloodEffectPosition.position);
        if (b_defence)
        {
            // Defending cuts damage to a tenth with a minimum of 1, so an attack of 35 deals 3 and
            // an attack of 15 deals 1.
            BeAttack(attack / 10 > 1 ? attack / 10 : 1, where, _attack);
        }
        else
        {
            BeAttack(attack, where, _attack);
        }
        UIMessageBox.Instance.ShowText_NumWhite(mBloodTranPos.position, attack);
    }

    public override void ThrowBeAttack(int attack, Transform tran, AttackType _attack)
    {
        if (m_beDeath)
            return;

        AssetManager.Instantiate("Prefab/Effect/CFXM2_BloodHeavy", m_bossLostBloodEffectPosition.transform.position);
        if (b_defence)
        {
            BeAttack(attack / 10 > 1 ? attack / 10 : 1, tran.position, _attack);
        }
        else
        {
            BeAttack(attack, tran.position, _attack);
        }
        UIMessageBox.Instance.ShowText_NumWhite(mBloodTranPos.position, attack);
    }

    public override void MeleeBeAttack(int attack, Vector3 where, AttackType _attack, Transform _tran, bool bCRIT)
    {
        if (m_beDeath)
            return;

        AssetManager.Instantiate("Prefab/Effect/CFXM2_BloodHeavy", m_bossLostBloodEffectPosition.transform.position);
        if (where == Vector3.zero)
        {
            where = transform.position;
        }
        int _attackPower = 1;
        if (b_defence)
        {
            _attackPower = attack / 10 > 1 ? attack / 10 : 1;
        }
        else
        {
            _attackPower = attack;
        }
        BeAttack(_attackPower, where, _attack);
        if (bCRIT)
        {
            UIMessageBox.Instance.ShowText_NumRed(mBloodTranPos.position, _attackPower);
            ShowText_Crtical();
        }
        else
        {
            UIMessageBox.Instance.ShowText_NumWhite(mBloodTranPos.position, _attackPower);
        }
    }

    public override void DefenseBeAttack(int attack, RaycastHit hitinfo, AttackType _attack, bool bCRIT)
    {
        if (m_beDeath)
            return;

        AssetManager.Instantiate("Prefab/Effect/CFXM2_BloodHeavy", m_bossLostBloodEffectPosition.position);
        int _attackPower = 1;
        // On shield hits a defending boss takes a twentieth with a minimum of 1; otherwise it
        // takes half by integer division, so an attack of 7 deals 3.
        if (b_defence)
        {
            _attackPower = attack / 20 > 1 ? attack / 20 : 1;
        }
        else
        {
            _attackPower = attack / 2;
        }
        BeAttack(_attackPower, hitinfo.point, _attack);
        if (bCRIT)
        {
            UIMessageBox.Instance.ShowText_NumRed(mBloodTranPos.position, _attackPower);
            ShowText_Crtical();
        }
        else
        {
            UIMessageBox.Instance.ShowText_NumWhite(mBloodTranPos.position, _attackPower);
        }
    }

    public override void BodyBeAttack(int attack, RaycastHit hitinfo, AttackType _attack, bool bCRIT)
    {
        if (m_beDeath)
            return;

        AssetManager.Instantiate("Prefab/Effect/CFXM2_BloodHeavy", m_bossLostBloodEffectPosition.position + new Vector3(0f, 1f, 0f));
        int _attackPower = 1;
        // Body hits deal half, so 7 gives 3, while a defending boss takes a tenth with a minimum
        // of 1.
        if (b_defence)
        {
            _attackPower = attack / 10 > 1 ? attack / 10 : 1;
        }
        else
        {
            _attackPower = attack / 2;
        }
        UIMessageBox.Instance.ShowText_Good(mBloodTranPos.position);
        BeAttack(_attackPower, hitinfo.point, _attack);
        if (bCRIT)
        {
            UIMessageBox.Instance.ShowText_NumRed(mBloodTranPos.position, _attackPower);
            ShowText_Crtical();
        }
        else
        {
            UIMessageBox.Instance.ShowText_NumWhite(mBloodTranPos.position, _attackPower);
        }
    }

    public override void HeadBeAttack(int attack, RaycastHit hitinfo, AttackType _attack, bool bCRIT)
    {
        if (m_beDeath)
            return;
        
        // Head hits count toward a hurt and deal full damage unless the boss defends.
        if (b_defence == false)
        {
            m_EyeBeAttackTime++;
        }
        AssetManager.Instantiate("Prefab/Effect/CFXM2_BloodHeavy", m_bossLostBloodEffectPosition.position);
        int _attackPower = 1;
        if (b_defence)
        {
            _attackPower = attack / 10 > 1 ? attack / 10 : 1;
        }
        else
        {
            _attackPower = attack;
        }
        BeAttack(_attackPower, hitinfo.point, _attack);
        UIMessageBox.Instance.ShowText_Great(mBloodTranPos.position);
        if (bCRIT)
        {
            UIMessageBox.Instance.ShowText_NumRed(mBloodTranPos.position, _attackPower);
            ShowText_Crtical();
        }
        else
        {
            UIMessageBox.Instance.ShowText_NumWhite(mBloodTranPos.position, _attackPower);
        }
    }
}
