/*
 * Spins the barrels: each StartRotation keeps them speeding up for 0.2 s, after which they slow
 * down, so repeated calls during firing hold the spin.
 */
using UnityEngine;

public class GatlingRotation : MonoBehaviour
{

    private float m_CurrentSpeed;
    private bool b_Start;
    private float m_MaxSpeed = 20;
    private float m_AddSpeedRate = 10;

    private float m_currentTime = 0;
    // Use this for initialization
    void Start()
    {
	
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // Speed rises by 10 per second up to about 20 degrees per step, then falls at the same
        // rate; from 20, a full stop takes 2 seconds.
        if (m_currentTime > 0)
        {
            if (m_CurrentSpeed < m_MaxSpeed)
            {
                m_CurrentSpeed += Time.fixedDeltaTime * m_AddSpeedRate;
            }  
            m_currentTime -= Time.fixedDeltaTime;
        }
        else
        {
            if (m_CurrentSpeed > 0)
            {
                m_CurrentSpeed -= Time.fixedDeltaTime * m_AddSpeedRate;
            }
        }
        if (m_CurrentSpeed > 0)
        {
            transform.Rotate(Vector3.forward * m_CurrentSpeed);
        }
    }


    public void StartRotation()
    {
        m_currentTime = 0.2f;
    }
}
