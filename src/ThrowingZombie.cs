/*
 * Drives a zombie that throws weapons from both hands, built on ZombieBase: it walks in, roars on
 * reaching the center, and then loops hand attacks. Animator events call the public methods. The
 * attack-end callbacks switch hands and count attacks, and after a randomly chosen count they call
 * StartCrazy, whose end callback CrazyEnd restarts the attack loop. LeftHandAttack and
 * RightHandAttack hide the held weapon and spawn a thrown copy aimed at the player, and the
 * matching attack-end callback shows the weapon again. Most callbacks return early through
 * CheckDeathAnimation so that a dying zombie does not change state. A headshot hides the head and
 * drops a spare arm as a physics object.
 */
using UnityEngine;

public class ThrowingZombie : ZombieBase
{
    /// <summary>
    /// Minimum gap in seconds between hurt sounds, compared with m_lastHurtSound in Halo.
    /// </summary>
    private float m_beHurtSoundIntervel = 5f;
    private Transform m_LeftArm;
    private Transform m_RightArm;
    /// <summary>
    /// Spare arm that stays hidden until a headshot releases it as a falling rigidbody.
    /// </summary>
    private Transform m_DeathArm;

    /// <summary>
    /// Held weapon meshes. They are hidden when a throw spawns a projectile copy at their pose and
    /// shown again by the next attack-end callback.
    /// </summary>
    private Transform Weapon_L;
    private Transform Weapon_R;

    protected int m_attack_time;
    protected float m_lastHurtSound;

    /// <summary>
    /// Counts finished attack animations from both hands together, and is reset to 0 whenever the
    /// count reaches m_attack_needTotal.
    /// </summary>
    protected int m_current_attack;
    protected int m_attack_needTotal=3;//判断攻击几次后发狂

    void Start()
    {
        base.Start();
        m_LeftArm = this.transform.FindChild("arm_l");
        m_RightArm = this.transform.FindChild("arm_r");

        m_DeathArm = this.transform.FindChild("arm_dead");
        // The prefab needs an arm_dead child, because FindChild returns null otherwise and this
        // line would throw.
        m_DeathArm.gameObject.SetActive(false);

        bAttackStart = false;

        Weapon_L = this.transform.FindChild("Weapon_L");
        Weapon_R = this.transform.FindChild("Weapon_R");

        m_Animator.speed = mMoveAnimationSpeed;

    }

    void FixedUpdate()
    {
        // Runs Update on every physics step as well.
        Update();
    }

    public override void PlayHeadshotAnimation()
    {
        m_BloodEffect.SetActive(true);
        // Both headshot effects are parented to the blood effect and placed 0.4 units forward
        // along its local z axis.
        GameObject prefab_Muscle = AssetManager.Instantiate("Prefab/Effect/CFXM2_meat", m_BloodEffect.transform);
        prefab_Muscle.transform.localPosition = new Vector3(0f, 0f, 0.4f);
        prefab_Muscle.transform.localEulerAngles = Vector3.zero;

        GameObject prefab_Blood = AssetManager.Instantiate("Prefab/Effect/CFXM4 Spiky Explosion", m_BloodEffect.transform);
        prefab_Blood.transform.localPosition = new Vector3(0f, 0f, 0.4f);
        prefab_Blood.transform.localEulerAngles = Vector3.zero;



        foreach (var nodeGO in m_NeedHide)
        {
            nodeGO.SetActive(false);
        }

        // The arm is unparented so it stops following the body, then moved to where the head was,
        // and it gets a gravity-driven rigidbody whether or not it already had one.
        Transform head = this.transform.FindChild("head");
        if (head != null)
        {
            head.gameObject.SetActive(false);
            m_DeathArm.SetParent(null);
            m_DeathArm.position = head.position;
            Rigidbody rig_arm = m_DeathArm.GetComponent<Rigidbody>();
            if (rig_arm != null)
            {
                rig_arm.useGravity = true;
            }
            else
            {
                m_DeathArm.gameObject.AddComponent<Rigidbody>().useGravity = true;
            }

            m_DeathArm.gameObject.SetActive(true);
        }

    }

