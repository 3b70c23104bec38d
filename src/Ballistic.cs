/*
 * Drives one armed zombie type on top of ZombieBase. Trigger contacts with named or tagged
 * colliders move it between walking, attacking and hurt states, and the Animator's integer "State"
 * parameter carries each choice. While it attacks, the attack methods step the state through
 * left-arm, right-arm and both-arm attacks, skipping any arm already lost, and HeatAttack and
 * RealAttack damage the player. LostArm removes an arm, drops a falling physics copy of the hidden
 * arm_dead template in its place and clears the field that later attack and stun choices test.
 * Death picks a plain or headshot animation, and DeathEnd shows the win screen when bWin is set.
 */
using UnityEngine;

public class Ballistic : ZombieBase
{
    private Transform m_LeftArm;
    private Transform m_RightArm;
    /// <summary>
    /// Hidden template arm: LostArm clones it for each dropped arm, and a headshot detaches and
    /// drops this object itself.
    /// </summary>
    private Transform m_DeathArm;
    /// <summary>
    /// Set once the right arm is lost; HaloEnd then resumes with the raw state value 1 instead of
    /// Move.
    /// </summary>
    private bool bClimb;

    /// <summary>
    /// A missing arm_dead child fails at the SetActive call below. A missing arm_l or arm_r stays
    /// null, and the attack methods treat it as an arm already lost.
    /// </summary>
    void Start()
    {
        base.Start();
        m_LeftArm = transform.FindChild("arm_l");
        m_RightArm = transform.FindChild("arm_r");
        m_DeathArm = transform.FindChild("arm_dead");
        m_DeathArm.gameObject.SetActive(false);
        bAttackStart = false;
        bClimb = false;
        // Starts at walking speed. Attacks switch to mAttackAnimationSpeed, and stuns and death
        // switch back to this speed.
        m_Animator.speed = mMoveAnimationSpeed;
    }

    /// <summary>
    /// On a headshot, two effects spawn 0.4 units along the blood effect's local z with zero local
    /// rotation, and the objects in m_NeedHide are hidden. The blood effect is destroyed after 3
    /// seconds. When a head child exists, the arm_dead object itself is dropped from the head.
    /// </summary>
    public override void PlayHeadshotAnimation()
    {
        m_BloodEffect.SetActive(true);
        GameObject tEffect = AssetManager.Instantiate("Prefab/Effect/CFXM2_meat", m_BloodEffect.transform);
        tEffect.transform.localPosition = new Vector3(0f, 0f, 0.4f);
        tEffect.transform.localEulerAngles = Vector3.zero;
        GameObject tEffect2 = AssetManager.Instantiate("Prefab/Effect/CFXM4 Spiky Explosion", m_BloodEffect.transform);
        tEffect2.transform.localPosition = new Vector3(0f, 0f, 0.4f);
        tEffect2.transform.localEulerAngles = Vector3.zero;
        foreach (GameObject tObj in m_NeedHide)
        {
            tObj.SetActive(false);
        }
        Transform tHead = transform.FindChild("head");
        Destroy(m_BloodEffect, 3f);
        if (tHead != null)
        {
            // The arm is unparented first so it falls on its own instead of following the body. An
            // existing Rigidbody is reused; otherwise one is added.
            m_DeathArm.SetParent(null);
            m_DeathArm.position = tHead.position;
            Rigidbody tRigidbody = m_DeathArm.GetComponent<Rigidbody>();
            if (tRigidbody != null)
            {
                tRigidbody.useGravity = true;
            }
            else
            {
                m_DeathArm.gameObject.AddComponent<Rigidbody>().useGravity = true;
            }
            m_DeathArm.gameObject.SetActive(true);
        }
    }
	
	void FixedUpdate () 
    {
        // Runs the Update logic on each physics step, so whatever it does also happens at the
        // fixed rate.
        Update();
	}

