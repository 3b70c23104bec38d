/*
 * Tracks up to two fingers on screen each frame. For touches with finger id 0 or 1, it shows the
 * matching label and moves it to the touch point, converted by UIScreenToNGUI.ScreenPosToNguiPos.
 * It sets the label text to the finger id, prefixed with "end:" in the frame the touch ends.
 * Touches with any other id are ignored. Labels are never hidden here, so each stays where its
 * finger last was.
 */
using UnityEngine;

public class TestFingerTouch : MonoBehaviour {
    public GameObject m_Label1;
    public GameObject m_Label2;
    public UILabel m_Label1Text;
    public UILabel m_Label2Text;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
    void Update()
    {
        PhoneTest();
    }
    void PhoneTest() {
        for (int i = 0; i < Input.touchCount; i++)
        {
            // Matching on fingerId rather than the loop index keeps a label tied to the same
            // finger, since a touch's index in Input.touches can change while its id stays fixed.
            if (Input.touches[i].fingerId == 0)
            {
                if (Input.touches[i].phase == TouchPhase.Ended)
                {
                    m_Label1Text.text = "end:" + Input.touches[i].fingerId.ToString();
                }
                else
                {
                    m_Label1Text.text = Input.touches[i].fingerId.ToString();
                }
                m_Label1.SetActive(true);
                m_Label1.transform.localPosition = UIScreenToNGUI.ScreenPosToNguiPos(Input.touches[i].position);
            }
            else if (Input.touches[i].fingerId == 1)
            {
                if (Input.touches[i].phase == TouchPhase.Ended)
                {
                    m_Label2Text.text = "end:" + Input.touches[i].fingerId.ToString();
                }
                else
                {
                    m_Label2Text.text = Input.touches[i].fingerId.ToString();
                }
                m_Label2.SetActive(true);
                m_Label2.transform.localPosition = UIScreenToNGUI.ScreenPosToNguiPos(Input.touches[i].position);
            }
        }
    }
}
