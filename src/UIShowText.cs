/*
 * Lazily created singleton that reports an upgrade's result by showing a fixed message through
 * UIMessageBox's shared instance; it keeps no state.
 */
using UnityEngine;

//强化结果提示
public class UIShowText
{
	private static UIShowText _instance = null;

	private UIShowText(){}

	public static UIShowText Instance {
		get{
			if(_instance==null)
			{
				_instance = new UIShowText();
			}
			return _instance;
		}
	}

	public void ShowSuccess()
	{
		UIMessageBox.Instance.Show("Upgrade succeeded");
	}

	public void ShowFail()
	{
		UIMessageBox.Instance.Show("Upgrade failed");
	}
}