    /// <summary>
    /// Dead zombies ignore all contacts. SecondRoad and the Boom names are checked by separate ifs,
    /// so they apply whatever the middle chain matched.
    /// </summary>
    void OnTriggerEnter( Collider other )
    {
        if (m_beDeath)
        {
            return;
        }
        if (other.transform.name == "SecondRoad")
        {
            FindRoad();
        }
        if (other.transform.tag == "Disorder")
        {
            
            // mList holds each attacking zombie once; this check keeps a second Disorder contact
            // from adding it again.
            if (!mList.Contains(this) && !m_beDeath)
            {
                mList.Add(this);
            }
            CancelInvoke("PlayRunSound");
            StopMove();
            // Making the body kinematic stops physics pushes from moving it while it stands and
            // attacks.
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
        if (other.transform.name == "Boom" || other.transform.name == "BlastingBoom" )
        {
            // m_listBoom records each explosion object that has already hit, so a blast that
            // touches the body again deals its damage only once. A Blasting zombie names its
            // explosion BlastingBoom, so that blast lands here too.
            if( !m_listBoom.Contains( other.gameObject ) )
            {
                m_listBoom.Add( other.gameObject );
                // ThrowBeAttack reports through bBoomFly whether this hit throws the body, and
                // BeBoomFly runs only then.
                ThrowBeAttack(other.GetComponent<ThrowBoom>().GetDamage(), mBloodTranPos, out bBoomFly);
                if( bBoomFly )
                {
                    BeBoomFly();
                }
            }
        }
        else if(other.transform.name == "knife" )
        {
        }
    }

    /// <summary>
    /// Starts with the left-arm attack when that arm remains, else the right, else the both-arm
    /// attack. For example, after losing only the left arm the first state is Attack_R.
    /// </summary>
    void PlayAttackAnimation()
    {
        bAttackStart = true;
        m_Animator.speed = mAttackAnimationSpeed;
        if (m_LeftArm != null)
        {
            m_Animator.SetInteger("State", ZombieAnimation.Attack_L);
        }
        else if (m_RightArm != null)
        {
            m_Animator.SetInteger("State", ZombieAnimation.Attack_R);
        }
        else
        {
            m_Animator.SetInteger("State", ZombieAnimation.Attack);
        }
    }

    /// <summary>
    /// Together with Attack_End_L and Attack_End_R this forms a cycle: Attack_L, then Attack_R,
    /// then Attack, then back. With both arms the order is L, R, Attack; with only the right arm it
    /// is R, Attack, R. With no arms left this sets nothing, so Attack keeps playing.
    /// </summary>
    public void Attack_End()
    { 
        if (CheckDeathAnimation())
        {
            return;
        }
        if (m_LeftArm != null)
        {
            m_Animator.SetInteger("State", ZombieAnimation.Attack_L);
        }
        else if (m_RightArm != null)
        {
            m_Animator.SetInteger("State", ZombieAnimation.Attack_R);
        }
    }

    /// <summary>
    /// After the left attack comes the right attack if that arm remains, else the both-arm attack.
    /// </summary>
    public void Attack_End_L()
    { 
        if (CheckDeathAnimation())
        {
            return;
        }
        if (m_RightArm != null)
        {
            m_Animator.SetInteger("State", ZombieAnimation.Attack_R);
        }
        else
        {
            m_Animator.SetInteger("State", ZombieAnimation.Attack);
        }
    }
    
    /// <summary>
    /// After the right attack the both-arm attack always follows.
    /// </summary>
    public void Attack_End_R()
    { 
        if (CheckDeathAnimation())
        {
            return;
        }
        m_Animator.SetInteger("State", ZombieAnimation.Attack);
    }

    /// <summary>
    /// Deals half again the normal damage, so a Damage of 10 gives 15. It calls ToochShow only when
    /// a play window is set, then plays a sound.
    /// </summary>
    public void HeatAttack()
    {
        if (CheckDeathAnimation())
        {
            return;
        }
        mPlayerScript.BeAttack( mEnemyData.Damage + mEnemyData.Damage/2 );
        if( mPlayWindow )
        {
            mPlayWindow.ToochShow();
        }
        AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/3 Ballistic/Ballistic_run");
    }

    public void RealAttack()
    {
        if (CheckDeathAnimation())
        {
            return;
        }
        // A plain hit with the unscaled Damage.
        mPlayerScript.BeAttack( mEnemyData.Damage );
    }

    /// <summary>
    /// The repeating run sound is cancelled first. Speed goes back to move speed because an attack
    /// may have raised it, and bHeadShot picks DeathEx over Death.
    /// </summary>
    protected override void PlayDeathAnimation()
    {
        CancelInvoke("PlayRunSound");
        AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/3 Ballistic/Ballistic_dead");
        m_Animator.speed = mMoveAnimationSpeed;
        if (bHeadShot)
        {
            m_Animator.SetInteger("State", ZombieAnimation.DeathEx);
        }
        else
        {
            m_Animator.SetInteger("State", ZombieAnimation.Death);
        }
    }

    /// <summary>
    /// Random.Range with int bounds returns 0, 1 or 2, so each of the three hurt states can be
    /// chosen. canMove stays false until HaloEnd sets it again.
    /// </summary>
    protected override void Halo()
    {
        if (CheckDeathAnimation())
        {
            return;
        }
        m_Animator.speed = mMoveAnimationSpeed;
        int tRandom = 0;
        tRandom = Random.Range(0, 3);
        if (tRandom == 0)
        {
            m_Animator.SetInteger("State", ZombieAnimation.Hurt);
        }
        else if (tRandom == 1)
        {
            m_Animator.SetInteger("State", ZombieAnimation.Hurt2);
        }
        else if (tRandom == 2)
        {
            m_Animator.SetInteger("State", ZombieAnimation.Hurt3);
        }
        canMove = false;
    }

    /// <summary>
    /// id 1 drops the left arm, 2 the right and 3 both; any other id does nothing, and an arm
    /// already null is skipped. Each drop hides and destroys the arm, clones the arm_dead template
    /// at its position and rotation with gravity and a MeshCollider, and destroys the clone after 8
    /// seconds.
    /// </summary>
    protected override void LostArm(int id, string info)
    {
        if (id == 1)
        {
            if (m_LeftArm)
            {
                UIMessageBox.Instance.ShowText_Excellent(mBloodTranPos.position, info);
                m_LeftArm.gameObject.SetActive(false);

                GameObject tArm = Instantiate(m_DeathArm.gameObject, m_LeftArm.transform.position, m_LeftArm.rotation) as GameObject;
                // The clone is spawned without a parent, so it takes the template's scale times
                // its parent's x scale to match the body. For example, 1 × 1.5 gives 1.5 on each
                // axis.
                tArm.transform.localScale = m_DeathArm.localScale * m_DeathArm.parent.localScale.x;
                tArm.SetActive(true);
                tArm.AddComponent<Rigidbody>().useGravity = true;
                tArm.gameObject.AddComponent<MeshCollider>();
                Destroy(tArm, 8f);
                Destroy(m_LeftArm.gameObject);
                m_LeftArm = null;

                AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/1 Saunterer/Saunterer_hurt");
            }
        }
        else if (id == 2)
        {
            if (m_RightArm)
            {
                UIMessageBox.Instance.ShowText_Excellent(mBloodTranPos.position, info);
                m_RightArm.gameObject.SetActive(false);

                GameObject tArm = Instantiate(m_DeathArm.gameObject, m_RightArm.transform.position, m_RightArm.rotation) as GameObject;
                tArm.transform.localScale = m_DeathArm.localScale * m_DeathArm.parent.localScale.x;
                // Negating x mirrors the clone for the right side.
                tArm.transform.localScale = new Vector3( tArm.transform.localScale.x * -1f, tArm.transform.localScale.y, tArm.transform.localScale.z );
                
                tArm.SetActive(true);
                tArm.AddComponent<Rigidbody>().useGravity = true;
                tArm.gameObject.AddComponent<MeshCollider>();
                Destroy(tArm, 8f);
                Destroy(m_RightArm.gameObject);
                m_RightArm = null;
                bClimb = true;
                AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/1 Saunterer/Saunterer_hurt");
            }
        }
        else if (id == 3)
        {
            if (m_LeftArm)
            {
                // bShowText lets the message show once, even when both arms drop in one call.
                if (!bShowText)
                {
                    UIMessageBox.Instance.ShowText_Excellent(mBloodTranPos.position, info);
                    bShowText = true;
                }
                m_LeftArm.gameObject.SetActive(false);

                GameObject tArm = Instantiate(m_DeathArm.gameObject, m_LeftArm.transform.position, m_LeftArm.rotation) as GameObject;
                tArm.transform.localScale = m_DeathArm.localScale * m_DeathArm.parent.localScale.x;
                tArm.SetActive(true);
                tArm.AddComponent<Rigidbody>().useGravity = true;
                tArm.gameObject.AddComponent<MeshCollider>();
                Destroy(tArm, 8f);
                Destroy(m_LeftArm.gameObject);
                m_LeftArm = null;
            }
            if (m_RightArm)
            {
                if (!bShowText)
                {
                    UIMessageBox.Instance.ShowText_Excellent(mBloodTranPos.position, info);
                    bShowText = true;
                }
                m_RightArm.gameObject.SetActive(false);

                GameObject tArm = Instantiate(m_DeathArm.gameObject, m_RightArm.transform.position, m_RightArm.rotation) as GameObject;
                tArm.transform.localScale = m_DeathArm.localScale * m_DeathArm.parent.localScale.x;
                tArm.transform.localScale = new Vector3(tArm.transform.localScale.x * -1f, tArm.transform.localScale.y, tArm.transform.localScale.z);
                
                tArm.SetActive(true);
                tArm.AddComponent<Rigidbody>().useGravity = true;
                tArm.gameObject.AddComponent<MeshCollider>();
                Destroy(tArm, 8f);
                Destroy(m_RightArm.gameObject);
                m_RightArm = null;
                bClimb = true;
            }
            // In case 3 the sound plays once, even when neither arm was left to drop.
            AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/1 Saunterer/Saunterer_hurt");
        }
    }

    /// <summary>
    /// Empty override: a health rate change triggers nothing for this type.
    /// </summary>
    protected override void CheckHealth(float _rate)
    {
    }

    public void HaloEnd()
    {
        if (CheckDeathAnimation())
        {
            return;
        }
        // A stun during an attack resumes the both-arm Attack state, so the next Attack_End
        // restarts the cycle at the left arm; otherwise walking resumes. ChecContinuekHalo runs in
        // both cases.
        if (bAttackStart)
        {
            m_Animator.speed = mAttackAnimationSpeed;
            m_Animator.SetInteger("State", ZombieAnimation.Attack);
            canMove = false;
        }
        else
        {
            m_Animator.speed = mMoveAnimationSpeed;
            canMove = true;
            if (bClimb)
            {
                m_Animator.SetInteger("State", 1);
            }
            else
            {
                m_Animator.SetInteger("State", ZombieAnimation.Move);
            }
        }
        ChecContinuekHalo();
    }

    public void DeathEnd()
    {
        // The win screen shows only when bWin is set; otherwise nothing happens.
        if(bWin)
            UIWin.Instance.Show();
    }
}
