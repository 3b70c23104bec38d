/*
 * Deducts health through the play UI when an axe or blasting-boom projectile enters this trigger,
 * with damage read from the projectile's own component.
 */
using UnityEngine;
using System.Collections.Generic;

public class AxeAttackPlayer : MonoBehaviour {

	public List<GameObject> m_List = new List<GameObject>();
	void Start () {
		m_List.Clear();
   	
	}
	

	void OnTriggerEnter(Collider other)
	{

        if (other.transform.name == "Axe")
        {
            // Projectiles are remembered by object, so one that stays or re-enters deals damage
            // only once; the list is never pruned.
            if (!m_List.Contains(other.transform.gameObject))
            {
				m_List.Add(other.transform.gameObject);

                BeAttack(other.GetComponent<AxeThrow>().GetDamage());

            }
        }
        else if (other.transform.name == "BlastingBoom")
        {
            if (!m_List.Contains(other.transform.gameObject))
            {
                m_List.Add(other.transform.gameObject);
                BeAttack(other.GetComponent<ThrowBoom>().GetDamage());
            }
        }
      

	}

	public void BeAttack(int _damage)
	{
        UIPlay.Instance.ui.DelBlood(_damage);
	}
}
