using UnityEngine;

public class TestFour : MonoBehaviour {
    private Quaternion m_quaternion;
    private Quaternion m_quaternion2;
    private Quaternion m_quaternion3;
    public Vector3 m_Euler = new Vector3(0,45,0);
    private GameObject m_TestObj;
    private GameObject m_TestObj2;
	// Use this for initialization
	void Start () {
        // Captured once, so later rotation of this object does not reach the test objects.
        m_quaternion = transform.rotation;
        // A default Quaternion is all zeros, not identity; it is usable only because eulerAngles
        // is set before each use in Update.
        m_quaternion2 = new Quaternion();
        m_TestObj = new GameObject("test");
        m_TestObj.transform.position = transform.position;
        m_TestObj2 = new GameObject();
        m_TestObj2.transform.position = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
        m_quaternion2.eulerAngles = m_Euler;
        // Right-hand multiplication turns m_Euler about the object's own axes (black ray).
        m_quaternion3 = m_quaternion * m_quaternion2;
        m_TestObj.transform.rotation = m_quaternion3;
        // Left-hand multiplication turns m_Euler about world axes (yellow ray).
        m_TestObj2.transform.rotation = m_quaternion2 * m_quaternion;
        Debug.DrawRay(transform.position, transform.forward, Color.gray);
        Debug.DrawRay(transform.position, transform.right, Color.red);
        Debug.DrawRay(transform.position, transform.up, Color.blue);
        Debug.DrawRay(transform.position, m_TestObj.transform.forward, Color.black);
        Debug.DrawRay(transform.position, m_TestObj2.transform.forward, Color.yellow);
	}
}
