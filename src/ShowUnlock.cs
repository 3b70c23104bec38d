/*
 * Keeps a static flag telling the main page whether to show a weapon-unlock popup. CheckNow sets
 * the flag from whether the bag's new-unlock list has entries. CheckUnlock scans throw, melee and
 * gun weapons in that order for one whose OpenLevel the player's level has reached and whose bag
 * entry still has FirstShowFlag 0.
 */
using UnityEngine;

public class ShowUnlock : MonoBehaviour {
	//主页面显示选择界面解锁.

    public static bool bShowUnlock = false; //弹出框标志位.

    public static void Reset()
    {
        bShowUnlock = false;
    }

    public static void CheckNow()
    {
        if (UIBagData.m_NewUnLockList.Count > 0)
        {
            bShowUnlock = true;
        }
        else
        {
            bShowUnlock = false;
        }
    }

    public static bool CheckUnlock()
    {
        // The scan stops at the first match. That bag entry is added to m_NewUnLockList if it is
        // not already there, and true is returned, so each call reports at most one unlock. Melee
        // and gun weapons are checked only when no throw weapon matched.
        foreach (DB_ThrowWeapon t in UIGoodsData.GetAllThrow())
        {
            if (UIPlayerData.GetLevel() >= t.OpenLevel)//判断等级满足条件
            {
                DB_Bag bag = UIBagData.GetThrowWeaponById(t.Id);
                
                    if (bag.FirstShowFlag == 0)
                    {
                        bShowUnlock = true;
                        if (!UIBagData.m_NewUnLockList.Contains(bag)) UIBagData.m_NewUnLockList.Add(bag);
                        return true;
                    
                } 
            }
        }

        foreach (DB_MeleeWeapon m in UIGoodsData.GetAllMelee())
        {
            if (UIPlayerData.GetLevel() >= m.OpenLevel)//判断等级满足条件
            {
                DB_Bag bag = UIBagData.GetMeleeWeaponById(m.Id);
                
                    if (bag.FirstShowFlag == 0)
                    {
                        bShowUnlock = true;
                        if (!UIBagData.m_NewUnLockList.Contains(bag)) UIBagData.m_NewUnLockList.Add(bag);
                        return true;
                    
                } 
            }
        }
        foreach (DB_GunWeapon g in UIGoodsData.GetAllGun())
        {
            if (UIPlayerData.GetLevel() >= g.OpenLevel)//判断等级满足条件
            {

                DB_Bag bag = UIBagData.GetGunWeaponById(g.Id);

                
                
                    if (bag.FirstShowFlag == 0)
                    {
                        bShowUnlock = true;
                        if (!UIBagData.m_NewUnLockList.Contains(bag)) UIBagData.m_NewUnLockList.Add(bag);

                        return true;
                    
                } 
            }
        }
        // When nothing qualifies, false is returned but bShowUnlock is left as it was. A true set
        // earlier stays until Reset or CheckNow changes it.
        return false;
    }
}
