/*
 * Spawns short-lived popup messages and combat text under the "UI Root/Camera/UI" object through
 * one lazily created shared instance. Each call finds that root, instantiates a fresh prefab, and
 * hands the text, colour or number to the spawned UIMessageBoxWindow or UIShowBox, which animate
 * and destroy themselves, so nothing here tracks or removes popups. The critical, rating,
 * head-shot and kill effects are gated by four flags. A flag is set when its effect spawns and
 * cleared by the callback passed to UIShowBox.Init, so each category shows one effect at a time.
 */
using UnityEngine;

////处理带有数字提示性和UI窗口
public class UIMessageBox
{
	/// <summary>
	/// Holds only the window from the most recent call, since every show method overwrites it; that
	/// window destroys itself on its own timer, so this can point at an already destroyed object.
	/// </summary>
	public UIMessageBoxWindow ui;

	public UIMessageBox ()
	{
	}
	static UIMessageBox m_UIMessageBox = null;
	/// <summary>
	/// Created on first access and reused afterwards; the public constructor still allows separate
	/// instances, each with its own set of effect flags.
	/// </summary>
	public static UIMessageBox Instance {
		get {
			if (m_UIMessageBox == null) {
				m_UIMessageBox = new UIMessageBox ();
			}
			return m_UIMessageBox;
		}
	}
	//显示消息
	public void  Show (string str)
	{
		// The window's Show centres the label, colours it yellow, fades it and closes it after two
		// seconds.
		GameObject uiRoot = GameObject.Find ("UI Root/Camera/UI");
		ui = AssetManager.Instantiate ("Prefab/UI/UIMessageBox", uiRoot).GetComponent<UIMessageBoxWindow> ();
		ui.Show (str);
	}
	public void  Show (string str,Color _color)
	{
		GameObject uiRoot = GameObject.Find ("UI Root/Camera/UI");
		ui = AssetManager.Instantiate ("Prefab/UI/UIMessageBox", uiRoot).GetComponent<UIMessageBoxWindow> ();
		ui.Show (str,_color);
	}
	//显示升级消息
	public void  ShowLevelUp ()
	{
		// Same popup as Show, with a level-up sound played on the new box.
		GameObject box= AssetManager.Instantiate ("Prefab/UI/UIMessageBox", GameObject.Find ("UI Root/Camera/UI"));
		ui = box.GetComponent<UIMessageBoxWindow> ();
		ui.Show ("Level Up");
		
		AudioManager.Instance.PlayeSoundByPath(box,"Audio/EventSound/leve_up");
	}

	//显示金币不足
	public void  ShowGoldNotEnough ()
	{
		GameObject uiRoot = GameObject.Find ("UI Root/Camera/UI");
		ui = AssetManager.Instantiate ("Prefab/UI/UIMessageBox", uiRoot).GetComponent<UIMessageBoxWindow> ();
		ui.Show ("Gold is not enough");
	}
	
	//显示砖石不足
	public void  ShowDiamondsNotEnough ()
	{
		GameObject uiRoot = GameObject.Find ("UI Root/Camera/UI");
		ui = AssetManager.Instantiate ("Prefab/UI/UIMessageBox", uiRoot).GetComponent<UIMessageBoxWindow> ();
		ui.Show ("Diamonds is not enough");
	}

	//显示获得金币
	public void ShowGold(int _num,Vector3 _viewPos)
	{
		GameObject uiRoot = GameObject.Find ("UI Root/Camera/UI");
		GameObject tmpObj = AssetManager.Instantiate ("Prefab/UI/UIMessageBox", uiRoot);
		// The viewport point is raised by 0.2 of the viewport height before conversion, e.g. (0.5,
		// 0.3) becomes (0.5, 0.5). The resulting screen pixels are turned into NGUI's centred
		// units for the local position.
		tmpObj.transform.localPosition = UIScreenToNGUI.ScreenPosToNguiPos (UICamera.currentCamera.ViewportToScreenPoint (_viewPos+new Vector3(0,0.2f,0)));
		ui = tmpObj.GetComponent<UIMessageBoxWindow> ();
		ui.Show (_num.ToString());
	}

