/*
 * Keeps one lazily created holder that builds the melee weapon UI prefab under the UI root on the
 * first Show, reusing it until Closed asks it to close and drops the reference.
 */
using UnityEngine;

public class UIMeleeWeapon {
    private static UIMeleeWeapon _instance;
    public UIMeleeWeaponLogic ui;
    private UIMeleeWeapon() {

    }

    public static UIMeleeWeapon Instance {
        get {
            if (_instance==null) {
                _instance=new UIMeleeWeapon();
            }
            return _instance;
        }
    }

    // 显示
    public void Show(){
		if(ui==null)
		{
			GameObject parent = GameObject.Find("UI Root/Camera/UI");
		ui=AssetManager.Instantiate("Prefab/UI/UIMeleeWeapon",parent).GetComponent<UIMeleeWeaponLogic>();
		}
    }
	
	public void Closed(){
		// Unity's bool conversion also treats a destroyed component as false, so a panel destroyed
		// elsewhere is skipped here.
		if(ui)
		{
			ui.Closed();
			ui = null;
		}
	}
}
