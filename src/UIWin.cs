/*
 * Gives one shared handle to the win window. It reuses a UIWinWindow object already in the scene,
 * or instantiates the prefab if none is found. Closing the window also loads the "MenuSence"
 * scene.
 */
using UnityEngine;

public class UIWin
{
    private UIWinWindow _ui;
    private static UIWin _instance;

    public UIWin()
    {
    }

    public UIWinWindow Ui
    {
        get
        {
            if (_ui==null)
            {
                GameObject uiWinWindow = GameObject.Find("UI Root/Camera/UI/UIWinWindow");
                if(uiWinWindow==null)
                {
                    uiWinWindow = AssetManager.Instantiate("Prefab/UI/UIWinWindow", GameObject.Find("UI Root/Camera/UI").transform);
                }
                _ui = uiWinWindow.GetComponent<UIWinWindow>();
            }
            return _ui;
        }
        // Setting this to null makes the next read look up or create the window again.
        set { _ui = value; }
    }

    public static UIWin Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new UIWin();
            }
            return _instance;
        }
    }

    public void Show()
    {
        Ui.Show();
    }

    public void Close()
    {
        Ui.Close();
        Application.LoadLevel("MenuSence");
    }
}
