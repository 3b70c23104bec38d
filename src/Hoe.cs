/*
 * Drives one Hoe enemy. It reacts to trigger zones on its path, stops at a Disorder barrier to
 * attack the player, and plays stun, dismemberment, headshot and death visuals. Attack clips chain
 * through the Animator's State integer: PlayAttackAnimation picks the first clip, and the
 * Attack_End methods pick the next one based on which arm children still exist. LostArm nulls
 * m_LeftArm or m_RightArm once an arm is cut off, which changes every later attack choice. HaloEnd
 * ends a stun by returning to attacking or walking, depending on bAttackStart.
 */
using UnityEngine;

public class Hoe : ZombieBase {
    /// <summary>
    /// A null left or right arm means the child was never found or has been cut off. arm_dead is a
    /// hidden template that is cloned for severed limbs.
    /// </summary>
    private Transform m_LeftArm;
    private Transform m_RightArm;
    private Transform m_DeathArm;
    // Use this for initialization
    void Start() {
        // The base setup runs before any inherited field is used. The lookups below need an
        // arm_dead child, or the SetActive call throws; arm_l and arm_r may be absent.
        base.Start();

        
        m_LeftArm = transform.FindChild("arm_l");
        m_RightArm = transform.FindChild("arm_r");
        m_DeathArm = transform.FindChild("arm_dead");
        m_DeathArm.gameObject.SetActive(false);
        // Cleared so that HaloEnd resumes walking, not attacking, until a barrier is reached.
        bAttackStart = false;

        transform.FindChild("Weapon").gameObject.SetActive(false);

        // Starts at walking speed; the attack, stun and death methods switch between
        // mMoveAnimationSpeed and mAttackAnimationSpeed.
        m_Animator.speed = mMoveAnimationSpeed;

    }

    void FixedUpdate()
    {
        // Runs Update on each physics step.
        Update();
    }

