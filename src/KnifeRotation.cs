/*
 * After StartRotation, tilts the knife 10 degrees per physics step until 90 degrees in total have
 * turned. Start takes ThrowMove from the parent, so a parent is needed.
 */
using UnityEngine;

public class KnifeRotation : MonoBehaviour
{

    private bool bRotation;
    public float m_totalRotation;
    private float m_rotationSpeed = 10;
    private ThrowMove m_throwMove;
    // Use this for initialization
    void Start()
    {
        m_throwMove = transform.parent.GetComponent<ThrowMove>();
    }

    public void StartRotation()
    {
        bRotation = true;
    }

    void FixedUpdate()
    {
        if (bRotation)
        {
            transform.Rotate(Vector3.right * m_rotationSpeed);
            m_totalRotation += m_rotationSpeed;
            // m_totalRotation is never reset here, so a second StartRotation after reaching 90
            // turns one step and then stops.
            if (m_totalRotation >= 90)
            {
                StopRotation();
            }
        }
    }

    public void StopRotation()
    {
        bRotation = false;
    }
}
