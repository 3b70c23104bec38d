/*
 * Holds a map marker's state objects (Complete, Boss, Star, NoComplete and a label), which
 * UIMapWindow switches on and off for each day. Find can refill four of these references from the
 * marker's direct children by exact name. AddBox gives the marker a trigger BoxCollider of fixed
 * size.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MapItem : MonoBehaviour
{
    public GameObject m_noComplete;
    public GameObject m_Complete;
    public GameObject m_boss;
    public GameObject m_star;

    public GameObject m_Label;

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// The four fields are cleared first, so a child that is missing leaves its field null rather
    /// than keeping an old reference. Only direct children are searched, and if two children share
    /// a name the later index wins. m_Label is not touched.
    /// </summary>
    void Find()
    {
        m_noComplete = null;
        m_Complete = null;
        m_boss = null;
        m_star = null;
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).name == "Complete")
            {
                m_Complete = transform.GetChild(i).gameObject;
            }

            if (transform.GetChild(i).name == "Boss")
            {
                m_boss = transform.GetChild(i).gameObject;
            }

            if (transform.GetChild(i).name == "Star")
            {
                m_star = transform.GetChild(i).gameObject;
            }

            if (transform.GetChild(i).name == "NoComplete")
            {
                m_noComplete = transform.GetChild(i).gameObject;
            }
        }
    }

    void AddBox()
    {
        // Reuses an existing BoxCollider, so repeated calls do not stack colliders; size and
        // center are overwritten each time.
        BoxCollider clickBox = gameObject.GetComponent<BoxCollider>();

        if (clickBox == null)
        {

            clickBox = gameObject.AddComponent<BoxCollider>();

        }
        clickBox.isTrigger = true;

        clickBox.size = new Vector3(45, 46, 1);
        clickBox.center = new Vector3(0, 6.1f, 0);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
