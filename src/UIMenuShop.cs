/*
 * Lazily creates one shared menu window from the "Prefab/UI/Menu" prefab under the UI camera node
 * and forwards show, bag, shop and map requests to it. Each navigation method builds the window
 * first if none is held, so callers can open a tab directly without calling Show first. Close
 * closes the window and drops the reference, so the next request builds a fresh one.
 */
using UnityEngine;

public class UIMenuShop
{
    private static UIMenuShop instance;
    public MenuManager m_MenuManager;

    /// <summary>
    /// The private constructor leaves Instance as the only way to get the shared object.
    /// </summary>
    private UIMenuShop()
    {
    }
    public static UIMenuShop Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new UIMenuShop();
            }
            return instance;
        }
    }

    public void Show()
    {
        if (m_MenuManager == null)
        {
            m_MenuManager = AssetManager.Instantiate("Prefab/UI/Menu", GameObject.Find("UI Root/Camera/UI")).GetComponent<MenuManager>();
        }
        m_MenuManager.Show();
    }

    public void Close()
    {
        if (m_MenuManager != null)
        {
            m_MenuManager.Close();
            m_MenuManager = null;
        }
    }

    public void ToBag()
    {
        if (m_MenuManager == null)
        {
            m_MenuManager = AssetManager.Instantiate("Prefab/UI/Menu", GameObject.Find("UI Root/Camera/UI")).GetComponent<MenuManager>();
        }
        m_MenuManager.ToBag();
    }

    public void ToShop()
    {
        if (m_MenuManager == null)
        {
            m_MenuManager = AssetManager.Instantiate("Prefab/UI/Menu", GameObject.Find("UI Root/Camera/UI")).GetComponent<MenuManager>();
        }
        m_MenuManager.ToShop();
    }

    public void ToMap()
    {
        if (m_MenuManager == null)
        {
            m_MenuManager = AssetManager.Instantiate("Prefab/UI/Menu", GameObject.Find("UI Root/Camera/UI")).GetComponent<MenuManager>();
        }
        m_MenuManager.ToMap();
    }
}
