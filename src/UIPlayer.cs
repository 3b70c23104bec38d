using UnityEngine;

/// <summary>
/// Lazy singleton holding the on-screen player bar.
/// </summary>
public class UIPlayer {
	/// <summary>
	/// 玩家UI信息面板
	/// </summary>
	public UIPlayerWindow ui;
	private UIPlayer() {
		
	}
	private static UIPlayer m_player = null;
	/// <summary>
	/// 实例化UIPlayer
	/// </summary>
	public static UIPlayer Instance {
		get {
			if (m_player == null) {
				m_player = new UIPlayer();
			}
			return m_player;
		}
	}
	/// <summary>
	/// 赋值UIPlayerWindow
	/// </summary>
	public void Show() {
		// Creates the bar only once; repeated Show calls reuse it.
		if (ui == null) {
			GameObject uiRoot = GameObject.Find("UI Root/Camera/UI");
			ui = AssetManager.Instantiate("Prefab/UI/UIPlayerWindow", uiRoot).GetComponent<UIPlayerWindow>();
		}
	}
	/// <summary>
	/// ui置空
	/// </summary>
	public void Closed() {
		if(ui)
		{
			ui.Closed();
			ui = null;
		}
	}
	/// <summary>
	/// 更新玩家信息
	/// </summary>
	/// <returns><c>true</c>, if UI was update, <c>false</c> otherwise.</returns>
	public bool UpdataUI() {
		if (ui) {
			ui.UpdataLabel();
			return true;
		}
		else {
			// When no bar is referenced, it is looked up by path; this throws if the window is
			// absent.
			ui = GameObject.Find("UI Root/Camera/UI/UIPlayerWindow").GetComponent<UIPlayerWindow>();
			ui.UpdataLabel();
			return false;
		}
	}
}
