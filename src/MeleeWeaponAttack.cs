/*
 * Runs melee swings through the Animator bool "Attack", with b_Attacking as a guard against
 * overlapping swings. ReadAttack uses up one of the weapon from the bag, knocks down any incoming
 * axe and damages m_Zombie with a random crit roll. AttackEndClip clears the guard and keeps the
 * bool raised only while the aim is still pressed and melee is still enabled. Holding therefore
 * keeps the swings going.
 */
using UnityEngine;

public class MeleeWeaponAttack : MonoBehaviour {

    private DB_MeleeWeapon m_MeleeWeapon;
    private UIPlayWindow m_PlayWindow;
    private MiaoZhun m_Miaozhun;
    public bool b_Attacking;
    private Animator mMeleeAnimator;

    private float m_haveCrit = 0;
    private float m_lastTime;
    public bool bTest;
    public ZombieBase m_Zombie;
	// Use this for initialization
	void Awake () {
        mMeleeAnimator = GetComponent<Animator>();
	}
    public void InitWeapon(DB_MeleeWeapon _weapon,UIPlayWindow _play,MiaoZhun _miaozhun)
    {
        m_MeleeWeapon = _weapon;
        m_Miaozhun = _miaozhun;
        m_PlayWindow = _play;
        b_Attacking = false;
        if (m_MeleeWeapon.Id == 1)
        {
            // Random.Range(1, 3) on ints yields 1 or 2, so the clip path ends in 01 or 02.
            AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/hurt_sound/stick_hurt0" + Random.Range(1, 3).ToString());   
        }
        else
        {
            AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/hurt_sound/sword_hurt0" + Random.Range(1, 3).ToString()); 
        }
        
    }

    public void ReadAttack()
    {
        // If no weapon can be taken from the bag, the display is refreshed and nothing is hit.
        if (!UIBagData.DelMeleeChildById(m_MeleeWeapon.Id))
        {
            m_PlayWindow.UpdateMeleeShow();
            return;
        }
        m_PlayWindow.UpdateMeleeShow();
        // Any axe in AxeComing.m_Axe is knocked down on a swing, with or without a zombie target;
        // clearing the field stops the same axe being hit twice.
        if (AxeComing.m_Axe != null)
        {
            AxeComing.m_Axe.GetComponent<AxeThrow>().BeHitDown();
            AudioManager.Instance.PlayeSoundByPath(AxeComing.m_Axe, "Audio/impact_sound/metal0" + Random.Range(1, 4).ToString());
            AxeComing.m_Axe = null;
        }
        if (m_Zombie != null)
        {
            // Skips zombies no longer in the live list.
            if (!ZombieBase.mList.Contains(m_Zombie))
            {
                return;
            }
            m_haveCrit = 0;
            m_haveCrit = Random.Range(0f, 1f);
            if (m_MeleeWeapon.Id == 1)
            {
                AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/hurt_sound/stick_hurt0" + Random.Range(1, 3).ToString());
            }
            else
            {
                AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/hurt_sound/sword_hurt0" + Random.Range(1, 3).ToString());
            }
            // A crit happens when the rate beats a uniform roll in 0..1; a rate of 0.25 crits
            // about a quarter of swings and deals Damage plus CritDamage.
            if (m_MeleeWeapon.CriticalStrikeRate > m_haveCrit)
            {
                m_Zombie.MeleeBeAttack(m_MeleeWeapon.Damage + m_MeleeWeapon.CritDamage, m_Zombie.gameObject.transform.position, AttackType.Melee,m_Zombie.gameObject.transform,true);
            }
            else
            {
                m_Zombie.MeleeBeAttack(m_MeleeWeapon.Damage, m_Zombie.gameObject.transform.position, AttackType.Melee, m_Zombie.gameObject.transform,false);
            }
        }     
    }

    public void AttackStartClip()
    {
        
    }
    void AttackEndClip()
    {
        // In test mode, every swing stops after a single clip.
        if (bTest)
        {
            mMeleeAnimator.SetBool("Attack", false);
            b_Attacking = false;
            return; 
        }
            if (!m_Miaozhun.GetOnPress() || !m_PlayWindow.MeleeEnable())
            {
                mMeleeAnimator.SetBool("Attack", false);
            }
            b_Attacking = false;
    }
    public void Attack()
    {
        // Stops a new swing from starting while one is running.
        if (b_Attacking)
        {
            return;
        }
        b_Attacking = true;
        mMeleeAnimator.SetBool("Attack", true);
    }

    public void SetAttakcIng(bool bAttacking)
    {
        b_Attacking = false;
    }
}