    void OnTriggerEnter(Collider other)
    {
        if (m_beDeath)
        {
            return;
        }

        // Triggers are matched by object name, and the SecondRoad, Center/NearLook and blast
        // checks run independently of one another.
        if (other.transform.name == "SecondRoad")
        {
            FindRoad();
        }

        // Reaching the center stops the zombie and starts the roar, and CrazyEnd then begins
        // attacking.
        if (other.transform.name == "Center")
        {
            StopMove();
            StartCrazy();
        }
        else if (other.transform.name == "NearLook")
        {
            bNearLook = true;
        }
        if (other.transform.name == "Boom" || other.transform.name == "BlastingBoom")
        {
            // m_listBoom remembers each blast object, so one blast damages this zombie only once
            // even if its trigger is entered again.
            if (!m_listBoom.Contains(other.gameObject))
            {
                m_listBoom.Add(other.gameObject);
                ThrowBeAttack(other.GetComponent<ThrowBoom>().GetDamage(), transform, out bBoomFly);
                if (bBoomFly)
                {
                    BeBoomFly();
                }
            }
        }
    }

    void PlayAttackAnimation()
    {
        m_Animator.speed = mAttackAnimationSpeed;
        bAttackStart = true;
        m_Animator.SetInteger("State", ZombieAnimation.Attack_L);//普通攻击
    }
    /// <summary>
    /// 左手动作完毕回调
    /// </summary>
    public void Attack_End_L()
    {
        if(CheckDeathAnimation())
        {
            return;
        }

        // Example with a threshold of 3: left end gives 1 and the right attack plays, right end
        // gives 2 and the left plays, left end gives 3 and the zombie goes crazy.
        m_current_attack++;

        if (m_current_attack >= m_attack_needTotal)
        {
            // The integer Random.Range excludes its upper bound, so each later threshold is 3 or
            // 4.
            m_attack_needTotal = Random.Range(3, 5);

            m_current_attack = 0;

            StartCrazy();
            Weapon_L.gameObject.SetActive(true);
            return;//发狂动作比较大  直接return  不要额外切换其他动作
        }


        // Switches to the right hand while arm_r exists, otherwise the left attack repeats.
        if (m_RightArm != null)//如果还有右手 就按着右手 施放一次
        {
            m_Animator.SetInteger("State", ZombieAnimation.Attack_R);
        }
        else//只有左手  依然施放
        {
            m_Animator.SetInteger("State", ZombieAnimation.Attack_L);
        }
        // Shows the left weapon again, which LeftHandAttack hid at release.
        Weapon_L.gameObject.SetActive(true);
    }
    /// <summary>
    /// 右手动作完毕回调
    /// </summary>
    public void Attack_End_R()
    {
        if (CheckDeathAnimation())
        {
            return;
        }

        m_current_attack++;


        if (m_current_attack >= m_attack_needTotal)
        {
            m_attack_needTotal = Random.Range(3, 5);

            m_current_attack = 0;

            StartCrazy();
            Weapon_R.gameObject.SetActive(true);
            return;
        }

        if (m_LeftArm != null)//如果还有左手 就按着左手 施放一次
        {
            m_Animator.SetInteger("State", ZombieAnimation.Attack_L);
        }
        else//只有右手  依然施放
        {
            m_Animator.SetInteger("State", ZombieAnimation.Attack_R);
        }
        Weapon_R.gameObject.SetActive(true);

    }
    /// <summary>
    /// 攻击时帧事件
    /// </summary>
    public void RealAttack()
    {
        if(CheckDeathAnimation())
        {
            return;
        }

        // This frame event deals direct damage to the player, separate from the damage passed to
        // any thrown weapon.
        mPlayerScript.BeAttack(mEnemyData.Damage);
    }

    public void LeftHandAttack()
    {
        Weapon_L.gameObject.SetActive(false);
        AxeAttack(Weapon_L);
    }
    public void RightHandAttack()
    {
        Weapon_R.gameObject.SetActive(false);
        AxeAttack(Weapon_R);
    }

