/*
 * When the explosion object starts, it plays a blast sound and, after m_InvlidTime seconds,
 * disables its SphereCollider, so it can only trigger hits during that window. It also stores the
 * damage that Player reads on contact.
 */
using UnityEngine;

public class ThrowBoom : MonoBehaviour {

    private int m_damage = 0;
   
	void Start () {

        
        AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/Boom/BOMB3");//播放爆炸音效
        // The delay is read once here, so the two-argument SetDamage changes the window only if it
        // is called before Start runs.
        Invoke("Invlid", m_InvlidTime);

	}


    void Invlid()//无效..爆炸半径
    {
        GetComponent<SphereCollider>().enabled = false;
    }

    public void SetDamage(int _damage)
    {
        m_damage = _damage;
    }
	
	public void SetDamage(int _damage, float _invlidTime)
	{
		m_damage = _damage;
		m_InvlidTime = _invlidTime;
	}
	
	public int GetDamage()
	{
		return m_damage;
	}

    float radius = 2.0f;//最终爆炸半径
    float power = 100.0f;
    
	float m_InvlidTime = 0.2f;//爆炸有效时间
}
