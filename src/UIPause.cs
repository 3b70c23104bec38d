/*
 * Shares one pause window. Show creates it only when none is held, ShowTool and ShowPause reuse
 * it, and Close has the window close itself and then drops the reference so the next Show makes a
 * new one.
 */
using UnityEngine;
//游戏界面UI。包括买商品界面，显示战力信息界面等等
public class UIPause 
{
	public UIPauseWindow ui;
	public UIPause ()
	{
	}
	static UIPause m_UIPause=null;
	public static UIPause Instance {
		get 
		{
			if(m_UIPause==null)
			{
				m_UIPause=new UIPause();
			}
			return m_UIPause;
		}
	}

	//显示游戏界面
	public void Show()
	{
		if(ui==null)
		{
			GameObject root=GameObject.Find("UI Root/Camera/UI");
			ui=AssetManager.Instantiate("Prefab/UI/UIPauseWindow",root).GetComponent<UIPauseWindow>();
		}
	}

	//显示链接界面
	public void ShowTool()
	{
		Show ();
		ui.ShowTool ();
	}
	//显示暂停界面
	public void ShowPause()
	{
		Show ();
		ui.ShowPause ();
	}
	//关闭游戏界面
	public void Close()
	{
		if(ui!=null)
		{
			ui.Close();
			ui=null;
		}
	}
}
