/*
 * A zombie that walks toward the player and, once it touches a "Disorder" trigger, stands still
 * and loops arm attacks through the animator. Attack_End_L and Attack_End_R choose the next swing,
 * RealAttack applies damage, and HaloEnd leaves the hurt state for either attacking or walking,
 * depending on bAttackStart. Bomb triggers pass damage to the base class through ThrowBeAttack.
 * Death only plays an animation and a sound, and DeathEnd shows the win screen when bWin is set.
 */
using UnityEngine;

public class ExplosionProof : ZombieBase
{
    /// <summary>
    /// Start looks up the arm children by name, and a missing child leaves the field null, so the
    /// attack loop repeats the other side.
    /// </summary>
    Transform m_LeftArm;
    Transform m_RightArm;
    Transform m_DeathArm;
    TestChanDong m_chanDong;
    float m_lastHurtSound;
    int m_StepTime;
    /// <summary>
    /// Minimum number of seconds between hurt sounds in Halo.
    /// </summary>
    float m_beHurtSoundIntervel = 5;


    public ExplosionProof()
    {
    }

    void Start()
    {
        base.Start();
        m_LeftArm = transform.FindChild("arm_l");
        m_RightArm = transform.FindChild("arm_r");
        m_DeathArm = transform.FindChild("arm_dead");
        m_DeathArm.gameObject.SetActive(false);
        bAttackStart = false;
        m_Animator.speed = mMoveAnimationSpeed;
    }

    void FixedUpdate()
    {
        // Drives Update from the physics step.
        Update();
    }

    int m_attack_time;
    void PlayAttackSound()
    {
        // Alternates clips by call count, so calls 0, 1 and 2 play attack, run and attack.
        if (m_attack_time % 2 == 0)
            AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/5 ExplosionProof/ExplosionProof_attack");
        else
            AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/5 ExplosionProof/ExplosionProof_run");
        m_attack_time++;
    }

    public override void PlayHeadshotAnimation()
    {
    }

    void OnTriggerEnter(Collider other)
    {
        // A dead zombie ignores every trigger, including bombs.
        if (m_beDeath)
            return;

        if (other.transform.name == "SecondRoad")
        {
            FindRoad();
        }

        if (other.transform.tag == "Disorder")
        {
            // mList is shared by all zombies, and the Contains check keeps one entry per zombie
            // even if Disorder is touched again.
            if (ZombieBase.mList.Contains(this) == false)
            {
                if (m_beDeath == false)
                {
                    ZombieBase.mList.Add(this);
                }
            }

            CancelInvoke("PlayRunSound");
            StopMove();
            // Kinematic keeps physics from pushing the zombie while it stands and attacks.
            transform.rigidbody.isKinematic = true;
            mPlayWindow.CheckAttackType();
            PlayAttackAnimation();
            AudioManager.Instance.CloseSound(transform.FindChild("head").gameObject);
        }
        else if (other.transform.name == "Center")
        {
            NearMove();
            StartMove();
        }
        else if (other.transform.name == "NearLook")
        {
            bNearLook = true;
        }

        // Checked separately from the chain above; m_listBoom lets each bomb object damage this
        // zombie only once.
        if (other.transform.name == "Boom" || other.transform.name == "BlastingBoom")
        {
            if (m_listBoom.Contains(other.gameObject) == false)
            {
                m_listBoom.Add(other.gameObject);
                ThrowBeAttack(other.GetComponent<ThrowBoom>().GetDamage(), transform, AttackType.Throw);
            }
        }

    }

    void PlayAttackAnimation()
    {
        m_Animator.speed = mAttackAnimationSpeed;
        bAttackStart = true;
        PlayAttackSound();
        m_Animator.SetInteger("State", ZombieAnimation.Attack_L);
    }

    public void PlayRunEeffect()
    {
        AudioManager.Instance.PlayeSoundByPath(mBloodTranPos.gameObject, "Audio/step");
        mPlayWindow.mMiaoZhun.ShakeVerySlow();
    }


    public void Attack_End_L()
    {
        if (CheckDeathAnimation())
            return;

        // With the right arm present the swing alternates to Attack_R; without it the left attack
        // repeats.
        if (m_RightArm != null)
        {
            PlayAttackSound();
            m_Animator.SetInteger("State", ZombieAnimation.Attack_R);
        }
        else
        {
            PlayAttackSound();
            m_Animator.SetInteger("State", ZombieAnimation.Attack_L);
        }
    }

    public void Attack_End_R()
    {
        if (CheckDeathAnimation())
            return;

        // Mirror of Attack_End_L: Attack_R repeats when the left arm is missing.
        if (m_LeftArm != null)
        {
            PlayAttackSound();
            m_Animator.SetInteger("State", ZombieAnimation.Attack_L);
        }
        else
        {
            PlayAttackSound();
            m_Animator.SetInteger("State", ZombieAnimation.Attack_R);
        }
    }

    public void RealAttack()
    {
        if (CheckDeathAnimation())
            return;

        mPlayerScript.BeAttack(mEnemyData.Damage);
    }


    protected override void PlayDeathAnimation()
    {
        // Cancels any pending PlayRunSound invoke so it can't play after death.
        CancelInvoke("PlayRunSound");
        m_Animator.speed = mMoveAnimationSpeed;
        AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/5 ExplosionProof/ExplosionProof_dead");
        m_Animator.SetInteger("State", ZombieAnimation.Death);
    }

    protected override void Halo()
    {
        if (CheckDeathAnimation())
            return;

        m_Animator.speed = mMoveAnimationSpeed;
        int _random = 0;
        _random = Random.Range(0, 3);
        m_Animator.SetInteger("State", ZombieAnimation.Hurt);
        // With the 5 s interval, hits at 6 s and 8 s play one sound between them, and the next
        // sound needs a hit after 11 s.
        if (Time.time - m_lastHurtSound > m_beHurtSoundIntervel)
        {
            m_lastHurtSound = Time.time;
            AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/1 Saunterer/Saunterer_hurt");
        }
        // Movement stays off until HaloEnd decides whether walking resumes.
        canMove = false;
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
            return;

        // bAttackStart is set once the Disorder trigger was reached, so a hit there returns to the
        // attack loop instead of walking.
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
            AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/step", true);
            m_Animator.SetInteger("State", ZombieAnimation.Move);
        }

        ChecContinuekHalo();
    }

    public void MoveStart()
    {

    }

    public void DeathEnd()
    {
        // The win screen appears only when bWin is set.
        if (bWin)
        {
            UIWin.Instance.Show();
        }
    }

}
