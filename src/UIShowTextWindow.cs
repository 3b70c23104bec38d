/*
 * Floating damage text that follows a target and rises over time. It removes itself when the
 * target is gone, after three seconds, or half a second after nearing the top limit.
 */
using UnityEngine;
//显示行走文字
public class UIShowTextWindow : MonoBehaviour 
{
	public UILabel m_label;

	private Transform m_Target;

	private float m_currentTime;

	private Vector3 m_pos;
	private Vector3 m_upSpeed=new Vector3(0,2,0);

	public TweenScale m_scale;
	
	private Vector3 _position;

	private bool bComplete=false;
	
	public UIShowTextWindow ()
	{
	}

	void Start()
	{
		// The speed depends on the first frame's deltaTime; a screen height of 640 with a 0.02 s
		// frame gives 256 units per second.
		m_upSpeed=new Vector3(0,UIScreenToNGUI.m_ScreenHeight*Time.deltaTime*20);
	}
	// Update is called once per frame
	void Update () 
	{
		if (m_Target == null) 
		{
			Destroy(gameObject);
			return;
		}
		m_currentTime += Time.deltaTime;
		UpdatePos();
	}
	//更新位置
	void UpdatePos()
	{
		transform.localPosition =UIScreenToNGUI.ToPosLimtMaxAndMin(m_Target.position,( m_upSpeed* m_currentTime));
		if( transform.localPosition.y>=(UIScreenToNGUI.m_maxY*0.99f))
		{
			// bComplete keeps the delayed Destroy from being scheduled again on every later frame.
			if(bComplete)
				return;
			bComplete=true;
			Destroy(gameObject,0.5f);
		}
	}

	//显示伤害数字
	public void ShowDamage(int damage,Transform _target)
	{
		m_Target=_target;
		m_label.text = damage.ToString();


		Destroy(gameObject,3);
	}

	//显示暴击
	public void ShowRICTDamage(int damage,Transform _target)
	{
		m_label.text =damage.ToString();
		m_Target=_target;
		m_label.color=Color.red;
		m_scale.ResetToBeginning();
		m_scale.PlayForward();

		Destroy(gameObject,3);
	}

	public void Close()
	{
		Destroy (gameObject);
	}
}
