/*
 * Drives a zombie that blows itself up instead of striking. Reaching a Disorder collider stops it
 * and starts the Crazy state, and CrazyEnd calls KillSelf. PlayDeathAnimation runs Boom, which
 * hides the body, disables its box colliders and spawns an explosion named BlastingBoom that
 * carries mDamage. Two seconds after that, DeathEnd shows the win screen when bWin is set.
 */
using UnityEngine;
//爆炸者
public class Blasting : ZombieBase 
{
    /// <summary>
    /// Set by the first Boom call so the explosion happens only once.
    /// </summary>
    private bool bBoom;

	void Start () 
    {
        base.Start();
        bAttackStart = false;
        m_Animator.speed = mMoveAnimationSpeed;
	}
	
    void FixedUpdate()
    {
        Update();
    }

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
        // Unlike the armed zombies it does not join mList; it stops, turns kinematic and starts
        // the Crazy state.
        if (other.transform.tag == "Disorder")
        {
            CancelInvoke("PlayRunSound");
            StopMove();
            transform.rigidbody.isKinematic = true;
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
        if (other.transform.name == "Boom" || other.transform.name == "BlastingBoom")
        {
            // Each explosion object damages this body only once. Its own BlastingBoom explosion
            // hits other zombies the same way.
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
        StartCrazy();
    }

    /// <summary>
    /// Renderers and box colliders are switched off while the object stays alive, which leaves the
    /// DeathEnd Invoke two seconds later able to run on this component.
    /// </summary>
    void Boom()
    {
        if (bBoom)
        {
            return;
        }
        bBoom = true;
        Invoke("DeathEnd", 2f);
        SkinnedMeshRenderer[] tSmrs = transform.GetComponentsInChildren<SkinnedMeshRenderer>();
        foreach (SkinnedMeshRenderer tSmr in tSmrs)
        {
            tSmr.enabled = false;
        }
        MeshRenderer[] tMrs = transform.GetComponentsInChildren<MeshRenderer>();
        foreach (MeshRenderer tMr in tMrs)
        {
            tMr.enabled = false;
        }
        BoxCollider[] tBCs = transform.GetComponentsInChildren<BoxCollider>();
        foreach (BoxCollider tBC in tBCs)
        {
            tBC.enabled = false;
        } 
        GameObject tExplosion = AssetManager.Instantiate("Prefab/Effect/Boom/CFXM4+Text");
        tExplosion.transform.position = transform.position;
        // The blast sits at this zombie's x and z but at a fixed height of 1.
        tExplosion.transform.position = new Vector3(tExplosion.transform.position.x, 1f, tExplosion.transform.position.z);
        // The spawned ThrowBoom carries mDamage. The name BlastingBoom is what OnTriggerEnter in
        // the zombie classes matches.
        tExplosion.GetComponent<ThrowBoom>().SetDamage(mDamage);
        tExplosion.name = "BlastingBoom";
    }

    public void RealAttack()
    {
        if (CheckDeathAnimation())
        {
            return;
        }
        mPlayerScript.BeAttack( mEnemyData.Damage );
    }

    /// <summary>
    /// Death plays no death clip here: it plays a sound, resets to move speed and runs Boom.
    /// </summary>
    protected override void PlayDeathAnimation()
    {
        AudioManager.Instance.PlayeSoundByPath(transform.parent.gameObject, "Audio/zombies_sound/3 Ballistic/Ballistic_run");
        m_Animator.speed = mMoveAnimationSpeed;
        Boom();
    }

    /// <summary>
    /// Picks one of three hurt states from Random.Range(0, 3), which gives 0, 1 or 2. Movement
    /// stays off until HaloEnd.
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

    protected override void CheckHealth(float _rate)
    {
        if (_rate < 0.8f)
        { 
           
        }
        else
        {
            
            if (_rate < 0.5f)
            {

            }
        }
    }

    /// <summary>
    /// A stun during the attack resumes Crazy rather than a plain attack state; otherwise walking
    /// resumes.
    /// </summary>
    public void HaloEnd()
    {
        if (CheckDeathAnimation())
        {
            return;
        }
        if (bAttackStart)
        {
            m_Animator.speed = mAttackAnimationSpeed;
            m_Animator.SetInteger("State", ZombieAnimation.Crazy);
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

    /// <summary>
    /// Shows a blue Roar text at mBloodTranPos, then switches to the Crazy state at attack speed.
    /// </summary>
    void StartCrazy()
    {
        if (CheckDeathAnimation())
        {
            return;
        }
        UIMessageBox.Instance.ShowText("Roar", mBloodTranPos.position, true, Color.blue);
        m_Animator.speed = mAttackAnimationSpeed;
        m_Animator.SetInteger("State", ZombieAnimation.Crazy);
        AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/zombies_sound/3 Ballistic/Ballistic_run");
    }

    /// <summary>
    /// Ends its own life through KillSelf, unless CheckDeathAnimation already reports true.
    /// </summary>
    public void CrazyEnd()
    { 
        if (CheckDeathAnimation())
        {
            return;
        }
        KillSelf(); 
    }

    public void DeathEnd()
    {
        if (bWin)
        {
            // Setting the Animator speed to 0 freezes the pose before the win screen shows.
            m_Animator.speed = 0f;
            UIWin.Instance.Show(); 
        } 
    }
}
