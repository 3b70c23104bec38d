/*
 * Controls one Saunterer enemy through its path triggers, its barrier attack on the player, stuns,
 * limb loss, headshot and death. At a Disorder barrier it stops, switches to physics-free
 * kinematic mode, enables its EnemyVisable components and starts an attack chain. That chain is
 * driven by the Animator's State integer and by which arm fields are still non-null. LostArm
 * clears those fields as arms are cut off, and HaloEnd returns to the barrier attack or to
 * walking, depending on bAttackStart.
 */
using UnityEngine;

public class Saunterer : ZombieBase {
    /// <summary>
    /// arm_l and arm_r may be null, either because they were missing or because they were cut off.
    /// arm_dead stays hidden and serves as the model for every severed limb.
    /// </summary>
    private Transform m_LeftArm;
    private Transform m_RightArm;
    private Transform m_DeathArm;
    // Use this for initialization
    void Start () {
        // The base setup comes first. A missing arm_dead child makes the next SetActive call
        // throw, while missing arm children only change which attack clips are picked.
        base.Start();

        m_LeftArm = transform.FindChild("arm_l");
        m_RightArm = transform.FindChild("arm_r");
        m_DeathArm = transform.FindChild("arm_dead");
        m_DeathArm.gameObject.SetActive(false);
        // False until a barrier is reached, so that a stun ends in walking rather than attacking.
        bAttackStart = false;
        m_Animator.speed = mMoveAnimationSpeed;
    }

    void FixedUpdate()
    {
        // Invokes Update once per physics step.
        Update();
    }

