/*
 * Pause and settings panel. Opening it plays a scale-in tween, freezes game time by setting
 * Time.timeScale to 0, and refreshes the sound, music and fire-mode controls from PlayerPrefs. Its
 * button handlers write those preferences or load another scene. Close resets the tween, sets
 * timeScale back to 1 and destroys the window object.
 */
using UnityEngine;

public class UIPauseWindow : MonoBehaviour  
{
    public TweenScale m_TweenScale;
  
    public GameObject m_pauseIcon;
	
	public GameObject m_soundTrue;
	public GameObject m_soundFalse;
	public GameObject m_musicTrue;
	public GameObject m_musicFalse;
	
	public UIToggle m_PressFireToggle;
	public UIToggle m_AutoFireToggle;
	
	/// <summary>
	/// These mirror the stored Sound and Music preferences. The click handlers flip them, then the
	/// icon setters overwrite them from PlayerPrefs.
	/// </summary>
	private bool bSound;
	private bool bMusic;
	
	public GameObject m_GameSenceShow;
	
    private void Show()
    {
        m_TweenScale.ResetToBeginning();
        m_TweenScale.PlayForward();       
        // Freezes scaled game time while the panel is up. Close and the scene-loading handlers set
        // it back to 1.
        Time.timeScale = 0;
		Init();
    }
	
	private void Init()
	{
		SetSoundIcon();
		SetMusicIcon();
		SetControl();
	}
	
	private void SetSoundIcon()
	{
		// A missing Sound key counts as 1, so sound reads as on until a preference is saved.
		if(PlayerPrefs.GetInt("Sound", 1) == 1)
		{
			m_soundTrue.SetActive(true);
			m_soundFalse.SetActive(false);
			bSound = true;
		}else
		{
			m_soundTrue.SetActive(false);
			m_soundFalse.SetActive(true);
			bSound = false;
		}
	}
	
	private void SetMusicIcon()
	{
		if(PlayerPrefs.GetInt("Music", 1) == 1)
		{
			m_musicTrue.SetActive(true);
			m_musicFalse.SetActive(false);
			bMusic = true;
		}
		else
		{
			m_musicTrue.SetActive(false);
			m_musicFalse.SetActive(true);
			bMusic = false;
		}
	}
	
	private void SetControl()
	{
		// The two toggles are always set opposite each other. A missing PressFire key reads as 0,
		// which selects auto fire.
		if(PlayerPrefs.GetInt("PressFire", 0) == 1)
		{
			m_PressFireToggle.value = true;	
			m_AutoFireToggle.value = false;
		}
		else
		{
			m_PressFireToggle.value = false;
			m_AutoFireToggle.value = true;
		}
	}
    /// <summary>
    /// 按键声音
    /// </summary>
    public void SoundClick()
    {
		bSound = !bSound;
		if(bSound)
		{
			AudioManager.Instance.SetSound(true);
		}else
		{
			AudioManager.Instance.SetSound(false);
		}
		// SetSoundIcon rereads the stored Sound preference, so the icons and bSound end up
		// matching what is saved rather than the flipped value.
		SetSoundIcon();
		
		AudioManager.Instance.PlayeSoundByPath(gameObject,"Audio/UI_sound/button01");
    }
    /// <summary>
    /// 背景音乐
    /// </summary>
    public void MusicClick()
    {
        // Unlike SoundClick, the click sound here plays before the setting changes.
        AudioManager.Instance.PlayeSoundByPath(gameObject,"Audio/UI_sound/button01");
		
		bMusic = !bMusic;
		if(bMusic)
		{
			AudioManager.Instance.SetMusic(true);
		}else
		{
			AudioManager.Instance.SetMusic(false);
			
		}
		SetMusicIcon();
    }
	
	public void PressFire()
	{
		AudioManager.Instance.PlayeSoundByPath(gameObject,"Audio/UI_sound/button01");
        // 1 selects press-to-fire, and SetControl reads this key the next time the panel opens.
        PlayerPrefs.SetInt("PressFire", 1);
		
		// The aim object's MiaoZhun component is told to refresh only when an object named
		// MiaoDian exists.
		GameObject goMuzhun = GameObject.Find("MiaoDian");
		if(goMuzhun != null)
		{
			goMuzhun.GetComponent<MiaoZhun>().SetAutoShoot();
		}
		
	}
	
	public void AutoFire()
	{
		AudioManager.Instance.PlayeSoundByPath(gameObject,"Audio/UI_sound/button01");
        // 0 selects auto fire. The same aim-object refresh as in PressFire follows.
        PlayerPrefs.SetInt("PressFire", 0);
		
		GameObject goMuzhun = GameObject.Find("MiaoDian");
		if(goMuzhun != null)
		{
			goMuzhun.GetComponent<MiaoZhun>().SetAutoShoot();
		}
		
	}
	
    public void ShowTool()
    {
		// ShowTool hides the in-game display object and the pause icon, while ShowPause shows
		// both. Both then run the same Show sequence.
		m_GameSenceShow.SetActive(false);
        m_pauseIcon.SetActive(false);
        Show();
    }
	
	public void ShowPause()
	{
		m_GameSenceShow.SetActive(true);
		m_pauseIcon.SetActive(true);
        Show();
	}
    /// <summary>
    /// 返回
    /// </summary>
    public void GoMenu()
    {
        // timeScale is global and survives scene loads, so it is restored before leaving;
        // otherwise the next scene would start frozen.
        Time.timeScale = 1f;
        UILoading.Instance.LoadMenu();
        SenceManager.CurrentSence = SenceManager.NoSence;
        Application.LoadLevel("MenuSence");    
		
        Close();

    }

    /// <summary>
    /// 重新开始
    /// </summary>
    public void ReStart()
    {
        AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/UI_sound/button_small");
		
        Time.timeScale = 1f;
        UILoading.Instance.LoadPlay();
		
		SenceManager.CurrentSence = SenceManager.NoSence;
		Application.LoadLevel("ZombiePlay");
		
		Close();		
    }
	
	public void Continue()
	{
		Close();
	}

    public void Close()
    {
        m_TweenScale.ResetToBeginning();
        Time.timeScale = 1f;
        Destroy(gameObject);
    }

    public void CloseWindow()
    {
        // The click sound is attached to the object named Sound rather than to this window, and
        // closing is handed to UIPause.
        GameObject sound = GameObject.Find("Sound");
        AudioManager.Instance.PlayeSoundByPath(sound,"Audio/UI_sound/button03");
        UIPause.Instance.Close();
    }
	
	public void QuitSenceToMap()
	{
		// Same flow as GoMenu, except the scene state is set to Map instead of NoSence.
		SenceManager.CurrentSence = SenceManager.Map;
        Time.timeScale = 1f;
		
		UILoading.Instance.LoadMenu();
        Application.LoadLevel("MenuSence");    
		Close();
	}
}