	//显示右上角加币	
	public void AddMoney(int _num)
	{
		// The window shows the absolute value with a plus sign and tweens it near the top right,
		// so AddMoney(-5) still shows "+5"; the Del and diamond variants work the same way at
		// their own positions.
		GameObject uiRoot = GameObject.Find ("UI Root/Camera/UI");
		GameObject tmpObj = AssetManager.Instantiate ("Prefab/UI/UIMessageBox", uiRoot);
		ui = tmpObj.GetComponent<UIMessageBoxWindow> ();
		ui.AddMoney(_num);
	}
	//显示右上角减币	
	public void DelMoney(int _num)
	{
		GameObject uiRoot = GameObject.Find ("UI Root/Camera/UI");
		GameObject tmpObj = AssetManager.Instantiate ("Prefab/UI/UIMessageBox", uiRoot);
		ui = tmpObj.GetComponent<UIMessageBoxWindow> ();
		ui.DelMoney(_num);
	}

	//显示右上角加钻
	public void AddDiamond(int _num)
	{
		GameObject uiRoot = GameObject.Find ("UI Root/Camera/UI");
		GameObject tmpObj = AssetManager.Instantiate ("Prefab/UI/UIMessageBox", uiRoot);
		ui = tmpObj.GetComponent<UIMessageBoxWindow> ();
		ui.AddDiamond(_num);
	}
	//显示右上角减钻
	public void DelDiamond(int _num)
	{
		GameObject uiRoot = GameObject.Find ("UI Root/Camera/UI");
		GameObject tmpObj = AssetManager.Instantiate ("Prefab/UI/UIMessageBox", uiRoot);
		ui = tmpObj.GetComponent<UIMessageBoxWindow> ();
		ui.DelDiamond(_num);
	}
	//显示右上角加经验
	public void AddExp(int _num)
	{
		GameObject uiRoot = GameObject.Find ("UI Root/Camera/UI");
		GameObject tmpObj = AssetManager.Instantiate ("Prefab/UI/UIMessageBox", uiRoot);
		ui = tmpObj.GetComponent<UIMessageBoxWindow> ();
		ui.AddExp(_num);
	}
	//显示文字提示信息
	public void ShowText(string str,Vector3 _pos,bool b_World)
	{
		// With b_World true, _pos is a world position converted to NGUI units; otherwise it is
		// used as a local position. The popup closes after one second.
		GameObject uiRoot = GameObject.Find ("UI Root/Camera/UI");
		GameObject tmpObj=AssetManager.Instantiate ("Prefab/UI/UIMessageBox", uiRoot);
		ui=tmpObj.GetComponent<UIMessageBoxWindow> ();
		//世界转为NGUI坐标
		ui.ShowText (str,_pos,b_World);
	}
	//显示文字提示信息
	public void ShowText(string str,Vector3 _pos,bool b_World,Color _color)
	{
		// Unlike the overload without a colour, the window moves its label rather than the popup
		// root to _pos.
		GameObject uiRoot = GameObject.Find ("UI Root/Camera/UI");
		GameObject tmpObj=AssetManager.Instantiate ("Prefab/UI/UIMessageBox", uiRoot);
		
		ui=tmpObj.GetComponent<UIMessageBoxWindow> ();
		//世界转为NGUI坐标
		ui.ShowText (str,_pos,b_World,_color);
	}


#region 显示伤害字体特效
	/// <summary>
	/// Each flag stays true while its effect is on screen. Excellent, Good, Great and Cool all
	/// share bExcellentShow, so a GOOD blocks a following GREAT until it closes.
	/// </summary>
	private bool bCriticalShow=false;
	private bool bExcellentShow=false;
	private bool bHeadShotShow=false;
	private bool bKilledShow=false;

	public void ResetCritecalShow()
	{
		bCriticalShow = false;
	}
	public void ResetExcellentShow()
	{
		bExcellentShow = false;
	}
	public void ResetHeadShotShow()
	{
		bHeadShotShow = false;
	}
	public void ResetKilledShow()
	{
		bKilledShow = false;
	}

