/*
 * Lazily created singleton that instantiates the weapon window prefab under the UI camera node on
 * the first Show and keeps the component reference, so repeated Show calls do nothing until
 * Closed.
 */
using UnityEngine;

public class UIGunWeapon
{
    private static UIGunWeapon _instance;

    public UIGunWeaponWindow ui;
    
    private UIGunWeapon()
    {
    }

    public static UIGunWeapon Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new UIGunWeapon();     
            }
            return _instance;
        }
    }

    public void Show()
    {
        if (ui == null)
        {
            GameObject parent = GameObject.Find("UI Root/Camera/UI");
            GameObject obj = AssetManager.Instantiate("Prefab/UI/UIWeaponWindow", parent);
            ui = obj.GetComponent<UIGunWeaponWindow>();
        }
    }

    public void Closed()
    {
        if (ui)
        {
            ui.Closed();
            // Clearing the reference lets the next Show instantiate a new window.
            ui = null;
        }
    }
}
