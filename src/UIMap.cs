/*
 * Lazily created singleton for the map window: Show instantiates it on first use and shows it each
 * call, while Close keeps the reference so later Show calls reuse it.
 */
using UnityEngine;

public class UIMap
{
    private static UIMap _instance;

    public UIMapWindow ui;

    private UIMap()
    {
    }

    public static UIMap Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new UIMap();
            }
            return _instance;
        }
    }

    public void Show()
    {
        if (ui == null)
        {
            ui = AssetManager.Instantiate("Prefab/UI/UIMapWindow", GameObject.Find("UI Root/Camera/UI")).GetComponent<UIMapWindow>();
        }
        
        // Runs on every Show, not only when the window is first created.
        AudioManager.Instance.PlayeMusicByPath(GameObject.Find("BackgroundMusic"),"Audio/BackgroundMusic/map",true);
        ui.Show();
    }

    public void Close()
    {
        if (ui)
        {
            ui.Close();
        }
    }
}
