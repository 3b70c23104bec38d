/*
 * Keeps one lazily created holder that spawns the quit window prefab under the UI root and drops
 * it on close.
 */
using UnityEngine;

public class UIQuit
{
	private static UIQuit _instance = null;
	public UIQuitWindow ui;

	private  UIQuit(){}

	public static UIQuit Instance {
		get{
			if(_instance==null)
			{
				_instance = new UIQuit();
			}
			return _instance;
		}
	}

	public void Show()
	{
		if(ui == null)
		{
			ui = AssetManager.Instantiate("Prefab/UI/UIQuitWindow",GameObject.Find("UI Root/Camera/UI")).GetComponent<UIQuitWindow>();
            ui.Show();
		}
	}

	public void Close()
	{
		if(ui != null)
		{
            ui.Close();
			// Clearing the reference lets the next Show build a new window; while it is set, Show
			// does nothing.
			ui = null;
		}
	}
}
