/*
 * Keeps one lazily created holder for the throw weapon panel: Show spawns the prefab under the UI
 * root only when none is held, and Closed tells it to close and drops the reference.
 */
using UnityEngine;

public class UIThrowWeapon
{
	private static UIThrowWeapon _instance = null;
	public UIThrowWeaponLogic ui;

	private  UIThrowWeapon()
	{
	}

	public static UIThrowWeapon Instance {
		get{
			if(_instance==null)
			{
				_instance = new UIThrowWeapon();
			}
			return _instance;
		}
	}
	

	public void Show()
	{
		if(ui == null)
		{
			GameObject uiRoot = GameObject.Find("UI Root/Camera/UI");
            ui = AssetManager.Instantiate("Prefab/UI/UIThrowWeapon", uiRoot).GetComponent<UIThrowWeaponLogic>();
		}
	}
	
	public void Closed()
	{
		
		// Unity's bool conversion treats a destroyed component as false, so Closed then neither
		// calls into it nor clears the field.
		if(ui)
		{
			ui.Closed();
			ui = null;
		}
	}
}
