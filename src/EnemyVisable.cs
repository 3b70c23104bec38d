/*
 * Counts how many enabled markers sit under a zombie, so its visible flag stays true while any one
 * remains enabled.
 */
using UnityEngine;

//敌人可见：启用时计入所属僵尸的可见次数
public class EnemyVisable : MonoBehaviour
{
	private ZombieBase m_Zombie;

	void OnEnable()
	{
		m_Zombie = GetComponentInParent<ZombieBase>();
		m_Zombie.m_VisbleCount++;
		m_Zombie.bVisble = true;
	}

	void OnDisable()
	{
		m_Zombie.m_VisbleCount--;
		m_Zombie.bVisble = m_Zombie.m_VisbleCount > 0;
	}
}
