/*
 * Drives an armed zombie that breaks into a run. Reaching the Center collider restarts movement
 * with the Run state and a crazy sound, and bRun keeps that state for later stun recoveries. At a
 * Disorder collider it joins mList, stops and attacks, stepping the Animator's State through
 * left-arm, right-arm and both-arm attacks and skipping lost arms; HeatAttack and RealAttack
 * damage the player. LostArm drops a falling physics copy of the hidden arm_dead template for each
 * lost arm, and death picks the headshot or normal animation before DeathEnd may show the win
 * screen.
 */
using UnityEngine;

public class CrazyMob : ZombieBase
{
    private Transform m_LeftArm;
    private Transform m_RightArm;
    /// <summary>
    /// Hidden template for dropped arms; on a headshot this object itself is detached and dropped
    /// from the head.
    /// </summary>
    private Transform m_DeathArm;
    /// <summary>
    /// Set when Center is reached; HaloEnd then returns to Run instead of Move.
    /// </summary>
    private bool bRun;

    /// <summary>
    /// Fails at the SetActive call if no arm_dead child exists. A missing arm_l or arm_r stays null
    /// and counts as lost.
    /// </summary>
    void Start()
    {
        base.Start();
        m_LeftArm = transform.FindChild("arm_l");
        m_RightArm = transform.FindChild("arm_r");
        m_DeathArm = transform.FindChild("arm_dead");
        m_DeathArm.gameObject.SetActive(false);
        bAttackStart = false;
        bRun = false;
        m_Animator.speed = mMoveAnimationSpeed;
    }

    void FixedUpdate()
    {
        // Repeats the Update logic on each physics step.
        Update();
    }

