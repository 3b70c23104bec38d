using UnityEngine;

/// <summary>
/// Lazy singleton wrapping the play window found in the scene under the UI root.
/// </summary>
public class UIPlay
{ 
    private UIPlayWindow _ui;

    public UIPlayLogic m_logic;

    public UIPlayWindow ui
    {
        get
        {
            // A destroyed Unity object compares equal to null, so the lookup runs again after the
            // window closes.
            if (_ui == null)
            {
                FindTarget();
            } 
            return _ui; 
        }
        set
        {
            _ui = value;
        }

    }


    private UIPlay()
    {
    }

    static private UIPlay m_UIPlay = null; 

    /// <summary>
    /// UIPlay的唯一接口
    /// </summary>
    /// <value></value>
    static public UIPlay Instance
    {
        get
        {
            if (m_UIPlay == null)
            {
                m_UIPlay = new UIPlay();
            } 
            return m_UIPlay;
        }
    }

    public void FindTarget()
    {
        // With no window in the scene, ui stays null.
        GameObject window = GameObject.Find("UI Root/Camera/UI/UIPlayWindow");
        if (window != null)
        {
            ui = window.GetComponent<UIPlayWindow>();
        }
    }

    public void Show()
    {
        // Getting ui already runs FindTarget, so this branch is reached when the scene has no
        // play window.
        if (ui == null)
        {
            GameObject root = GameObject.Find("UI Root/Camera/UI");
            ui = AssetManager.Instantiate("Prefab/UI/UIPlayWindow", root).GetComponent<UIPlayWindow>();
        } 
        m_logic = ui.transform.GetComponent<UIPlayLogic>(); 
        m_logic.Init();

    }

    public void Hide()
    {
        if (ui)
        {
            ui.Close(); 
        }
    }


} 