	/// <summary>
	/// Clears every gate at once; an effect still on screen will clear its own flag again when its
	/// callback runs.
	/// </summary>
	public void ResetShow()
	{
		bCriticalShow =  false;
		bExcellentShow = false;
		bHeadShotShow = false;
		bKilledShow = false;
	}

	//显示爆击特效
	public void ShowText_Crtical(Vector3 worldPos)
	{
		// A second critical arriving while one is visible is dropped, not queued.
		if(bCriticalShow)
			return;
		
		// The flag is set before spawning and cleared when the box's Close runs its callback two
		// seconds after it starts.
		bCriticalShow = true;
		GameObject uiRoot = GameObject.Find ("UI Root/Camera/UI");
		GameObject tmpObj=AssetManager.Instantiate ("Prefab/UI/UIShowBox_Crtical", uiRoot);

		tmpObj.transform.localPosition = UIScreenToNGUI.WorldPosToNguiPos (worldPos);

		// Hands over the reset callback; the box's Close invokes it, so without Init it would have
		// no action to run.
		tmpObj.GetComponent<UIShowBox>().Init(ResetCritecalShow);

	}
	//显示评价特效
	public void ShowText_Excellent(Vector3 worldPos,string _info)
	{
		if(bExcellentShow)
			return;
		bExcellentShow = true;
		GameObject uiRoot = GameObject.Find ("UI Root/Camera/UI");
		GameObject tmpObj=AssetManager.Instantiate ("Prefab/UI/UIShowBox_Excellent", uiRoot);
		
		tmpObj.transform.localPosition = UIScreenToNGUI.WorldPosToNguiPos (worldPos);
		// Writes the caller's text into the first UILabel found on the effect; the overload
		// without _info keeps the prefab's own text.
		tmpObj.transform.GetComponentInChildren<UILabel>().text=_info;
		tmpObj.GetComponent<UIShowBox>().Init(ResetExcellentShow);
	}
	//显示评价特效
	public void ShowText_Excellent(Vector3 worldPos)
	{
		if(bExcellentShow)
			return;
		bExcellentShow = true;
		GameObject uiRoot = GameObject.Find ("UI Root/Camera/UI");
		GameObject tmpObj=AssetManager.Instantiate ("Prefab/UI/UIShowBox_Excellent", uiRoot);

		tmpObj.transform.localPosition = UIScreenToNGUI.WorldPosToNguiPos (worldPos);

		tmpObj.GetComponent<UIShowBox>().Init(ResetExcellentShow);
	}
	//显示评价特效
	public void ShowText_Good(Vector3 worldPos)
	{
		// Reuses the Excellent prefab and its flag, replacing only the label text.
		if(bExcellentShow)
			return;
		bExcellentShow = true;
		GameObject uiRoot = GameObject.Find ("UI Root/Camera/UI");
		GameObject tmpObj=AssetManager.Instantiate ("Prefab/UI/UIShowBox_Excellent", uiRoot);
		
		tmpObj.transform.localPosition = UIScreenToNGUI.WorldPosToNguiPos (worldPos);

		tmpObj.transform.GetComponentInChildren<UILabel>().text="GOOD !";

		
		tmpObj.GetComponent<UIShowBox>().Init(ResetExcellentShow);
	}
	//显示评价特效
	public void ShowText_Great(Vector3 worldPos)
	{
		if(bExcellentShow)
			return;
		bExcellentShow = true;
		GameObject uiRoot = GameObject.Find ("UI Root/Camera/UI");
		GameObject tmpObj=AssetManager.Instantiate ("Prefab/UI/UIShowBox_Excellent", uiRoot);
		
		tmpObj.transform.localPosition = UIScreenToNGUI.WorldPosToNguiPos (worldPos);

		tmpObj.transform.GetComponentInChildren<UILabel>().text="GREAT !";
		
		tmpObj.GetComponent<UIShowBox>().Init(ResetExcellentShow);
	}
	//显示评价特效
	public void ShowText_Cool(Vector3 worldPos)
	{
		if(bExcellentShow)
			return;
		bExcellentShow = true;
		GameObject uiRoot = GameObject.Find ("UI Root/Camera/UI");
		GameObject tmpObj=AssetManager.Instantiate ("Prefab/UI/UIShowBox_Excellent", uiRoot);
		
		tmpObj.transform.localPosition = UIScreenToNGUI.WorldPosToNguiPos (worldPos);

		tmpObj.transform.GetComponentInChildren<UILabel>().text="COOL !";
		
		tmpObj.GetComponent<UIShowBox>().Init(ResetExcellentShow);
	}
	//显示爆头特效
	public void ShowText_HeadShot(Vector3 worldPos)
	{
		if(bHeadShotShow)
			return;
		bHeadShotShow = true;
		GameObject uiRoot = GameObject.Find ("UI Root/Camera/UI");
		GameObject tmpObj=AssetManager.Instantiate ("Prefab/UI/UIShowBox_Head Shot", uiRoot);
		
		tmpObj.transform.localPosition = UIScreenToNGUI.WorldPosToNguiPos (worldPos);

		AudioManager.Instance.PlayeSoundByPath(tmpObj,"Audio/hurt_sound/head_blow01");
		
		tmpObj.GetComponent<UIShowBox>().Init(ResetHeadShotShow);
	}
	//显示击杀特效
	public void ShowText_Killed(Vector3 worldPos)
	{
		if(bKilledShow)
			return;
		bKilledShow = true;
		GameObject uiRoot = GameObject.Find ("UI Root/Camera/UI");
		GameObject tmpObj=AssetManager.Instantiate ("Prefab/UI/UIShowBox_Killed", uiRoot);

		tmpObj.transform.localPosition = UIScreenToNGUI.WorldPosToNguiPos (worldPos);

		tmpObj.GetComponent<UIShowBox>().Init(ResetKilledShow);
	}

