/*
 * Holds only a public ZombieBase reference, with no behavior of its own.
 */
using UnityEngine;

public class HeadZombie : MonoBehaviour
{

    public ZombieBase m_ZombieBase;
}
