/*
 * Drives the start menu. Show clears the new-unlock list, rechecks unlocks, rewinds the camera and
 * icon tweens, then plays them forward, so the buttons animate in each time the menu opens. The
 * shop, bag and map buttons hand off to UIMenuShop and then close the start menu. The tool button
 * opens the tool panel and leaves this menu open.
 */
using UnityEngine;

public class UIStartMenuWindow : MonoBehaviour {
	public TweenPosition m_TweenPostionCamera;
	public TweenPosition m_TweenPostionIcon;
	public GameObject m_SecondIcon;
	public TweenScale m_TweenScaleShop;
	public TweenScale m_TweenScaleBag;
	public TweenScale m_TweenScaleMap;
	public TweenScale m_TweenScaleTool;
	public GameObject m_MannuObj;
	public TweenScale m_ManuTwScale;
	public void ShowManual(){
		m_MannuObj.SetActive(true);
		m_ManuTwScale.ResetToBeginning();
		m_ManuTwScale.PlayForward();	
	}
	public void CloseManual(){
		m_MannuObj.SetActive(false);

	}
	public void Show() {
		UIBagData.m_NewUnLockList.Clear();
		ShowUnlock.CheckNow();
		// Reset rewinds every tween, so the PlayForward calls below start from the beginning.
		Reset();
		GameObject.Find("Main Camera").GetComponent<MainLogic>().ShowMove();
		m_TweenPostionIcon.PlayForward();
		m_TweenScaleShop.PlayForward();
		m_TweenScaleBag.PlayForward();
		m_TweenScaleMap.PlayForward();
		m_TweenScaleTool.PlayForward();
	}
	public void ToBag() {
		AudioManager.Instance.PlayeSoundByPath(this.gameObject,"Audio/UI_sound/button03");
		UIMenuShop.Instance.ToBag();
		UIStartMenu.Instance.Close();
	}
	
	public void ToShop() {
		AudioManager.Instance.PlayeSoundByPath(this.gameObject,"Audio/UI_sound/button03");
		UIMenuShop.Instance.ToShop();
		UIStartMenu.Instance.Close();
	}
	
	public void ToMap() {
		AudioManager.Instance.PlayeSoundByPath(this.gameObject,"Audio/UI_sound/button03");
		UIMenuShop.Instance.ToMap();
		UIStartMenu.Instance.Close();
	}
	public void ToTool() {
		AudioManager.Instance.PlayeSoundByPath(this.gameObject,"Audio/UI_sound/button03");
		UIPause.Instance.ShowTool();
	}
	private void Reset() {
		CloseManual();
		// Falls back to the TweenPosition on the main camera when none is assigned.
		if(m_TweenPostionCamera == null)
		{
			m_TweenPostionCamera = Camera.main.GetComponent<TweenPosition>();			
		}
		GameObject.Find("Main Camera").GetComponent<MainLogic>().ResetPostion();
		m_TweenPostionIcon.ResetToBeginning();
		m_SecondIcon.SetActive(false);
		m_TweenScaleShop.ResetToBeginning();
		m_TweenScaleBag.ResetToBeginning();
		m_TweenScaleMap.ResetToBeginning();
		m_TweenScaleTool.ResetToBeginning();
	}
	public void Close() {
		// Reset runs first, so the camera position reset and the tween rewinds happen before the
		// window is destroyed.
		Reset();
		Destroy(this.gameObject);
	}
	public void SecondIconShow()
	{
		m_SecondIcon.SetActive(true);
	}
	public void Exit() {
		Application.Quit();
	}
}
