/*
 * Runs the inventory screen. Four tabs (gun, melee, throw and supplies) each rebuild a scrollable
 * grid of items from UIBagData and UIGoodsData. Small slot widgets show what EquipedManager has
 * loaded: two slots each for gun, throw and melee, and one for supplies. Clicking a grid row shows
 * its "+" or "-" button, depending on whether the item is equipped; those buttons load or unload
 * the item and refresh the matching slot widget. Clicking a filled slot first switches to that
 * slot's tab, then shows a remove button, so mCurrentBagType and the per-row dictionaries match
 * the slot being cleared. Rows and buttons report back to this object through NGUI
 * UIButtonMessage, and each item is identified by the two-digit GoodsId written into its row's
 * name.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIBagWindow : MonoBehaviour
{
    public GameObject m_gunSwitchButtom;

    public GameObject m_throwSwitchButtom;
    public GameObject m_meleeSwitchButtom;
    public GameObject m_suppliesSwitchButtom;
    public Transform m_bagParent;

    /// <summary>
    /// ClearList destroys every row in this list before the next tab is built, so rows from
    /// different tabs never mix in m_bagParent.
    /// </summary>
    private List<GameObject> m_ItemList = new List<GameObject>();//实例化道具，方便管理
    /// <summary>
    /// Maps GoodsId to the "+" child of its row in the current tab. This dictionary and the two
    /// below are filled only for rows that can be loaded or unloaded, so GoodsId 1 in the gun,
    /// melee and throw tabs never appears as a key.
    /// </summary>
    private Dictionary<int, GameObject> m_ItemDic_Add = new Dictionary<int, GameObject>();
    /// <summary>
    /// Maps GoodsId to the row's "-" child. It is filled and cleared together with m_ItemDic_Add.
    /// </summary>
    private Dictionary<int, GameObject> m_ItemDic_Del = new Dictionary<int, GameObject>();
    /// <summary>
    /// Maps GoodsId to the row's "Equiped" marker. Load and unload handlers toggle it directly, so
    /// the grid follows EquipedManager without a rebuild.
    /// </summary>
    private Dictionary<int, GameObject> m_ItemDic_Equiped = new Dictionary<int, GameObject>();

    /// <summary>
    /// ShowGun, ShowMelee, ShowThrow and ShowSupplies all reuse this for their own lists.
    /// It always holds the category last shown.
    /// </summary>
    private List<DB_Bag> mBagList;
    private List<DB_Bag> mThrowBagList;

    //背包管理标志位
    private int mCurrentBagType = 0;
    /// <summary>
    /// The single supplies slot widget. Its UITexture is cached in Init, and UpdateSmallSuppliesBag
    /// shows or hides the widget by whether a supply is equipped.
    /// </summary>
    public GameObject m_smallSuppliesBag;
    private UITexture m_smallSuppliesTexture;

    /// <summary>
    /// Remove button for the supplies slot, shown only by SmallSuppliesBagClick when a supply is
    /// equipped.
    /// </summary>
    public GameObject m_smallSuppliesBagDel;

    /// <summary>
    /// Two widgets per category, one for each of slots 0 and 1. Init looks up each one's "Texture"
    /// and "SmallSuppliesBagDel" children. The slot click handlers parse these objects' names as
    /// the slot index, so the names must be "0" and "1".
    /// </summary>
    public List<GameObject> m_smallGunListBag;
    public List<GameObject> m_smallThrowListBag;
    public List<GameObject> m_smallMeleeListBag;

    private List<int> mThrowEquiped = new List<int>();
    /// <summary>
    /// Parallel lists filled in Init, all indexed by slot: the icon object, its UITexture and the
    /// slot's remove button. The throw and melee lists below follow the same layout.
    /// </summary>
    List<GameObject> m_smallGunTextureObjList = new List<GameObject>();
    List<UITexture> m_smallGunTextureList = new List<UITexture>();
    List<GameObject> m_smallGunDelList = new List<GameObject>();

    List<GameObject> m_smallThrowTextureObjList = new List<GameObject>();
    List<UITexture> m_smallThrowTextureList = new List<UITexture>();
    List<GameObject> m_smallThrowDelList = new List<GameObject>();

    List<GameObject> m_smallMeleeTextureObjList = new List<GameObject>();
    List<UITexture> m_smallMeleeTextureList = new List<UITexture>();
    List<GameObject> m_smallMeleeDelList = new List<GameObject>();

    /// <summary>
    /// Shown or hidden once in Start, from the static ShowUnlock.bShowUnlock flag.
    /// </summary>
    public GameObject m_NewUnlock;
    /// <summary>
    /// Blood sprite and label next to the supplies slot showing the heal amount, for example "+50".
    /// They are switched on and off together with the supplies slot.
    /// </summary>
    public GameObject m_BloodSpirte;
    public UILabel m_BloodLabel;

	// Use this for initialization
	void Start ()
    {
        // Init has to fill the slot lists before anything indexes them. OpenGunBag builds the gun
        // grid only if mCurrentBagType's initial 0 differs from DB_Weaopon_Type.Gun, because it
        // returns early when that tab is already current.
        Init();
        OpenGunBag();

        if (ShowUnlock.bShowUnlock)
        {
            m_NewUnlock.SetActive(true);
        }
        else
        {
            m_NewUnlock.SetActive(false);
        }
	}

    /// <summary>
    /// Caches the supplies texture and collects the child objects of the six slot widgets, hiding
    /// every icon and remove button. The Update* calls at the end then show icons only for occupied
    /// slots.
    /// </summary>
    private void Init()
    {
        m_smallSuppliesTexture = m_smallSuppliesBag.GetComponent<UITexture>();
        UpdateSmallSuppliesBag();

        // Exactly two slots per category. Each of m_smallGunListBag, m_smallThrowListBag and
        // m_smallMeleeListBag needs at least two entries or the indexing throws.
        for (int i = 0; i < 2; i++)
        {
            m_smallGunTextureObjList.Add(m_smallGunListBag[i].transform.FindChild("Texture").gameObject);
            m_smallGunTextureList.Add(m_smallGunTextureObjList[i].GetComponent<UITexture>());
            m_smallGunDelList.Add(m_smallGunListBag[i].transform.FindChild("SmallSuppliesBagDel").gameObject);
            m_smallGunTextureObjList[i].SetActive(false);
            m_smallGunDelList[i].SetActive(false);

            m_smallThrowTextureObjList.Add(m_smallThrowListBag[i].transform.FindChild("Texture").gameObject);
            m_smallThrowTextureList.Add(m_smallThrowTextureObjList[i].GetComponent<UITexture>());
            m_smallThrowDelList.Add(m_smallThrowListBag[i].transform.FindChild("SmallSuppliesBagDel").gameObject);
            m_smallThrowTextureObjList[i].SetActive(false);
            m_smallThrowDelList[i].SetActive(false);

            m_smallMeleeTextureObjList.Add(m_smallMeleeListBag[i].transform.FindChild("Texture").gameObject);
            m_smallMeleeTextureList.Add(m_smallMeleeTextureObjList[i].GetComponent<UITexture>());
            m_smallMeleeDelList.Add(m_smallMeleeListBag[i].transform.FindChild("SmallSuppliesBagDel").gameObject);
            m_smallMeleeTextureObjList[i].SetActive(false);
            m_smallMeleeDelList[i].SetActive(false);
        }

        // These run after the loop because they index the lists the loop has just filled.
        UpdateSmallGunBag();
        UpdateSmallThrowBag();
        UpdateSmallMeleeBag();
    }

    /// <summary>
    /// Hides the remove buttons on all six weapon slot widgets. The supplies remove button is
    /// handled separately in CloseAllAddDel.
    /// </summary>
    private void CloseBagAddDel()
    {
        for (int i = 0; i < 2; i++)
        {
            m_smallGunDelList[i].SetActive(false);
            m_smallThrowDelList[i].SetActive(false);
            m_smallMeleeDelList[i].SetActive(false);
        }
    }

    //关闭所有菜单
    private void CloseAll()
    {
        // Turns off all four tab highlight objects. Each Open* method turns exactly one back on.
        m_gunSwitchButtom.SetActive(false);
        m_throwSwitchButtom.SetActive(false);
        m_meleeSwitchButtom.SetActive(false);
        m_suppliesSwitchButtom.SetActive(false);
    }

    public void OpenGunBag()
    {
        // The click sound plays even when the tab is already open.
        AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/UI_sound/button03");
        // A repeat click on the current tab returns here, leaving the grid, scroll position and
        // any visible "+" or "-" button as they are.
        if (mCurrentBagType == DB_Weaopon_Type.Gun)
        {
            return;
        }

        // Scrolls back to the start before the grid is rebuilt, so a new tab never opens at the
        // old tab's scroll offset.
        m_bagParent.GetComponent<UIScrollView>().ResetPosition();

        CloseAll();
        
        m_gunSwitchButtom.SetActive(true);
        // mCurrentBagType is set before ShowGun. The click handlers switch on it to decide which
        // EquipedManager calls to make.
        mCurrentBagType = DB_Weaopon_Type.Gun;
        
        ShowGun();
    }

    public void OpenMeleeBag()
    {
        AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/UI_sound/button03");
        // Same early-return rule as OpenGunBag, for the melee tab.
        if (mCurrentBagType == DB_Weaopon_Type.Melee)
        {
            return;
        }

         m_bagParent.GetComponent<UIScrollView>().ResetPosition();

        CloseAll();
        
        m_meleeSwitchButtom.SetActive(true);
        mCurrentBagType = DB_Weaopon_Type.Melee;
        
        ShowMelee();
    }

    public void OpenThrowBag()
    {
        AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/UI_sound/button03");
        // Same early-return rule as OpenGunBag, for the throw tab.
        if (mCurrentBagType == DB_Weaopon_Type.Throw)
        {
            return;
        }

         m_bagParent.GetComponent<UIScrollView>().ResetPosition();

        CloseAll();
        
        m_throwSwitchButtom.SetActive(true);
        mCurrentBagType = DB_Weaopon_Type.Throw;
        
        ShowThrow();
    }

    public void OpenSuppliseBag()
    {
        
        AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/UI_sound/button03");
        // Same early-return rule as OpenGunBag, for the supplies tab.
        if (mCurrentBagType == DB_Weaopon_Type.Supplies)
        {
            return;
        }


         m_bagParent.GetComponent<UIScrollView>().ResetPosition();

        CloseAll();
        
        m_suppliesSwitchButtom.SetActive(true);
        mCurrentBagType = DB_Weaopon_Type.Supplies;
        
        ShowSupplies();
    }

    public void Return()
    {
        // Same as ToMap.
        ToMap();
    }

    public void ToMap()
    {
        // The sound plays on the scene object named "Sound" rather than on this window, which
        // Closed destroys right after.
        AudioManager.Instance.PlayeSoundByPath(GameObject.Find("Sound"), "Audio/UI_sound/button03");
        Closed();
        UIMap.Instance.Show();
    }

    public void ToShop()
    {
        // Shows the shop, then destroys this window.
        UIMenuShop.Instance.Show();
        Closed();
    }

    /// <summary>
    /// Empties the grid and all three per-row dictionaries so the next Show* can refill them.
    /// </summary>
    private void ClearList()
    {
        for (int i = 0; i < m_ItemList.Count; i++)
        {
            // DestroyImmediate removes the rows at once. Destroy would leave them under
            // m_bagParent until the end of the frame, and the Reposition in the following Show*
            // would still lay them out.
            DestroyImmediate(m_ItemList[i]);
        }

        // The dictionaries must be empty before the next Show*, because Dictionary.Add throws on a
        // key that is already present.
        m_ItemList.Clear();
        m_ItemDic_Add.Clear();
        m_ItemDic_Del.Clear();
        m_ItemDic_Equiped.Clear();
    }

    /// <summary>
    /// Builds one GunBag row per bought gun, wiring its icon, bullet icon, capacity label, level
    /// label and buttons.
    /// </summary>
    private void ShowGun()
    {
        ClearList();

        mBagList = UIBagData.GetAllGunBag();

        foreach (var gun in mBagList)
        {
            // Guns with BuyFlag 0 get no row.
            if (gun.BuyFlag == 0)
            {
                continue;
            }
            // The enhanced lookup supplies the capacity, icons and WeaponLevel shown on the row.
            DB_GunWeapon gunWeapon = UIGoodsData.GetGunByIdEnchance(gun.GoodsId);

            GameObject gunBag = AssetManager.InstantiateHaveParent("Prefab/PrefabItem/GunBag", m_bagParent);
            m_ItemList.Add(gunBag);

            //处理名字，方便活动IDS

            gunBag.name = gun.GoodsId.ToString("00");
            // The magazine stock is only read in the else branch below, for the ammo count of
            // non-default guns.
            DB_Bag bag = UIBagData.GetGunMagazineById(gun.GoodsId);

            // GoodsId 1 is shown as always equipped, with no "+" or "-" and an unlimited ammo
            // count. It is left out of all three dictionaries.
            if(gun.GoodsId == 1)
            {
                gunBag.transform.FindChild("Equiped").gameObject.SetActive(true);
                gunBag.transform.FindChild("+").gameObject.SetActive(false);
                gunBag.transform.FindChild("-").gameObject.SetActive(false);
                gunBag.transform.FindChild("Equiped").gameObject.SetActive(true);
                gunBag.transform.FindChild("WeaponLevel").gameObject.SetActive(false);
                // With Capasity 30 the label is "30x[FFFF00]∞": NGUI shows "30x" and then a yellow
                // ∞.
                gunBag.transform.FindChild("Capasity").GetComponent<UILabel>().text = gunWeapon.Capasity.ToString() + "x" + "[FFFF00]∞";
            }
            else
            {
                // The marker's starting state comes from EquipedManager.CheckEquipedGun.
                m_ItemDic_Equiped.Add(gun.GoodsId, gunBag.transform.FindChild("Equiped").gameObject);
                if (EquipedManager.CheckEquipedGun(gun.GoodsId))
                {
                    m_ItemDic_Equiped[gun.GoodsId].SetActive(true);
                }
                else
                {
                    m_ItemDic_Equiped[gun.GoodsId].SetActive(false);
                }

                // With Capasity 30 and GoodsNum 5 the label is "30x[FFFF00]5", showing the stock
                // of 5 in yellow.
                gunBag.transform.FindChild("Capasity").GetComponent<UILabel>().text = gunWeapon.Capasity.ToString() + "x" + "[FFFF00]" + bag.GoodsNum.ToString();

                m_ItemDic_Add.Add(gun.GoodsId, gunBag.transform.FindChild("+").gameObject);
                m_ItemDic_Del.Add(gun.GoodsId, gunBag.transform.FindChild("-").gameObject);

                // Both buttons start hidden until ItemClick reveals one. Their UIButtonMessage
                // target is set to this window, so their clicks are sent here.
                m_ItemDic_Add[gun.GoodsId].SetActive(false);
                m_ItemDic_Add[gun.GoodsId].GetComponent<UIButtonMessage>().target = gameObject;
                m_ItemDic_Del[gun.GoodsId].SetActive(false);
                m_ItemDic_Del[gun.GoodsId].GetComponent<UIButtonMessage>().target = gameObject;

              
            }

            ////////////新增子弹icon//////////////////
            gunBag.transform.FindChild("Texture").GetComponent<UITexture>().mainTexture = AssetManager.InstantiateObject(gunWeapon.IconPath) as Texture2D;
            // The bullet icon is set only on gun rows.
            gunBag.transform.FindChild("BulletTexture").GetComponent<UITexture>().mainTexture = AssetManager.InstantiateObject(gunWeapon.BulletIconPath) as Texture2D;

            // Row clicks are sent to this window, where ItemClick reads the row's name as the
            // GoodsId.
            gunBag.GetComponent<UIButtonMessage>().target = gameObject;
           

            // Level 0 hides the label; level 3 shows "+3".
            if (gunWeapon.WeaponLevel == 0)
            {
                gunBag.transform.FindChild("WeaponLevel").gameObject.SetActive(false);
            }
            else
            {
                gunBag.transform.FindChild("WeaponLevel").gameObject.SetActive(true);
                gunBag.transform.FindChild("WeaponLevel").GetComponent<UILabel>().text = "+" + gunWeapon.WeaponLevel.ToString();
            }
        }

        // Lays out all the new rows in one pass after they have been created.
        m_bagParent.GetComponent<UIGrid>().Reposition();
        
    }

    /// <summary>
    /// Handler for a row's "+" button. It loads the item into EquipedManager for the current tab
    /// and refreshes that tab's slot widget.
    /// </summary>
    public void AddClick(GameObject _obj)
    {
        AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/UI_sound/button01");
        // The button is a direct child of its row, so the parent's name is the GoodsId: a row
        // named "07" gives 7.
        int goodsId = int.Parse(_obj.transform.parent.name);

        switch (mCurrentBagType)
        {
            case DB_Weaopon_Type.Gun:
                // A false result from LoadGun is shown as "Bag is full!", and the Equiped marker
                // stays unchanged.
                if (EquipedManager.LoadGun(goodsId))
                {
                    // The key exists because "+" buttons are only reachable on rows that were
                    // added to the dictionaries.
                    m_ItemDic_Equiped[goodsId].SetActive(true);
                    UpdateSmallGunBag();
                }
                else
                {
                    UIMessageBox.Instance.Show("Bag is full!");
                }
                break;
            case DB_Weaopon_Type.Melee:
                if (EquipedManager.LoadMelee(goodsId))
                {
                    m_ItemDic_Equiped[goodsId].SetActive(true);
                    UpdateSmallMeleeBag();
                }
                else
                {
                    UIMessageBox.Instance.Show("Bag is full!");
                }
                break;
            case DB_Weaopon_Type.Throw:
                if (EquipedManager.LoadThrow(goodsId))
                {
                    m_ItemDic_Equiped[goodsId].SetActive(true);
                    UpdateSmallThrowBag();
                }
                else
                {
                    UIMessageBox.Instance.Show("Bag is full!");
                }
                break;
            case DB_Weaopon_Type.Supplies:
                if (EquipedManager.LoadSupplies(goodsId))
                {
                    m_ItemDic_Equiped[goodsId].SetActive(true);
                    UpdateSmallSuppliesBag();
                }
                else
                {
                    UIMessageBox.Instance.Show("Bag is full!");
                }
                break;
        }
        // The "+" button hides whether the load succeeded or not, so the row shows no action until
        // it is clicked again.
        _obj.SetActive(false);
           
    }

    /// <summary>
    /// Handler for a row's "-" button, the reverse of AddClick. When an unload returns false, the
    /// only visible change is that the button hides.
    /// </summary>
    public void DelClick(GameObject _obj)
    {
        AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/UI_sound/button01");
        int goodsId = int.Parse(_obj.transform.parent.name);

        switch (mCurrentBagType)
        {
            case DB_Weaopon_Type.Gun:
                if (EquipedManager.UnloadGun(goodsId))
                {
                    m_ItemDic_Equiped[goodsId].SetActive(false);
                    UpdateSmallGunBag();
                }
                break;
            case DB_Weaopon_Type.Melee:
                if (EquipedManager.UnloadMelee(goodsId))
                {
                    m_ItemDic_Equiped[goodsId].SetActive(false);
                    UpdateSmallMeleeBag();
                }
                break;
            case DB_Weaopon_Type.Throw:
                if (EquipedManager.UnloadThrow(goodsId))
                {
                    m_ItemDic_Equiped[goodsId].SetActive(false);
                    UpdateSmallThrowBag();
                }
                break;
            case DB_Weaopon_Type.Supplies:
                if (EquipedManager.UnloadSupplies(goodsId))
                {
                    m_ItemDic_Equiped[goodsId].SetActive(false);
                    UpdateSmallSuppliesBag();
                }
                break;
        }
        _obj.SetActive(false);
    }

    /// <summary>
    /// Builds the melee grid the same way as ShowGun, but the label shows Durability and there is
    /// no bullet icon.
    /// </summary>
    private void ShowMelee()
    {
        ClearList();

        mBagList = UIBagData.GetAllMeleeBag();

        foreach (var entry in mBagList)
        {
            if (entry.BuyFlag == 0)
            {
                continue;
            }
            DB_MeleeWeapon meleeWeapon = UIGoodsData.GetMeleeByIdEnchance(entry.GoodsId);

            GameObject meleeBag = AssetManager.InstantiateHaveParent("Prefab/PrefabItem/MeleeBag", m_bagParent);

            m_ItemList.Add(meleeBag);

            //处理名字 ， 方便ID
            meleeBag.name = entry.GoodsId.ToString("00");

            // GoodsId 1 is the always-equipped default: "∞" label, no buttons, no level, and no
            // dictionary entries.
            if (entry.GoodsId == 1)
            {
                meleeBag.transform.FindChild("Equiped").gameObject.SetActive(true);
                meleeBag.transform.FindChild("+").gameObject.SetActive(false);
                meleeBag.transform.FindChild("-").gameObject.SetActive(false);
                meleeBag.transform.FindChild("Capasity").GetComponent<UILabel>().text = "∞";
                meleeBag.transform.FindChild("Equiped").gameObject.SetActive(true);
                meleeBag.transform.FindChild("WeaponLevel").gameObject.SetActive(false);
            }
            else
            {
                m_ItemDic_Equiped.Add(entry.GoodsId, meleeBag.transform.FindChild("Equiped").gameObject);
                if (EquipedManager.CheckEquipedMelee(entry.GoodsId))
                {
                    m_ItemDic_Equiped[entry.GoodsId].SetActive(true);
                }
                else
                {
                    m_ItemDic_Equiped[entry.GoodsId].SetActive(false);
                }

                // Shows the weapon's Durability number instead of an ammo count.
                meleeBag.transform.FindChild("Capasity").GetComponent<UILabel>().text = meleeWeapon.Durability.ToString();
                m_ItemDic_Add.Add(entry.GoodsId, meleeBag.transform.FindChild("+").gameObject);
                m_ItemDic_Del.Add(entry.GoodsId, meleeBag.transform.FindChild("-").gameObject);

                m_ItemDic_Add[entry.GoodsId].SetActive(false);
                m_ItemDic_Add[entry.GoodsId].GetComponent<UIButtonMessage>().target = gameObject;
                m_ItemDic_Del[entry.GoodsId].SetActive(false);
                m_ItemDic_Del[entry.GoodsId].GetComponent<UIButtonMessage>().target = gameObject;
            }

            meleeBag.transform.FindChild("Texture").GetComponent<UITexture>().mainTexture = AssetManager.InstantiateObject(meleeWeapon.IconPath) as Texture2D;
            if (meleeWeapon.WeaponLevel == 0)
            {
                meleeBag.transform.FindChild("WeaponLevel").gameObject.SetActive(false);
            }
            else
            {
                meleeBag.transform.FindChild("WeaponLevel").gameObject.SetActive(true);
                meleeBag.transform.FindChild("WeaponLevel").GetComponent<UILabel>().text = "+" + meleeWeapon.WeaponLevel.ToString();
            }
      
            meleeBag.GetComponent<UIButtonMessage>().target = gameObject;
        }

        m_bagParent.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// Builds the throw grid. Weapon data comes from GetThrowById, and no level label is set.
    /// </summary>
    private void ShowThrow()
    {
        ClearList();

        mBagList = UIBagData.GetAllThrowBag();

        foreach (var entry in mBagList)
        {
            if (entry.BuyFlag == 0)
            {
                continue;
            }
            DB_ThrowWeapon throwWeapon = UIGoodsData.GetThrowById(entry.GoodsId);

            GameObject throwBag = AssetManager.InstantiateHaveParent("Prefab/PrefabItem/ThrowBag", m_bagParent);

            m_ItemList.Add(throwBag);

            throwBag.name = entry.GoodsId.ToString("00");

            // GoodsId 1 is always equipped here too, with "∞" instead of a count.
            if (entry.GoodsId == 1)
            {
                throwBag.transform.FindChild("Equiped").gameObject.SetActive(true);
                throwBag.transform.FindChild("+").gameObject.SetActive(false);
                throwBag.transform.FindChild("-").gameObject.SetActive(false);
                throwBag.transform.FindChild("MagazineNum").GetComponent<UILabel>().text = "∞";
            }
            else
            {
                m_ItemDic_Equiped.Add(entry.GoodsId, throwBag.transform.FindChild("Equiped").gameObject);
                if (EquipedManager.CheckEquipedThrow(entry.GoodsId))
                {
                    m_ItemDic_Equiped[entry.GoodsId].SetActive(true);
                }
                else
                {
                    m_ItemDic_Equiped[entry.GoodsId].SetActive(false);
                }


                // The count shown is the stock's ChildNum from the bag data.
                DB_Bag stock = UIBagData.GetThrowWeaponById(entry.GoodsId);
                throwBag.transform.FindChild("MagazineNum").GetComponent<UILabel>().text = stock.ChildNum.ToString();
                m_ItemDic_Add.Add(entry.GoodsId, throwBag.transform.FindChild("+").gameObject);
                m_ItemDic_Del.Add(entry.GoodsId, throwBag.transform.FindChild("-").gameObject);

                m_ItemDic_Add[entry.GoodsId].SetActive(false);
                m_ItemDic_Add[entry.GoodsId].GetComponent<UIButtonMessage>().target = gameObject;
                m_ItemDic_Del[entry.GoodsId].SetActive(false);
                m_ItemDic_Del[entry.GoodsId].GetComponent<UIButtonMessage>().target = gameObject;
               
            }
           
            throwBag.transform.FindChild("Texture").GetComponent<UITexture>().mainTexture = AssetManager.InstantiateObject(throwWeapon.IconPath) as Texture2D;

            throwBag.GetComponent<UIButtonMessage>().target = gameObject;
        }

        m_bagParent.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// Builds the supplies grid. There is no BuyFlag filter and no GoodsId 1 exception, so every
    /// entry gets "+", "-" and an Equiped marker.
    /// </summary>
    private void ShowSupplies()
    {
        ClearList();

        mBagList = UIBagData.GetAllSuppliseBag();

        foreach (var entry in mBagList)
        {
            DB_Prop prop = UIGoodsData.GetPropById(entry.GoodsId);

            GameObject propBag = AssetManager.InstantiateHaveParent("Prefab/PrefabItem/SupplieBag", m_bagParent);
            m_ItemList.Add(propBag);

            propBag.name = entry.GoodsId.ToString("00");

            m_ItemDic_Equiped.Add(entry.GoodsId, propBag.transform.FindChild("Equiped").gameObject);
            if (EquipedManager.CheckEquipedSupplise(entry.GoodsId))
            {
                m_ItemDic_Equiped[entry.GoodsId].SetActive(true);
            }
            else
            {
                m_ItemDic_Equiped[entry.GoodsId].SetActive(false);
            }

            DB_Bag stock = UIBagData.GetPropById(entry.GoodsId);
            // With BloodNum 50 and ChildNum 3 the label is "+50 x [FFFF00]3": the heal amount,
            // then the stock in yellow.
            propBag.transform.FindChild("MagazineNum").GetComponent<UILabel>().text = "+" + prop.BloodNum.ToString() + " x " + "[FFFF00]" + stock.ChildNum.ToString();

            m_ItemDic_Add.Add(entry.GoodsId, propBag.transform.FindChild("+").gameObject);
            m_ItemDic_Del.Add(entry.GoodsId, propBag.transform.FindChild("-").gameObject);

            m_ItemDic_Add[entry.GoodsId].SetActive(false);
            m_ItemDic_Add[entry.GoodsId].GetComponent<UIButtonMessage>().target = gameObject;
            m_ItemDic_Del[entry.GoodsId].SetActive(false);
            m_ItemDic_Del[entry.GoodsId].GetComponent<UIButtonMessage>().target = gameObject;


            propBag.transform.FindChild("Texture").GetComponent<UITexture>().mainTexture = AssetManager.InstantiateObject(prop.IconPath) as Texture2D;

            propBag.GetComponent<UIButtonMessage>().target = gameObject;
        }

        m_bagParent.GetComponent<UIGrid>().Reposition();
        

    }

    /// <summary>
    /// Hides every "+" and "-" in the grid, the supplies remove button and all six slot remove
    /// buttons, so at most one action button is visible after a click.
    /// </summary>
    private void CloseAllAddDel()
    {
        foreach (var item in m_ItemDic_Add.Values)
        {
            item.SetActive(false);
        }

        foreach (var item in m_ItemDic_Del.Values)
        {
            item.SetActive(false);
        }

        m_smallSuppliesBagDel.SetActive(false);
        CloseBagAddDel();
    }

    /// <summary>
    /// Row click handler, reached through the row's UIButtonMessage. It shows "-" if the item is
    /// equipped and "+" if it is not.
    /// </summary>
    private void ItemClick(GameObject _obj)
    {
        AudioManager.Instance.PlayeSoundByPath(_obj, "Audio/UI_sound/button02");
        // The row's own name is the GoodsId: a row named "12" gives 12.
        int goodsId = int.Parse(_obj.name);

        // Any button shown by an earlier click is hidden before the new one appears.
        CloseAllAddDel();
        switch(mCurrentBagType)
        {
            case DB_Weaopon_Type.Gun:
                // “+”和“-” 要显示， 点击共用.
                if (goodsId == 1)
                {
                    return;
                }
                else if (EquipedManager.CheckEquipedGun(goodsId))
                {
                    m_ItemDic_Del[goodsId].SetActive(true);
                }
                else
                {
                    m_ItemDic_Add[goodsId].SetActive(true);
                }
                break;

            case DB_Weaopon_Type.Melee:
     
                if (goodsId == 1)
                {
                    return;
                }
                else if (EquipedManager.CheckEquipedMelee(goodsId))
                {
                    m_ItemDic_Del[goodsId].SetActive(true);
                }
                else
                {
                    m_ItemDic_Add[goodsId].SetActive(true);
                }
                break;
            case DB_Weaopon_Type.Throw:
                
                if (goodsId == 1)
                {
                    return;
                }
                else if (EquipedManager.CheckEquipedThrow(goodsId))
                {
                    m_ItemDic_Del[goodsId].SetActive(true);
                }
                else
                {
                    m_ItemDic_Add[goodsId].SetActive(true);
                }
                break;

            // The supplies tab has no GoodsId 1 exception, matching ShowSupplies, which gives
            // every row buttons.
            case DB_Weaopon_Type.Supplies:

                if (EquipedManager.CheckEquipedSupplise(goodsId))
                {
                    m_ItemDic_Del[goodsId].SetActive(true);
                }
                else
                {
                    m_ItemDic_Add[goodsId].SetActive(true);
                }
                break;
        }

    }

    /// <summary>
    /// Clicking the supplies slot switches to the supplies tab first, so its rows and Equiped
    /// markers exist before the remove button can be used.
    /// </summary>
    public void SmallSuppliesBagClick()
    {
        AudioManager.Instance.PlayeSoundByPath(GameObject.Find("Sound"), "Audio/UI_sound/button01");
        if (mCurrentBagType != DB_Weaopon_Type.Supplies)
        {
            OpenSuppliseBag();
        }

        // A value of 0 from GetSupplies means nothing is equipped, and then no remove button is
        // shown.
        if (EquipedManager.GetSupplies() != 0)
        {
            CloseAllAddDel();
            m_smallSuppliesBagDel.SetActive(true);
        }
    }

    /// <summary>
    /// Handler for the supplies slot's remove button. It unloads the equipped supply and hides the
    /// slot, its remove button and the heal display.
    /// </summary>
    public void SmallSuppliesBagDelClick()
    {
        AudioManager.Instance.PlayeSoundByPath(GameObject.Find("Sound"), "Audio/UI_sound/button01");
        // The equipped id is read before UnloadSupplies, because it is the key of the marker to
        // hide. The supplies grid is current, since SmallSuppliesBagClick opened it.
        m_ItemDic_Equiped[EquipedManager.GetSupplies()].SetActive(false);
        EquipedManager.UnloadSupplies();
        // The slot widgets are hidden directly here instead of calling UpdateSmallSuppliesBag.
        m_smallSuppliesBag.SetActive(false);
        m_smallSuppliesBagDel.SetActive(false);
        m_BloodSpirte.SetActive(false);
        m_BloodLabel.gameObject.SetActive(false);
    }

    /// <summary>
    /// Syncs the supplies slot with EquipedManager: an id of 0 hides the slot and the heal display,
    /// and any other id shows that prop's icon and "+BloodNum".
    /// </summary>
    private void UpdateSmallSuppliesBag()
    {
        int supplesId = EquipedManager.GetSupplies();
        if (supplesId != 0)
        {
            m_smallSuppliesBag.SetActive(true);
            m_smallSuppliesBagDel.SetActive(false);
            m_smallSuppliesTexture.mainTexture = AssetManager.InstantiateObject(UIGoodsData.GetPropById(supplesId).IconPath) as Texture2D;
            m_BloodSpirte.SetActive(true);
            m_BloodLabel.gameObject.SetActive(true);
            m_BloodLabel.text = "+" + UIGoodsData.GetPropById(supplesId).BloodNum.ToString();
        }
        else
        {
            m_smallSuppliesBagDel.SetActive(false);
            m_smallSuppliesBag.SetActive(false);
            m_BloodSpirte.SetActive(false);
            m_BloodLabel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Gun slot click handler. It opens the gun tab if needed, then shows the slot's remove button
    /// if the slot is occupied.
    /// </summary>
    public void SmallGunBag(GameObject _obj)
    {
        AudioManager.Instance.PlayeSoundByPath(_obj, "Audio/UI_sound/button01");
        // The slot widget's name is its index, "0" or "1", and is used for both
        // EquipedManager.GetGun and m_smallGunDelList.
        int slot = int.Parse(_obj.name);
        // Switching tabs first makes SmallBagDelClick take the gun case, and makes
        // m_ItemDic_Equiped hold the gun rows it will look up.
        if (mCurrentBagType != DB_Weaopon_Type.Gun)
        {
            OpenGunBag();
        }

        // GetGun returns 0 for an empty slot. An empty slot shows no remove button, so the remove
        // handler only runs on a filled slot.
        if (EquipedManager.GetGun(slot) != 0)
        {
            CloseAllAddDel();
            m_smallGunDelList[slot].SetActive(true);
        }
    }

    /// <summary>
    /// Redraws both gun slots from EquipedManager. For example, if slot 0 holds gun 3 and slot 1
    /// holds 0, slot 0 shows gun 3's icon and slot 1's icon is hidden.
    /// </summary>
    private void UpdateSmallGunBag()
    {
        if (EquipedManager.GetGun(0) != 0)
        {
            m_smallGunTextureObjList[0].SetActive(true);
            m_smallGunTextureList[0].mainTexture = AssetManager.InstantiateObject(UIGoodsData.GetGunById(EquipedManager.GetGun(0)).IconPath) as Texture2D;
        }
        else
        {
            m_smallGunTextureObjList[0].SetActive(false);
        }

        if (EquipedManager.GetGun(1) != 0)
        {
            m_smallGunTextureObjList[1].SetActive(true);
            m_smallGunTextureList[1].mainTexture = AssetManager.InstantiateObject(UIGoodsData.GetGunById(EquipedManager.GetGun(1)).IconPath) as Texture2D;
        }
        else
        {
            m_smallGunTextureObjList[1].SetActive(false);
        }
        // Both remove buttons are hidden after every refresh, so a button left over from a slot
        // that was just emptied disappears.
        m_smallGunDelList[1].SetActive(false);
        m_smallGunDelList[0].SetActive(false);
    }
    
    /// <summary>
    /// Same slot refresh as UpdateSmallGunBag, using melee data.
    /// </summary>
    private void UpdateSmallMeleeBag()
    {
        if (EquipedManager.GetMelee(0) != 0)
        {
            m_smallMeleeTextureObjList[0].SetActive(true);
            m_smallMeleeTextureList[0].mainTexture = AssetManager.InstantiateObject(UIGoodsData.GetMeleeById(EquipedManager.GetMelee(0)).IconPath) as Texture2D;
        }
        else
        {
            m_smallMeleeTextureObjList[0].SetActive(false);
        }

        if (EquipedManager.GetMelee(1) != 0)
        {
            m_smallMeleeTextureObjList[1].SetActive(true);
            m_smallMeleeTextureList[1].mainTexture = AssetManager.InstantiateObject(UIGoodsData.GetMeleeById(EquipedManager.GetMelee(1)).IconPath) as Texture2D;
        }
        else
        {
            m_smallMeleeTextureObjList[1].SetActive(false);
        }
        m_smallMeleeDelList[1].SetActive(false);
        m_smallMeleeDelList[0].SetActive(false);
    }


    /// <summary>
    /// Same slot refresh as UpdateSmallGunBag, using throw data.
    /// </summary>
    private void UpdateSmallThrowBag()
    {
        if (EquipedManager.GetThrow(0) != 0)
        {
            m_smallThrowTextureObjList[0].SetActive(true);
            m_smallThrowTextureList[0].mainTexture = AssetManager.InstantiateObject(UIGoodsData.GetThrowById(EquipedManager.GetThrow(0)).IconPath) as Texture2D;
        }
        else
        {
            m_smallThrowTextureObjList[0].SetActive(false);
        }

        if (EquipedManager.GetThrow(1) != 0)
        {
            m_smallThrowTextureObjList[1].SetActive(true);
            m_smallThrowTextureList[1].mainTexture = AssetManager.InstantiateObject(UIGoodsData.GetThrowById(EquipedManager.GetThrow(1)).IconPath) as Texture2D;
        }
        else
        {
            m_smallThrowTextureObjList[1].SetActive(false);
        }
        m_smallThrowDelList[1].SetActive(false);
        m_smallThrowDelList[0].SetActive(false);
    }

    /// <summary>
    /// Throw slot version of SmallGunBag. The tab switch keeps SmallBagDelClick on the throw case.
    /// </summary>
    public void SmallThrowBag(GameObject _obj)
    {
        AudioManager.Instance.PlayeSoundByPath(_obj, "Audio/UI_sound/button01");
        int slot = int.Parse(_obj.name);

        if (mCurrentBagType != DB_Weaopon_Type.Throw)
        {
            OpenThrowBag();
        }
        if (EquipedManager.GetThrow(slot) != 0)
        {
            CloseAllAddDel();
            m_smallThrowDelList[slot].SetActive(true);
        }
    }

    /// <summary>
    /// Melee slot version of SmallGunBag. The tab switch keeps SmallBagDelClick on the melee case.
    /// </summary>
    public void SmallMeleeBag(GameObject _obj)
    {
        AudioManager.Instance.PlayeSoundByPath(_obj, "Audio/UI_sound/button01");
        int slot = int.Parse(_obj.name);
        if (mCurrentBagType != DB_Weaopon_Type.Melee)
        {
            OpenMeleeBag();
        }

        if (EquipedManager.GetMelee(slot) != 0)
        {
            CloseAllAddDel();
            m_smallMeleeDelList[slot].SetActive(true);
        }
    }

    /// <summary>
    /// Remove-button handler for the six weapon slots. The button is a child of its slot widget,
    /// and the current tab decides which category gets unloaded.
    /// </summary>
    public void SmallBagDelClick(GameObject _obj)
    {
        AudioManager.Instance.PlayeSoundByPath(_obj.transform.parent.gameObject, "Audio/UI_sound/button01");
        // The parent slot widget's name, "0" or "1", gives the slot index.
        int slot = int.Parse(_obj.transform.parent.name);

        // mCurrentBagType was set to the slot's category by SmallGunBag, SmallThrowBag or
        // SmallMeleeBag before the remove button was shown. There is no supplies case; that slot
        // uses SmallSuppliesBagDelClick.
        switch(mCurrentBagType)
        {
            case DB_Weaopon_Type.Gun:

                // The gun id in the slot is read before UnloadGun, because it is the key of the
                // marker to clear and the argument to the unload.
                m_ItemDic_Equiped[EquipedManager.GetGun(slot)].SetActive(false);
                EquipedManager.UnloadGun(EquipedManager.GetGun(slot));
                UpdateSmallGunBag();

                break;

            case DB_Weaopon_Type.Throw:
                // Same order as the gun case: the marker is hidden before the slot is emptied.
                m_ItemDic_Equiped[EquipedManager.GetThrow(slot)].SetActive(false);
                EquipedManager.UnloadThrow(EquipedManager.GetThrow(slot));
                UpdateSmallThrowBag();
                break;

            case DB_Weaopon_Type.Melee:
                // Same order as the gun case, for melee.
                m_ItemDic_Equiped[EquipedManager.GetMelee(slot)].SetActive(false);
                EquipedManager.UnloadMelee(EquipedManager.GetMelee(slot));
                UpdateSmallMeleeBag();
                break;
        }
    }

    public void Closed()
    {
        // Destroys the whole window. ToMap and ToShop use this to leave the bag screen.
        Destroy(gameObject);
    }
}
