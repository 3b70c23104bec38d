/*
 * Pushes the object forward m_speed units per physics step, not per second.
 */
using UnityEngine;

public class ForwardMove : MonoBehaviour
{

    public float m_speed = 1;

    void FixedUpdate()
    {
        transform.Translate(Vector3.forward * m_speed);
    }
}
