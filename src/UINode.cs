/*
 * Lazily created singleton that closes a UINodeWindow found in the scene, doing nothing when none
 * exists.
 */
using UnityEngine;

//关卡节点窗口
public class UINode
{
	private static UINode _instance = null;

	private UINode(){}

	public static UINode Instance {
		get{
			if(_instance==null)
			{
				_instance = new UINode();
			}
			return _instance;
		}
	}

	public void Closed()
	{
		UINodeWindow ui = Object.FindObjectOfType<UINodeWindow>();
		if(ui != null)
		{
			ui.Close();
		}
	}
}