	//显示数字字体
	public void ShowText_Num(Vector3 worldPos,Color _color,int _num)
	{
		GameObject uiRoot = GameObject.Find ("UI Root/Camera/UI");
		// Number popups are not gated, so each call spawns a box. Set runs before the box's Start,
		// which makes the box destroy itself after 0.5 seconds without any callback.
		GameObject tmpObj=AssetManager.Instantiate ("Prefab/UI/UIShowBox_Num", uiRoot);

		tmpObj.transform.localPosition = UIScreenToNGUI.WorldPosToNguiPos (worldPos);
		tmpObj.GetComponent<UIShowBox> ().Set (_color, _num);
	}

	/// <summary>
	/// Same as ShowText_Num with a fixed red colour.
	/// </summary>
	public void ShowText_NumRed(Vector3 worldPos,int _num)
	{
		GameObject uiRoot = GameObject.Find ("UI Root/Camera/UI");
		GameObject tmpObj=AssetManager.Instantiate ("Prefab/UI/UIShowBox_Num", uiRoot);
		
		tmpObj.transform.localPosition = UIScreenToNGUI.WorldPosToNguiPos (worldPos);
		tmpObj.GetComponent<UIShowBox> ().Set (Color.red, _num);
	}
	
	public void ShowText_NumWhite(Vector3 worldPos,int _num)
	{
		GameObject uiRoot = GameObject.Find ("UI Root/Camera/UI");
		GameObject tmpObj=AssetManager.Instantiate ("Prefab/UI/UIShowBox_Num", uiRoot);
		
		tmpObj.transform.localPosition = UIScreenToNGUI.WorldPosToNguiPos (worldPos);
		tmpObj.GetComponent<UIShowBox> ().Set (Color.white, _num);
	}
	
	//显示补血
	public void ShowAddBlood(int _blood)
	{
		// No timer is started here; for _blood 25 the label reads "+ 25".
		GameObject uiRoot = GameObject.Find ("UI Root/Camera/UI");
		GameObject tmpObj=AssetManager.Instantiate ("Prefab/UI/UIShowAddBlood", uiRoot);
		
		tmpObj.transform.GetComponentInChildren<UILabel>().text="+ "+_blood;

		AudioManager.Instance.PlayeSoundByPath(tmpObj,"Audio/UI_sound/button_buy");
	}
#endregion
}
