/*
 * Animates one popup label, and each show method starts a timer that destroys the popup's game
 * object. Positioned text and the top-right counters close after one second, and plain prompts
 * after two. The top-right methods tween the label between fixed NGUI points, upwards for gains
 * and downwards for losses, while an alpha tween fades it.
 */
using UnityEngine;

public class UIMessageBoxWindow : MonoBehaviour 
{
	public UILabel m_label;
	public TweenPosition mTwPos;
	public TweenAlpha mAlpha;

	private Vector3 m_StartPos;
	private Vector3 m_EndPos;

	public TweenScale m_TwScale;

	//显示到某个地点
	public void ShowText(string str,Vector3 _pos,bool b_World)
	{
		m_label.text=str;
		m_TwScale.ResetToBeginning();
		m_TwScale.PlayForward();

		if(b_World )
			transform.localPosition = UIScreenToNGUI.WorldPosToNguiPos(_pos);
		else
			transform.localPosition = _pos;
		
		// Close is called by name through Invoke, so renaming Close stops every timer in this
		// class.
		Invoke("Close",1.0f);
	}
	//显示到某个地点
	public void ShowText(string str,Vector3 _pos,bool b_World,Color _color)
	{
		m_label.text=str;
		m_TwScale.ResetToBeginning();
		m_TwScale.PlayForward();
		
		// This overload moves the label, not the popup root, so the root stays where it was
		// spawned.
		if(b_World )
			m_label.transform.localPosition = UIScreenToNGUI.WorldPosToNguiPos(_pos);
		else
			m_label.transform.localPosition = _pos;
		
		m_label.color=_color;
		
		Invoke("Close",1.0f);
	}
	//显示提示
	public void Show(string str)
	{
		m_label.transform.localPosition=Vector3.zero;
		m_label.text=str;
		m_label.color=Color.yellow;
		PlayAlpha ();
		Invoke("Close",2.0f);

		AudioManager.Instance.PlayeSoundByPath(this.gameObject,"Audio/UI_sound/button00");
	}
	public void Show(string str,Color _color)
	{
		m_label.transform.localPosition=Vector3.zero;
		m_label.text=str;
		m_label.color=_color;
		PlayAlpha ();
		Invoke("Close",2.0f);
		AudioManager.Instance.PlayeSoundByPath(this.gameObject,"Audio/UI_sound/button00");
	}

	public void Close()
	{
		Destroy (gameObject);
	}

	/// <summary>
	/// Tweens from the current world position to the same point raised by _height; for example, y
	/// 1.0 with _height 0.5 ends at y 1.5.
	/// </summary>
	public void Show(string str,float _height)
	{
		m_label.text=str;
		mTwPos.from=transform.position;
		mTwPos.to=new Vector3(transform.position.x,transform.position.y+_height,transform.position.z);
		mTwPos.ResetToBeginning();
		mTwPos.PlayForward();
		Invoke("Close",1.0f);
	}

	private void PlayAlpha()
	{
		mAlpha.ResetToBeginning();
		mAlpha.PlayForward();
	}


#region 右上角三个显示

	public void AddMoney(int _num)
	{
		// The label rises 31 units, from y 106 to y 137, at the gold counter's x of -54. DelMoney
		// swaps the two ends so the label falls.
		m_StartPos=new Vector3(-54,106,0);
		m_EndPos=new Vector3(-54,137,0);

		m_label.transform.localPosition=m_StartPos;
		mTwPos.from=m_StartPos;
		mTwPos.to=m_EndPos;
		mTwPos.ResetToBeginning();
		mTwPos.PlayForward();
		PlayAlpha();
		
		// Mathf.Abs makes the sign depend on the method rather than the argument, so AddMoney(-10)
		// shows "+10".
		m_label.text="+"+Mathf.Abs(_num).ToString();
		// Colours the first UILabel found on this object or its children, which need not be
		// m_label.
		transform.GetComponentInChildren<UILabel>().color=Color.yellow;
		Invoke("Close",1.0f);
	}
	public void DelMoney(int _num)
	{
		m_StartPos=new Vector3(-54,106,0);
		m_EndPos=new Vector3(-54,137,0);

		m_label.transform.localPosition=m_EndPos;
		mTwPos.from=m_EndPos;
		mTwPos.to=m_StartPos;
		mTwPos.ResetToBeginning();
		mTwPos.PlayForward();
		
		m_label.text="-"+Mathf.Abs(_num).ToString();
		PlayAlpha();
		transform.GetComponentInChildren<UILabel>().color=Color.yellow;
		Invoke("Close",1.0f);
	}

	public void AddDiamond(int _num)
	{
		m_StartPos=new Vector3(132,106,0);
		m_EndPos=new Vector3(132,137,0);
		
		m_label.transform.localPosition=m_StartPos;
		mTwPos.from=m_StartPos;
		mTwPos.to=m_EndPos;
		mTwPos.ResetToBeginning();
		mTwPos.PlayForward();

		m_label.text="+"+Mathf.Abs(_num).ToString();
		PlayAlpha();
		transform.GetComponentInChildren<UILabel>().color=Color.yellow;
		Invoke("Close",1.0f);
	}
	public void DelDiamond(int _num)
	{
		m_StartPos=new Vector3(132,106,0);
		m_EndPos=new Vector3(132,137,0);

		m_label.transform.localPosition=m_EndPos;
		mTwPos.from=m_EndPos;
		mTwPos.to=m_StartPos;
		mTwPos.ResetToBeginning();
		mTwPos.PlayForward();

		m_label.text="-"+Mathf.Abs(_num).ToString();
		PlayAlpha();
		transform.GetComponentInChildren<UILabel>().color=Color.yellow;
		Invoke("Close",1.0f);
	}


	public void AddExp(int _num)
	{
		// Experience text sits further left and lower and rises 30 units. Its colour is never set,
		// so it keeps the prefab label's colour.
		m_StartPos=new Vector3(-200,80,0);
		m_EndPos=new Vector3(-200,110,0);

		m_label.transform.localPosition=m_StartPos;
		mTwPos.from=m_StartPos;
		mTwPos.to=m_EndPos;
		mTwPos.ResetToBeginning();
		mTwPos.PlayForward();
		
		m_label.text="+Exp "+Mathf.Abs(_num).ToString();
		PlayAlpha();
		Invoke("Close",1.0f);
	}

	#endregion
}