    public override void PlayHeadshotAnimation()
    {
        m_BloodEffect.SetActive(true);
        // Each effect is attached under m_BloodEffect, 0.4 units forward along its local z axis,
        // with zero local rotation.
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

        // The head child stays visible here. Its position only places arm_dead, which is
        // unparented, given gravity (adding a Rigidbody if needed) and shown.
        Transform head = transform.FindChild("head");
        if (head != null)
        {
            m_DeathArm.SetParent(null);
            m_DeathArm.position = head.position;
            Rigidbody rigidbody = m_DeathArm.GetComponent<Rigidbody>();
            if (rigidbody != null)
            {
                rigidbody.useGravity = true;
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
        // Once dead, the enemy ignores all triggers.
        if(m_beDeath)
        {
            return;
        }

        // This is independent of the if chain that follows, so one collider could trigger both.
        if (other.transform.name == "SecondRoad")
        {
            FindRoad();
        }

        if (other.transform.tag == "Disorder")
        {
            // mList holds this enemy once, however many barrier triggers it enters.
            if (!mList.Contains(this) && !m_beDeath)
            {
                mList.Add(this);
            }

            StopMove();
            // Kinematic, so physics stops pushing the body while it attacks.
            transform.rigidbody.isKinematic = true;


            mPlayWindow.CheckAttackType();
            PlayAttackAnimation();

            // Every EnemyVisable in m_EnemyVisableList is switched on once the barrier is reached.
            foreach (EnemyVisable visable in m_EnemyVisableList)
            {
                visable.enabled = true;
            }
        }
        else if (other.transform.name == "Center")
        {
            // At Center, NearMove runs first and then StartMove resumes walking.
            NearMove();
            StartMove();
        }
        else if (other.transform.name == "NearLook")
        {
            bNearLook = true;
        }

        // A blast counts once per bomb object: m_listBoom remembers the bombs already applied. If
        // ThrowBeAttack sets bBoomFly, BeBoomFly throws the body.
        if (other.transform.name == "Boom" || other.transform.name == "BlastingBoom")
        {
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
	/// Chooses the first attack by checking the left arm, then the right arm, then falling back to
	/// Attack. For example, with both arms cut off, the armless Attack clip plays. Also switches to
	/// attack speed and marks the attack as started.
	/// </summary>
	private void PlayAttackAnimation ()
	{
        m_Animator.speed = mAttackAnimationSpeed;
        bAttackStart = true;
        if (m_LeftArm != null)
		{
			m_Animator.SetInteger ("State", ZombieAnimation.Attack_L);
		} else if (m_RightArm != null)
        {
            m_Animator.SetInteger("State", ZombieAnimation.Attack_R);
        }

		else
		{
			m_Animator.SetInteger ("State", ZombieAnimation.Attack);
		}
	}

    /// <summary>
    /// The player takes the base damage plus half of it; for example, Damage 8 gives 12. The play
    /// window's ToochShow runs only when a window is assigned.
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

        AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/1 Saunterer/Sunterer_attack");
        mPlayerScript.BeAttack(mEnemyData.Damage + mEnemyData.Damage / 2);
        
    }

    /// <summary>
    /// Returns to an arm swing, left before right. With no arms left, State is not changed. Like
    /// the other end handlers, this does nothing once CheckDeathAnimation returns true.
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
    /// After a left swing: a right swing if the right arm still exists, otherwise the armless
    /// Attack.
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
    /// A right swing is always followed by the armless Attack.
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
    /// Applies the same 1.5 times damage as HeatAttack, so Damage 8 again gives 12, with its own
    /// sound path.
    /// </summary>
    public void BiteAttack()
    {
        if (CheckDeathAnimation())
        {
            return;
        }

        if (mPlayWindow)
        {
            mPlayWindow.ToochShow();
        }
        AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/1 Saunterer/Saunterer_attack");
        mPlayerScript.BeAttack(mEnemyData.Damage + mEnemyData.Damage / 2);
    }

    public void RealAttack()
    {
        if (CheckDeathAnimation())
        {
            return;
        }

        // Applies the unscaled base damage.
        mPlayerScript.BeAttack(mEnemyData.Damage);
    }

    protected override void PlayDeathAnimation()
    {
        // Death uses walking speed. A headshot switches to DeathEx silently; any other death plays
        // the hurt sound and switches to Death.
        m_Animator.speed = mMoveAnimationSpeed;
        if (bHeadShot)
        {
            m_Animator.SetInteger("State", ZombieAnimation.DeathEx);
        }
        else
        {
            AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/1 Saunterer/Saunterer_hurt");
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
        // Random.Range with int arguments never returns 3, so the three branches below cover every
        // value.
        stunClip = Random.Range(0, 3);
        if (stunClip == 0)
        {
            m_Animator.SetInteger("State", ZombieAnimation.Hurt);
        }
        else if (stunClip == 1)
        {
            m_Animator.SetInteger("State", ZombieAnimation.Hurt2);
        }
        else if (stunClip == 2)
        {
            m_Animator.SetInteger("State", ZombieAnimation.Hurt3);
        }

        // The enemy stays in place until HaloEnd sets canMove again.
        canMove = false;
    }

    protected override void LostArm(int id, string info)
    {
        // id 1 removes the left arm, 2 the right arm and 3 both, skipping any arm that is already
        // gone. Each removed arm is hidden and replaced by a falling, colliding copy of arm_dead
        // that is destroyed after 8 seconds. The real arm is then destroyed and its field set to
        // null, so later attacks skip it.
        if (id == 1)
        {
            if (m_LeftArm)
            {
                UIMessageBox.Instance.ShowText_Excellent(mBloodTranPos.position, info);
                m_LeftArm.gameObject.SetActive(false);
                GameObject arm = Instantiate(m_DeathArm.gameObject, m_LeftArm.transform.position, m_LeftArm.rotation) as GameObject;
                // Scale is arm_dead's scale multiplied by its parent's x scale; a (2,2,2) template
                // under a parent with x 0.5 yields (1,1,1).
                arm.transform.localScale = m_DeathArm.localScale * m_DeathArm.parent.localScale.x;
                arm.transform.position = m_LeftArm.transform.position;
                arm.transform.rotation = m_LeftArm.transform.rotation;
                // Here the left copy is mirrored by negating x, so (1,1,1) becomes (-1,1,1); the
                // right copy keeps its scale.
                arm.transform.localScale = new Vector3(arm.transform.localScale.x * -1, arm.transform.localScale.y, arm.transform.localScale.z);
                arm.SetActive(true);
                arm.AddComponent<Rigidbody>().useGravity = true; ;
                arm.gameObject.AddComponent<MeshCollider>();
                GameObject.Destroy(arm, 8);
                GameObject.Destroy(m_LeftArm.gameObject);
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
                GameObject arm = Instantiate(m_DeathArm.gameObject, m_RightArm.transform.position, m_RightArm.rotation) as GameObject;
                arm.transform.localScale = m_DeathArm.localScale * m_DeathArm.parent.localScale.x;
                arm.transform.position = m_RightArm.transform.position;
                arm.transform.rotation = m_RightArm.transform.rotation;
                arm.SetActive(true);
                arm.AddComponent<Rigidbody>().useGravity = true; ;
                arm.gameObject.AddComponent<MeshCollider>();
                GameObject.Destroy(arm, 8);
                GameObject.Destroy(m_RightArm.gameObject);
                m_RightArm = null;

                AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/1 Saunterer/Saunterer_hurt");
            }
        }
        else if (id == 3)
        {
            if (m_LeftArm)
            {
                // With both arms cut at once, bShowText lets the text show a single time. It stays
                // set afterwards, so later id 3 cuts show no text.
                if (!bShowText)
                {
                    UIMessageBox.Instance.ShowText_Excellent(mBloodTranPos.position, info);
                    bShowText = true;
                }
                m_LeftArm.gameObject.SetActive(false);
                GameObject arm = Instantiate(m_DeathArm.gameObject, m_LeftArm.transform.position, m_LeftArm.rotation) as GameObject;
                arm.transform.localScale = m_DeathArm.localScale * m_DeathArm.parent.localScale.x;
                arm.transform.position = m_LeftArm.transform.position;
                arm.transform.rotation = m_LeftArm.transform.rotation;
                arm.transform.localScale = new Vector3(arm.transform.localScale.x * -1, arm.transform.localScale.y, arm.transform.localScale.z);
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
                arm.transform.position = m_RightArm.transform.position;
                arm.transform.rotation = m_RightArm.transform.rotation;
                arm.SetActive(true);
                arm.AddComponent<Rigidbody>().useGravity = true; ;
                arm.gameObject.AddComponent<MeshCollider>();
                GameObject.Destroy(arm, 8);
                GameObject.Destroy(m_RightArm.gameObject);
                m_RightArm = null;
            }

            // The hurt sound for id 3 plays whether or not any arm was actually removed.
            AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/1 Saunterer/Saunterer_hurt");
        }
    }

    protected override void CheckHealth(float _rate)
    {
        if(_rate < 0.8f)
        {
            
        }
        else if(_rate < 0.5f)
        {
            
        }
    }

    public void HaloEnd()
    {
        if(CheckDeathAnimation())
        {
            return;
        }
        // bAttackStart is true once the barrier attack has begun. The enemy then resumes Attack at
        // attack speed and stays put; otherwise it walks again at move speed. ChecContinuekHalo
        // follows in either case.
        if(bAttackStart)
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
        // The win screen is shown only if bWin is true.
        if(bWin)
        {
            UIWin.Instance.Show();
        }
    }
}
