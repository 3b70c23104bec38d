/*
 * Shows how the order of quaternion multiplication changes a turn. Start caches this object's
 * rotation and creates two helper objects at its position. Each frame, Update rebuilds a rotation
 * from m_Euler and applies it to the helpers in both orders. It then draws this object's axes and
 * each helper's forward direction as debug rays.
 */
using UnityEngine;

public class TestFour : MonoBehaviour {
    private Quaternion m_StartRotation;
    private Quaternion m_EulerRotation;
    private Quaternion m_LocalTurnRotation;
    public Vector3 m_Euler = new Vector3(0,45,0);
    private GameObject m_TestObj;
    private GameObject m_TestObj2;
	// Use this for initialization
	void Start () {
        m_StartRotation = transform.rotation;
        m_EulerRotation = new Quaternion();
        m_TestObj = new GameObject("test");
        m_TestObj.transform.position = transform.position;
        m_TestObj2 = new GameObject();
        m_TestObj2.transform.position = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
        m_EulerRotation.eulerAngles = m_Euler;
        // Start * euler applies the m_Euler turn about the object's own starting axes (black ray).
        m_LocalTurnRotation = m_StartRotation * m_EulerRotation;
        m_TestObj.transform.rotation = m_LocalTurnRotation;
        // Euler * start applies the same turn about world axes instead (yellow ray).
        m_TestObj2.transform.rotation = m_EulerRotation * m_StartRotation;
        Debug.DrawRay(transform.position, transform.forward, Color.gray);
        Debug.DrawRay(transform.position, transform.right, Color.red);
        Debug.DrawRay(transform.position, transform.up, Color.blue);
        Debug.DrawRay(transform.position, m_TestObj.transform.forward, Color.black);
        Debug.DrawRay(transform.position, m_TestObj2.transform.forward, Color.yellow);
	}
}
