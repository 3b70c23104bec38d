/*
 * Removes a combat effect by itself. Number boxes, marked by Set, vanish after 0.5 seconds; the
 * others wait two seconds, run the callback from Init, then destroy themselves.
 */
using UnityEngine;

//用于控制左下角的连击等特效
public class UIShowBox : MonoBehaviour 
{
	private System.Action m_Action;

	private bool bNum;

	public UIShowBox ()
	{
	}

	void Start()
	{
		if(bNum)
		{
			Destroy(gameObject,0.5f);
		}
		else
		{
			Invoke("Close",2.0f);
		}
	}

	void Close()
	{
		m_Action.Invoke ();
		Destroy (gameObject);
	}

	public void Init(System.Action _action)
	{
		m_Action = _action;
	}
	public void Set(Color _color,int _num)
	{
		transform.GetComponentInChildren<UILabel>().color=_color;
		transform.GetComponentInChildren<UILabel>().text=_num.ToString();

		bNum = true;
	}
}