    void AxeAttack(Transform _weapon)
    {
        var prefab_Axe = AssetManager.Instantiate("Prefab/PrefabItem/cook_chopper");
        prefab_Axe.transform.position = _weapon.position;
        prefab_Axe.transform.rotation = _weapon.rotation;
        // The projectile's scale is the weapon's local scale multiplied by its parent's x scale,
        // so a local scale of 1 under a parent scaled 0.5 gives 0.5. The weapon must have a
        // parent.
        prefab_Axe.transform.localScale = _weapon.localScale*_weapon.parent.localScale.x;
        // The thrown weapon gets this zombie's position, the player's position and the enemy
        // damage.
        prefab_Axe.GetComponent<AxeThrow>().Init(transform.position, PlayerMan.transform.position,mEnemyData.Damage);
    }
    /// <summary>
    /// 播放死亡动画
    /// </summary>
    protected override void PlayDeathAnimation()
    {
        m_Animator.speed = mMoveAnimationSpeed;
        // A headshot uses the DeathEx state and plays no death sound here.
        if (bHeadShot)
        {
            m_Animator.SetInteger("State", ZombieAnimation.DeathEx);
        }
        else
        {
            AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/3 Ballistic/Ballistic_dead");
            m_Animator.SetInteger("State", ZombieAnimation.Death);//后面倒
        }
    }

    protected override void Halo()
    {
        if (CheckDeathAnimation())
        {
            return;
        }
        m_Animator.speed = mMoveAnimationSpeed;
        int _rand = 0;
        // The values 0, 1 and 2 each pick one of the three hurt states.
        _rand = Random.Range(0, 3);

        if (_rand == 0)
        {
            m_Animator.SetInteger("State", ZombieAnimation.Hurt);//向左闪
        }
        else if (_rand == 1)
        {
            m_Animator.SetInteger("State", ZombieAnimation.Hurt2);
        }
        else if (_rand == 2)
        {
            m_Animator.SetInteger("State", ZombieAnimation.Hurt3);
        }
        // Movement stays off until HaloEnd decides between attacking and moving.
        canMove = false;

        // Example: with the last sound at 10 s, a hit at 13 s is silent, and a hit at 16 s plays
        // the sound and resets the time.
        if (Time.time - m_lastHurtSound > m_beHurtSoundIntervel)
        {
            m_lastHurtSound = Time.time;
            AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/1 Saunterer/Saunterer_hurt");
        }
    }

    protected override void CheckHealth(float _rate)
    {
        if (_rate < 0.8f)
        {
        }
        else if (_rate < 0.5f)
        {
        }
    }

    public void HaloEnd()
    {
        if (CheckDeathAnimation())
        {
            return;
        }

        // bAttackStart stays true once an attack or the roar has begun, so a hurt zombie goes back
        // to a left-hand attack rather than walking.
        if (bAttackStart)
        {
            m_Animator.speed = mAttackAnimationSpeed;
            m_Animator.SetInteger("State", ZombieAnimation.Attack_L);
            canMove = false;
        }
        else
        {
            m_Animator.speed = mMoveAnimationSpeed;
            canMove = true;
            m_Animator.SetInteger("State", ZombieAnimation.Move);
        }
    }

    void StartCrazy()
    {
        if (CheckDeathAnimation())
        {
            return;
        }
        bAttackStart = true;
        // Shows "Roar" in blue at the health-bar anchor.
        UIMessageBox.Instance.ShowText("Roar", mBloodTranPos.position, true,Color.blue);
        m_Animator.speed = mAttackAnimationSpeed;
        AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/6 ThrowingZombie/ThrowingZombie_crazy");
        m_Animator.SetInteger("State", ZombieAnimation.Crazy);//发狂
    }

    public void CrazyEnd()
    {
        if (CheckDeathAnimation())
        {
            return;
        }

        PlayAttackAnimation();
    }

    public void DeathEnd()
    {
        // The win screen appears only if bWin is set when the death animation ends.
        if(bWin)
        {
            UIWin.Instance.Show();
        }
    }
}
