/*
 * A lazily created singleton that owns the loading window. LoadMenu and LoadPlay create the window
 * under the UI node on first use and forward the call to it. Close destroys the window and clears
 * the reference, so the next load builds a new one.
 */
using UnityEngine;

public class UILoading
{
  
    private static UILoading m_UILoading = null;
    public static UILoading Instance
    {
        get
        {
            if (m_UILoading == null)
            {
                m_UILoading = new UILoading();
            }
            return m_UILoading;
        }
    }

    public UILoadingWindow ui;

    private void Init()
    {
        if (ui == null)
        {
            // The window is placed under this exact hierarchy path; a renamed node makes uiRoot null.
            GameObject uiRoot = GameObject.Find("UI Root/Camera/UI");
           
            ui=AssetManager.Instantiate("Prefab/UI/UILoadingWindow", uiRoot).GetComponent<UILoadingWindow>();

        }
    }

    public void Close()
    {
        // Unity's bool test on a component is also false for a window that has already been
        // destroyed.
        if (ui)
        {
            ui.Close();
            ui = null;
        }
    }
    public void LoadMenu()
    {
        Init();
        ui.LoadMenu();
    }

    public void LoadPlay()
    {
        Init();
        ui.LoadPlay();
    }
}
