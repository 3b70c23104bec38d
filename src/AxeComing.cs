/*
 * Records each distinct collider named Axe that enters this trigger into a list shared by all
 * instances.
 */
using UnityEngine;
using System.Collections.Generic;

public class AxeComing : MonoBehaviour {

    /// <summary>
    /// Static, so every instance's Start empties the list for all of them.
    /// </summary>
    public static List<GameObject> m_AxeList = new List<GameObject>();
    public static GameObject m_Axe;
    Ray ray;
    RaycastHit hitinfo;

    List<GameObject> m_BoomList = new List<GameObject>();

	// Use this for initialization
	private void Start () {
        m_AxeList.Clear();
        m_BoomList.Clear();
	}
	

    void OnTriggerEnter(Collider other)
    {
        if (other.collider.name == "Axe")
        { 
            if (!m_AxeList.Contains(other.collider.gameObject))
            {
                m_AxeList.Add(other.collider.gameObject);
            }
        }
       
    }

    public void BeAttack(int _damage)
    {
        UIPlay.Instance.ui.DelBlood(_damage);
    }
}