    public override void PlayHeadshotAnimation()
    {
        m_BloodEffect.SetActive(true);
        // Both effects are parented to m_BloodEffect, placed 0.4 units along its local z axis and
        // left unrotated.
        GameObject effect1 = AssetManager.Instantiate("Prefab/Effect/CFXM2_meat", m_BloodEffect.transform);
        effect1.transform.localPosition = new Vector3(0, 0, 0.4f);
        effect1.transform.localEulerAngles = Vector3.zero;
        GameObject effect2 = AssetManager.Instantiate("Prefab/Effect/CFXM4 Spiky Explosion", m_BloodEffect.transform);
        effect2.transform.localPosition = new Vector3(0, 0, 0.4f);
        effect2.transform.localEulerAngles = Vector3.zero;

        foreach (GameObject obj in m_NeedHide)
        {
            obj.SetActive(false);
        }

        // When a head child exists it is hidden, and arm_dead is detached into world space at the
        // head's position and made to fall. A Rigidbody is added only when arm_dead has none.
        Transform head = transform.FindChild("head");
        if(head != null)
        {
            head.gameObject.SetActive(false);
            m_DeathArm.SetParent(null);
            m_DeathArm.position = head.position;
            Rigidbody rigidbody = m_DeathArm.GetComponent<Rigidbody>();
            if (rigidbody != null)
            {
                rigidbody.useGravity = true;
            }
            else
            {
                m_DeathArm.gameObject.AddComponent<Rigidbody>().useGravity = true; ;
            }
            m_DeathArm.gameObject.SetActive(true);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // A dead enemy ignores every trigger.
        if (m_beDeath)
        {
            return;
        }

        // This is checked apart from the chain below, so the same collider can also match one of
        // the later cases.
        if (other.transform.name == "SecondRoad")
        {
            FindRoad();
        }

        if (other.transform.tag == "Disorder")
        {
            // Guards against adding this enemy to mList twice if it enters a barrier again.
            if(!mList.Contains(this) && !m_beDeath)
            {
                mList.Add(this);
            }
           
            StopMove();
            // Kinematic, so the physics engine stops moving the body while it stands and attacks.
            transform.rigidbody.isKinematic = true;

            
            mPlayWindow.CheckAttackType();
            PlayAttackAnimation();
        }
        else if (other.transform.name == "Center")
        {
            // Entering Center calls NearMove before StartMove restarts movement.
            NearMove();
            StartMove();
        }
        else if (other.transform.name == "NearLook")
        {
            bNearLook = true;
        }

        // Explosions are checked separately from the barrier cases. m_listBoom records each bomb
        // object, so one blast damages this enemy only once even if its trigger is entered again.
        // ThrowBeAttack reports through bBoomFly whether the body should be knocked away.
        if (other.transform.name == "Boom" || other.transform.name == "BlastingBoom")
        {
            if(!m_listBoom.Contains(other.gameObject))
            {
                m_listBoom.Add(other.gameObject);
                ThrowBeAttack(other.GetComponent<ThrowBoom>().GetDamage(), transform, out bBoomFly);
                if(bBoomFly)
                {
                    BeBoomFly();
                }
            }
        }
    }

    /// <summary>
    /// Picks the opening clip from the arms still attached: left first, then right, then the
    /// armless Attack state. For example, with only the right arm left, Attack_R is chosen.
    /// </summary>
    private void PlayAttackAnimation()
    {
        m_Animator.speed = mAttackAnimationSpeed;
        bAttackStart = true;
        if (m_LeftArm != null)
        {
            m_Animator.SetInteger("State", ZombieAnimation.Attack_L);
        }
        else if(m_RightArm != null)
        {
            m_Animator.SetInteger("State", ZombieAnimation.Attack_R);
        }
        else
        {
            m_Animator.SetInteger("State", ZombieAnimation.Attack);
        }
    }

    /// <summary>
    /// Loops back to an arm attack, preferring the left arm. With both arms gone, State is left
    /// unchanged. Each end handler first returns if CheckDeathAnimation is true, so a dying enemy's
    /// state is not overwritten.
    /// </summary>
    public void Attack_End()
    {
        if(CheckDeathAnimation())
        {
            return;
        }

        if (m_LeftArm != null)
        {
            m_Animator.SetInteger("State", ZombieAnimation.Attack_L);
        }
        else if(m_RightArm != null)
        {
            m_Animator.SetInteger("State", ZombieAnimation.Attack_R);
        }
    }

    /// <summary>
    /// After a left-arm swing, a right-arm swing follows if that arm remains; otherwise the armless
    /// Attack state follows.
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
    /// After a right-arm swing, the armless Attack state follows.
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
    /// Deals one and a half times the base damage; for example, Damage 10 gives 15. ToochShow is
    /// called only when a play window is set.
    /// </summary>
    public void HeatAttack()
    {
        if (CheckDeathAnimation())
        {
            return;
        }

        if (mPlayWindow)
        {
            mPlayWindow.ToochShow();
        }

        

        mPlayerScript.BeAttack(mEnemyData.Damage + mEnemyData.Damage / 2);
        AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/2 Hoe/Hoe_hurt");
    }

    public void RealAttack()
    {
        if (CheckDeathAnimation())
        {
            return;
        }

        // Deals the plain base damage.
        mPlayerScript.BeAttack(mEnemyData.Damage);
    }

    protected override void PlayDeathAnimation()
    {
        // Restores walking speed for the death clip. A headshot plays DeathEx with no sound; any
        // other death plays the death sound and Death.
        m_Animator.speed = mMoveAnimationSpeed;
        if (bHeadShot)
        {
            m_Animator.SetInteger("State", ZombieAnimation.DeathEx);
        }
        else
        {
            AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/2 Hoe/Hoe_dead");
            m_Animator.SetInteger("State", ZombieAnimation.Death);
        }
        
    }

    protected override void Halo()
    {
        if (CheckDeathAnimation())
        {
            return;
        }

        m_Animator.speed = mMoveAnimationSpeed;
        int stunClip = 0;
        // The int overload of Random.Range excludes its maximum, so stunClip is 0, 1 or 2, one
        // value for each of the three Hurt clips.
        stunClip = Random.Range(0, 3);
        if (stunClip == 0)
        {
            m_Animator.SetInteger("State", ZombieAnimation.Hurt);
        }
        else if (stunClip == 1)
        {
            m_Animator.SetInteger("State", ZombieAnimation.Hurt2);
        }
        else if(stunClip == 2)
        {
            m_Animator.SetInteger("State", ZombieAnimation.Hurt3);
        }

        // Movement stays blocked until HaloEnd runs.
        canMove = false;
    }

    protected override void LostArm(int id, string info)
    {
        // id 1 cuts the left arm, 2 the right arm and 3 both; an arm that is already null is
        // skipped. Each cut hides the arm, spawns a copy of arm_dead at the arm's pose with
        // gravity and a mesh collider, removes the copy after 8 seconds, destroys the real arm and
        // nulls its field.
        if (id == 1)
        {
            if (m_LeftArm)
            {
                UIMessageBox.Instance.ShowText_Excellent(mBloodTranPos.position, info);
                
                m_LeftArm.gameObject.SetActive(false);
                GameObject arm = Instantiate(m_DeathArm.gameObject, m_LeftArm.transform.position, m_LeftArm.rotation) as GameObject;
                // The copy's scale is arm_dead's scale times its parent's x scale; for example,
                // (1,1,1) under a parent with x 0.5 gives (0.5,0.5,0.5).
                arm.transform.localScale = m_DeathArm.localScale * m_DeathArm.parent.localScale.x;
                arm.SetActive(true);
                arm.AddComponent<Rigidbody>().useGravity = true; ;
                arm.gameObject.AddComponent<MeshCollider>();
                GameObject.Destroy(arm, 8);
                GameObject.Destroy(m_LeftArm.gameObject);
                m_LeftArm = null;

                AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/2 Hoe/Hoe_hurt");
            }
        }
        else if (id == 2)
        {
            if (m_RightArm)
            {
                UIMessageBox.Instance.ShowText_Excellent(mBloodTranPos.position, info);
                m_RightArm.gameObject.SetActive(false);
                GameObject arm = Instantiate(m_DeathArm.gameObject, m_RightArm.transform.position, m_RightArm.rotation) as GameObject;
                arm.transform.localScale = m_DeathArm.localScale * m_DeathArm.parent.localScale.x;
                // Negating x mirrors the copy for the right side, so (0.5,0.5,0.5) becomes
                // (-0.5,0.5,0.5).
                arm.transform.localScale = new Vector3(arm.transform.localScale.x * -1, arm.transform.localScale.y, arm.transform.localScale.z);
                arm.SetActive(true);
                arm.AddComponent<Rigidbody>().useGravity = true; ;
                arm.gameObject.AddComponent<MeshCollider>();
                GameObject.Destroy(arm, 8);
                GameObject.Destroy(m_RightArm.gameObject);
                m_RightArm = null;

                AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/2 Hoe/Hoe_hurt");
            }
        }
        else if (id == 3)
        {
            if (m_LeftArm)
            {
                // bShowText limits the message to one showing when both arms go at once. Nothing
                // here clears it, so later id 3 cuts show no text.
                if (!bShowText)
                {
                    UIMessageBox.Instance.ShowText_Excellent(mBloodTranPos.position, info);
                    bShowText = true;
                }
                m_LeftArm.gameObject.SetActive(false);
                GameObject arm = Instantiate(m_DeathArm.gameObject, m_LeftArm.transform.position, m_LeftArm.rotation) as GameObject;
                arm.transform.localScale = m_DeathArm.localScale * m_DeathArm.parent.localScale.x;
                arm.SetActive(true);
                arm.AddComponent<Rigidbody>().useGravity = true; ;
                arm.gameObject.AddComponent<MeshCollider>();
                GameObject.Destroy(arm, 8);
                GameObject.Destroy(m_LeftArm.gameObject);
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
                GameObject arm = Instantiate(m_DeathArm.gameObject, m_RightArm.transform.position, m_RightArm.rotation) as GameObject;
                arm.transform.localScale = m_DeathArm.localScale * m_DeathArm.parent.localScale.x;
                arm.transform.localScale = new Vector3(arm.transform.localScale.x * -1, arm.transform.localScale.y, arm.transform.localScale.z);
                arm.SetActive(true);
                arm.AddComponent<Rigidbody>().useGravity = true; ;
                arm.gameObject.AddComponent<MeshCollider>();
                GameObject.Destroy(arm, 8);
                GameObject.Destroy(m_RightArm.gameObject);
                m_RightArm = null;
            }

            // For id 3 the hurt sound plays even when neither arm remained.
            AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/2 Hoe/Hoe_hurt");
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
        // bAttackStart, set once the barrier attack has begun, decides whether the stun ends in
        // attacking or walking. ChecContinuekHalo runs in both cases.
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
            m_Animator.SetInteger("State", ZombieAnimation.Move);
        }
        ChecContinuekHalo();
    }

    public void DeathEnd()
    {
        // The win screen appears only when bWin is set.
        if(bWin)
        {
            UIWin.Instance.Show();
        }
    }
}
