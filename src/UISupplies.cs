/*
 * Keeps one lazily created holder that instantiates the supplies window under the UI root only
 * when none is held, and releases it on Close.
 */
using UnityEngine;

public class UISupplies
{
	private static UISupplies _instance = null;
	public UISuppliesLogic ui;

	private  UISupplies()
	{
	}

	public static UISupplies Instance {
		get{
			if(_instance==null)
			{
				_instance = new UISupplies();
			}
			return _instance;
		}
	}
	

	public void Show()
	{
		if(ui == null)
		{
			GameObject uiRoot = GameObject.Find("UI Root/Camera/UI");
            ui = AssetManager.Instantiate("Prefab/UI/UISuppliesWindow", uiRoot).GetComponent<UISuppliesLogic>();
		}
	}

	public void Close()
	{
		// Unity's bool conversion is false for a destroyed component too, so a window already
		// destroyed elsewhere is not told to close.
		if(ui)
		{
			ui.Closed();
			ui = null;
		}
	}
}
