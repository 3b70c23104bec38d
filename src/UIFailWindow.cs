/*
 * Runs the defeat popup. Show pauses the game, grants a fixed reward, saves the bag data, plays
 * the defeat music and shows either the unlock panel or the result panel. Close and Retry restore
 * normal time and load the menu or play scene.
 */
using UnityEngine;

public class UIFailWindow : MonoBehaviour {
	public TweenScale mTweenScale;
	public UILabel mDiamondLabel;
	public UILabel mMoneyLabel;
	public UILabel mExpLabel;
	public GameObject m_ShowUnlock;
	public GameObject m_ShowUnlockButtom;

	int mDay = 1;

	public void Show()
	{
		UIPlay.Instance.ui.SaveUpSpeed ();
		gameObject.SetActive (true);
		// Time.timeScale persists across scene loads, so every exit path here sets it back to 1
		// before loading a level.
		Time.timeScale = 0f;

		// These label texts are literals that match the amounts granted below, so change them
		// together.
		mMoneyLabel.text = "50";
		mExpLabel.text = "20";
		mDiamondLabel.text = "0";

		UIPlayerData.AddGold (50);

		UIPlayerData.AddExp (20);

		UIPlay.Instance.ui.UpdateExp ();

		// The save runs after the gold and experience are added, so the reward is stored.
		UIBagData.SaveData ();

		AudioManager.Instance.PlayeMusicByPath (gameObject, "Audio/EventSound/defeat", false);

		if (ShowUnlock.bShowUnlock)
		{
			m_ShowUnlock.SetActive (true);
			mTweenScale.gameObject.SetActive (false);
			m_ShowUnlockButtom.SetActive (true);
		}
		else
		{
			mTweenScale.gameObject.SetActive (true);
			mTweenScale.PlayForward ();
			m_ShowUnlock.SetActive (false);
			m_ShowUnlockButtom.SetActive (false);
		}
	}

	/// <summary>
	/// Switches from the unlock panel to the scaled result panel.
	/// </summary>
	public void ShowWin()
	{
		mTweenScale.gameObject.SetActive (true);
		mTweenScale.PlayForward ();
		m_ShowUnlock.SetActive (false);
		m_ShowUnlockButtom.SetActive (false);
	}

	public void Close()
	{
		Time.timeScale = 1f;
		Destroy (gameObject);
		ReturnMenu ();
	}

	private void ReturnMenu()
	{
		// Records the Bag screen as the target before loading the menu scene. Retry clears it with
		// NoSence instead.
		SenceManager.CurrentSence = SenceManager.Bag;

		Time.timeScale = 1f;
		AudioManager.Instance.PlayeSoundByPath (gameObject, "Audio/UI_sound/button_small");
		Application.LoadLevel ("MenuSence");
	}

	public void Retry()
	{
		SenceManager.CurrentSence = SenceManager.NoSence;

		AudioManager.Instance.PlayeSoundByPath (gameObject, "Audio/UI_sound/button_small");
		Time.timeScale = 1f;
		Destroy (gameObject);
		Application.LoadLevel ("ZombiePlay");
	}
}