    /// <summary>
    /// Spawns two effects 0.4 units along the blood effect's local z and hides m_NeedHide. When a
    /// head child exists, it drops the arm_dead object from the head under gravity.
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
        if (tHead != null)
        {
            // The arm is detached first so it falls on its own instead of following the body. An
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

    /// <summary>
    /// Dead zombies ignore all contacts. SecondRoad and the Boom names are checked by separate ifs,
    /// so they apply whatever else matched.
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
            
            // Keeps this zombie in mList only once, however many Disorder contacts occur.
            if (!mList.Contains(this) && !m_beDeath)
            {
                mList.Add(this);
            }
            CancelInvoke("PlayRunSound");
            bAttackStart = true;
            StopMove();
            // Making the body kinematic keeps physics from pushing it while it attacks.
            transform.rigidbody.isKinematic = true;
            mPlayWindow.CheckAttackType();
            PlayAttackAnimation();
        }
        else if (other.transform.name == "Center")
        {
            NearMove();
            StartMove();
            // bRun lets HaloEnd return to Run after a stun.
            bRun = true;
            AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/4 CrazyMob/CrazyMob_crazy");
            m_Animator.SetInteger("State", ZombieAnimation.Run);
        }
        else if (other.transform.name == "NearLook")
        {
            bNearLook = true;
        }
        if (other.transform.name == "Boom" || other.transform.name == "BlastingBoom")
        {
            // m_listBoom lets each explosion object, including a Blasting zombie's BlastingBoom,
            // damage this body only once. BeBoomFly runs only when ThrowBeAttack sets bBoomFly.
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

    /// <summary>
    /// The first attack uses the left arm if present, else the right, else both. For example, with
    /// only the right arm left the state is Attack_R.
    /// </summary>
    void PlayAttackAnimation()
    {
        m_Animator.speed = mAttackAnimationSpeed;
        bAttackStart = true;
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
    /// Calls ToochShow when a play window is set, then deals Damage plus half, so 10 gives 15.
    /// </summary>
    public void HeatAttack()
    {
        if (CheckDeathAnimation())
        {
            return;
        }
        if( mPlayWindow )
        {
            mPlayWindow.ToochShow();
        }
        mPlayerScript.BeAttack( mEnemyData.Damage + mEnemyData.Damage/2 );
        AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/4 CrazyMob/CrazyMob_attack");
    }

    /// <summary>
    /// With Attack_End_L and Attack_End_R this cycles Attack_L, Attack_R, Attack and back, skipping
    /// lost arms. With only the left arm the order is L, Attack, L. When no arms remain it sets
    /// nothing, and Attack keeps playing.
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
    /// Goes to the right attack if that arm remains, else to the both-arm attack.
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
    /// Speed returns to move speed after any attack. A headshot plays DeathEx without the death
    /// sound; any other death plays the sound and then Death.
    /// </summary>
    protected override void PlayDeathAnimation()
    {
        m_Animator.speed = mMoveAnimationSpeed;
        if (bHeadShot)
        {
            m_Animator.SetInteger("State", ZombieAnimation.DeathEx);
        }
        else
        {
             AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/4 CrazyMob/CrazyMob_dead");
             m_Animator.SetInteger("State", ZombieAnimation.Death);
        }
    }
    
    /// <summary>
    /// Random.Range(0, 3) gives 0, 1 or 2, one value per hurt state. Movement stays off until
    /// HaloEnd.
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
    /// id 1 drops the left arm, 2 the right and 3 both; other ids do nothing. Null arms are
    /// skipped, so each arm drops only once. Every drop hides and destroys the arm, clones arm_dead
    /// at its pose with gravity and a MeshCollider, and destroys the clone after 8 seconds.
    /// </summary>
    protected override void LostArm(int id, string info)
    {
        if (id == 1)
        {
            if (m_LeftArm)
            {
                UIMessageBox.Instance.ShowText_Excellent(mBloodTranPos.position,info);
                m_LeftArm.gameObject.SetActive(false);

                GameObject tArm = Instantiate(m_DeathArm.gameObject, m_LeftArm.transform.position, m_LeftArm.rotation) as GameObject;
                // The clone has no parent, so it takes the template's scale times its parent's x
                // scale to keep the body's size. For example, 1 × 0.8 gives 0.8.
                tArm.transform.localScale = m_DeathArm.localScale * m_DeathArm.parent.localScale.x;
                tArm.SetActive(true);
                tArm.AddComponent<Rigidbody>().useGravity = true;
                tArm.gameObject.AddComponent<MeshCollider>();
                Destroy(tArm, 8f);
                Destroy(m_LeftArm.gameObject);
                m_LeftArm = null;

                AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/4 CrazyMob/CrazyMob_dead");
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
                
                AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/4 CrazyMob/CrazyMob_dead");
            }
        }
        else if (id == 3)
        {
            if (m_LeftArm)
            {
                // bShowText shows the message only once, even when both arms go in one call.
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
            }
            // In case 3 the sound plays once, even when no arm remained.
            AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/4 CrazyMob/CrazyMob_dead");
        }
    }

    /// <summary>
    /// Empty override: a health rate change does nothing here.
    /// </summary>
    protected override void CheckHealth(float _rate)
    {
    }

    /// <summary>
    /// An attack goes back to its attack speed; a walk or run keeps the stun's move speed.
    /// </summary>
    public void HaloEnd()
    {
        if (CheckDeathAnimation())
        {
            return;
        }
        // A stun during an attack resumes the both-arm Attack state; otherwise movement resumes
        // with Run or Move, chosen by bRun. ChecContinuekHalo runs either way.
        if (bAttackStart)
        {
            m_Animator.speed = mAttackAnimationSpeed;
            m_Animator.SetInteger("State", ZombieAnimation.Attack);
            canMove = false;
        }
        else
        {
            canMove = true;
            if (bRun)
            {
                m_Animator.SetInteger("State", ZombieAnimation.Run);
            }
            else
            {
                m_Animator.SetInteger("State", ZombieAnimation.Move);
            }
        }
        ChecContinuekHalo();
    }

    public void CrazyEnd()
    { 
        if (CheckDeathAnimation())
        {
            return;
        }
    }

    public void DeathEnd()
    {
        // The win screen shows only when bWin is set.
        if (bWin)
            UIWin.Instance.Show();
    }
}
