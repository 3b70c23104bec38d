/*
 * Opens the start menu window, starts the looping start music and picks which view to show from
 * the current scene. Show and ToBag act only when no window is held, so a second call while it is
 * open does nothing and does not switch views. Close releases the window, so the next Show or
 * ToBag rebuilds it and restarts the music.
 */
using UnityEngine;

public class UIStartMenu  
{
    private static UIStartMenu _instance;
    private UIStartMenuWindow _ui;

    public UIStartMenu()
    {
    }

    public static UIStartMenu Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new UIStartMenu();
            }
            return _instance;
        }
    }
    public void Show()
    {
        if (_ui==null)
        {
            AudioManager.Instance.PlayeMusicByPath(GameObject.Find("BackgroundMusic"),"Audio/BackgroundMusic/start",true);
            _ui = AssetManager.Instantiate("Prefab/UI/UIStartMenu", GameObject.Find("UI Root/Camera/UI")).GetComponent<UIStartMenuWindow>();
            // Coming back from the map or bag scene reopens that view instead of the default
            // screen.
            if(SenceManager.CurrentSence==SenceManager.Map)
            {
                _ui.ToMap();
            }
            else if(SenceManager.CurrentSence==SenceManager.Bag)
            {
                _ui.ToBag();
            }
            else
            {
                _ui.Show();
            }
        }
    }

    public void ToBag()
    {
        if(_ui==null)
        {
            AudioManager.Instance.PlayeMusicByPath(GameObject.Find("BackgroundMusic"), "Audio/BackgroundMusic/start", true);
            _ui = AssetManager.Instantiate("Prefab/UI/UIStartMenu", GameObject.Find("UI Root/Camera/UI")).GetComponent<UIStartMenuWindow>();
            _ui.ToBag();
        }
    }

    public void Close()
    {
        if (_ui != null)
        {
            _ui.Close();
            _ui = null;
        }
    }
}
