/*
 * Drives a melee zombie dog on ZombieBase. It runs in, and when it touches a Disorder-tagged
 * trigger it locks in place and starts a looping attack. Animator end callbacks switch the state
 * between Attack and Attack_L. The RealAttack frame event damages the player and plays an attack
 * sound on every third call. Callbacks check CheckDeathAnimation first so that a dying dog keeps
 * its death state.
 */
using UnityEngine;

public class ZombieDog : ZombieBase
{

    /// <summary>
    /// Counts attack-sound requests, starting from 0.
    /// </summary>
    protected int m_attack_time;

    void Start()
    {
        base.Start();
        bAttackStart = false;
        m_Animator.speed = mMoveAnimationSpeed;
        AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/7 ZombieDog/ZombieDog_run");
    }

    void FixedUpdate()
    {
        Update();
    }

    void PlayAttackSound()
    {
        // The sound plays on counts 0, 3, 6 and so on, so the first hit is heard and the next two
        // are silent.
        if (m_attack_time % 3 == 0)
        {
            AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/6 ThrowingZombie/ThrowingZombie_attack");
        }
        m_attack_time++;
    }
    void OnTriggerEnter(Collider other)
    {
        if(m_beDeath)
        {
            return;
        }

        if(other.transform.name=="SecondRoad")
        {
            FindRoad();
        }

        if (other.transform.tag == "Disorder")
        {
            // Registers this dog in mList at most once, and only while it is alive.
            if (!mList.Contains(this) && !m_beDeath)
            {
                mList.Add(this);
            }
            // Stops pending PlayRunSound invokes on this component, because the dog no longer runs
            // once it reaches the barrier.
            CancelInvoke("PlayRunSound");
            StopMove();
            // A kinematic rigidbody is not moved by physics forces, so the dog stays in place
            // while it attacks.
            transform.rigidbody.isKinematic = true;
            mPlayWindow.CheckAttackType();
            PlayAttackAnimation();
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
        // Each blast object is recorded so that it damages the dog only once.
        if (other.transform.name == "Boom" || other.transform.name == "BlastingBoom")
        {
            if (!m_listBoom.Contains(other.gameObject))
            {
                m_listBoom.Add(other.gameObject);
                ThrowBeAttack(other.GetComponent<ThrowBoom>().GetDamage(), transform,out bBoomFly);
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
        m_Animator.SetInteger("State", ZombieAnimation.Attack);//普通攻击
    }
    /// <summary>
    /// 右手动作完毕回调
    /// </summary>
    public void Attack_End()
    {
        if(CheckDeathAnimation())
        {
            return;
        }

        // Attack_End and Attack_End_L send the animator to each other's state, which keeps the
        // attack looping until death or a hurt interrupts it.
        m_Animator.SetInteger("State", ZombieAnimation.Attack_L);
    }

    public void Attack_End_L()
    {
        if (CheckDeathAnimation())
        {
            return;
        }
        m_Animator.SetInteger("State", ZombieAnimation.Attack);
    }
    /// <summary>
    /// 攻击时帧事件
    /// </summary>
    public void RealAttack()
    {
        if (CheckDeathAnimation())
        {
            return;
        }
        PlayAttackSound();
        mPlayerScript.BeAttack(mEnemyData.Damage);
    }
    /// <summary>
    /// 播放死亡动画
    /// </summary>
    protected override void PlayDeathAnimation()
    {
        // Stops the run sound before the death sound plays.
        CancelInvoke("PlayRunSound");
        m_Animator.speed = mMoveAnimationSpeed;
        AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/7 ZombieDog/ZombieDog_dead");
        m_Animator.SetInteger("State", ZombieAnimation.Death);
    }

    protected override void Halo()
    {
        if (CheckDeathAnimation())
        {
            return;
        }
        m_Animator.speed = mMoveAnimationSpeed;
        m_Animator.SetInteger("State", ZombieAnimation.Hurt);//向左闪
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
        {
            return;
        }

        if (bAttackStart)
        {
            m_Animator.speed = mAttackAnimationSpeed;
            // Going back into an attack after being hurt also advances the attack-sound cycle.
            PlayAttackSound();
            m_Animator.SetInteger("State", ZombieAnimation.Attack);
            canMove = false;
        }
        else
        {
            m_Animator.speed = mMoveAnimationSpeed;
            canMove = true;
            m_Animator.SetInteger("State", ZombieAnimation.Move);
        }
        ChecContinuekHalo();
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
