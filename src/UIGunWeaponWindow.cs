/*
 * Drives the gun shop window, which has a grid of gun items built once in Start and a detail panel
 * for the selected gun. Start shows gun 1, then InitGun creates one item per gun from
 * UIGoodsData.GetAllGunEnchance. Each item is named after its gun id, so ChangeGun can parse the
 * clicked object's name back into an id. SetWeapon is the single refresh path: it stores
 * mCurrentId and the enhancement record, which Enchance, Buy and BuyMagazine read, and each of
 * those calls SetWeapon again after a successful purchase. The player's level compared with the
 * gun's open level, together with the bag's buy flag, decides which buy, owned and bullet displays
 * are shown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class UIGunWeaponWindow : MonoBehaviour
{
    public UIAttributeLogic mAttributeLogic;
    public GameObject mWeaponObj;
    public UILabel mWeaponName;
    public GameObject mWeaponObjLock;
    public UITexture mWeaponTexture;

    public GameObject mBuyObj;
    
    public UISprite mBuyMoneyIcon;
    public UILabel mBuyMoneyLabel;


    public UILabel m_bullet_information;

    public UIGrid mGrid;
    public GameObject mGunItemParentPrefab;
    /// <summary>
    /// 当前选择的枪的信息
    /// </summary>
    private DB_GunWeapon mCurrentGunWeapon;

    public GameObject mHaveLabelObj;
    public GameObject mUIPanelObj;

    public UIScrollView mPlaneScrollView;
    public UITexture mBulletTexture;

    /// <summary>
    /// Enhancement record for the selected gun, set by SetWeapon. Its WeaponLevel, UpdatePrice and
    /// WeaponBuyMethod drive the upgrade display and Enchance.
    /// </summary>
    private DB_GunWeapon m_current_Enchance_Gun;
    public UILabel mGunLevelLabel;

    public UILabel mGunUpgradePriceLabel;

    public UISprite mGunUpgradeIcon;

    void Start()
    {
        DB_GunWeapon w=UIGoodsData.GetGunById(1);
        SetWeapon(w);
        InitGun();
    }

    //向左移
    public void Next()
    {
        // Scrolls by the fixed step mWidth (3.5); Next uses the negative value and Previous the
        // positive one.
        mPlaneScrollView.Scroll(-mWidth);
    }
    //向右移
    public void Previous()
    {
        mPlaneScrollView.Scroll(mWidth);
    }
    /// <summary>
    /// Id of the gun on display. It starts at 1 to match the gun Start shows, and Enchance, Buy and
    /// BuyMagazine act on it.
    /// </summary>
    private int mCurrentId=1;
    public void SetWeapon(int id)
    {
        DB_GunWeapon weapon = UIGoodsData.GetGunById(id);
        SetWeapon(weapon);
    }
   
    public void SetWeapon(DB_GunWeapon _gun)
    {
        mCurrentId = _gun.Id;
        mWeaponName.text = _gun.Name;
        // Method 1 shows the coin sprite; any other value shows the diamond sprite.
        if (_gun.WeaponBuyMethod == 1)
        {
            mBuyMoneyIcon.spriteName = "coin";
        }
        else
        {
            mBuyMoneyIcon.spriteName = "deamond";
        }
        mBulletTexture.mainTexture = AssetManager.InstantiateObject(_gun.BulletIconPath) as Texture2D;
        mWeaponTexture.mainTexture = AssetManager.InstantiateObject(_gun.IconPath) as Texture2D;
        mBuyMoneyLabel.text = _gun.Price.ToString();
        // Fetched by id before the level checks; the attribute panel receives both the base record
        // and the enhanced record.
        m_current_Enchance_Gun = UIGoodsData.GetGunByIdEnchance(_gun.Id);
        mAttributeLogic.SetWeapon(_gun,m_current_Enchance_Gun);
        // Level 0 hides the plus label; level 3 shows "+3".
        if (m_current_Enchance_Gun.WeaponLevel == 0)
        {
            mGunLevelLabel.gameObject.SetActive(false);
        }
        else 
        {
            mGunLevelLabel.gameObject.SetActive(true);
            mGunLevelLabel.text = "+" + m_current_Enchance_Gun.WeaponLevel;
        }
        // A gun is unlocked when the player's level reaches its open level, so level 5 against
        // open level 5 counts as unlocked.
        if (UIPlayerData.GetLevel() >= _gun.OpenLevel)
        {
            mWeaponObj.SetActive(true);
            DB_Bag bag = UIBagData.GetGunWeaponById(_gun.Id);
            // BuyFlag 0 means the gun is not bought yet. The buy button shows, and the bullet text
            // combines capacity with MagazineTotalNum: capacity 30 and total 4 gives
            // "30x[FFFF00]4", where the count is coloured by the NGUI colour tag.
            if (bag.BuyFlag == 0)
            {
                mBuyObj.SetActive(true);
                mHaveLabelObj.SetActive(false);
                m_bullet_information.text = _gun.Capasity.ToString() + "x[FFFF00]" + _gun.MagazineTotalNum;
                
            }
            else
            {
                mHaveLabelObj.SetActive(true);
                mBuyObj.SetActive(false);
                

                DB_Bag bullet = UIBagData.GetGunMagazineById(_gun.Id);
                // Gun 1 shows an infinity sign instead of a magazine count.
                if(_gun.Id==1)
                {
                    m_bullet_information.text = _gun.Capasity.ToString() + "x[FFFF00]∞";
                }
                else
                {
                    m_bullet_information.text = _gun.Capasity.ToString() + "x[FFFF00]" + bullet.GoodsNum;
                }
                
                // For gun 1 both the buy and the owned markers are hidden, and the upgrade icon
                // and price labels are not updated.
                if (mCurrentId == 1)
                {
                    mHaveLabelObj.SetActive(false);
                    mBuyObj.SetActive(false);
                }
                else 
                {
                    if(m_current_Enchance_Gun.WeaponBuyMethod==1)
                    {
                        mGunUpgradeIcon.spriteName="coin";
                    }
                    else
                    {
                        mGunUpgradeIcon.spriteName = "deamond";
                    }
                    mGunUpgradePriceLabel.text = m_current_Enchance_Gun.UpdatePrice.ToString();
                }  
            }

        }
        else
        {
            // A locked gun still shows its object; when it is unbought, the buy and owned objects
            // are both hidden and the bullet text uses the total magazine number.
            mWeaponObj.SetActive(true);
            DB_Bag bag = UIBagData.GetGunWeaponById(_gun.Id);
            if (bag.BuyFlag == 0)
            {
                mBuyObj.SetActive(false);
                mHaveLabelObj.SetActive(false);
                m_bullet_information.text = _gun.Capasity.ToString() + "x[FFFF00]" + _gun.MagazineTotalNum;
            }
            
        }

        
    }
    /// <summary>
    /// Gun ids marked Equiped in the grid: gun 1, plus the PlayerPrefs FirstGun and SecondGun ids
    /// when they are non-zero.
    /// </summary>
    List<int> mWeaponEquipedList = new List<int>();
    /// <summary>
    /// 初始化
    /// </summary>
    void InitGun()
    {

        // Gun 1 always counts as equipped; a stored value of 0 means that slot is empty.
        mWeaponEquipedList.Clear();
        mWeaponEquipedList.Add(1);
        int equippedId = PlayerPrefs.GetInt("FirstGun", 0);
        if (equippedId != 0)
        {
            mWeaponEquipedList.Add(equippedId);
        }
        equippedId = 0;
        equippedId = PlayerPrefs.GetInt("SecondGun", 0);
        if (equippedId != 0)
        {
            mWeaponEquipedList.Add(equippedId);
        }
        

        foreach(DB_GunWeapon gun in UIGoodsData.GetAllGunEnchance())
        {
            // Each item is a copy of the shop item prefab placed under mGunItemParentPrefab. Its
            // children are looked up by exact name (Texture, Price, Name, Lock, Level, NewUnLock,
            // Icon, Equiped, WeaponLevel).
            GameObject item = AssetManager.InstantiateHaveParent("Prefab/PrefabItem/WeaponShopItem", mGunItemParentPrefab.transform);
            item.transform.FindChild("Texture").GetComponent<UITexture>().mainTexture = AssetManager.InstantiateObject(gun.IconPath) as Texture2D;
            item.transform.FindChild("Price").GetComponent<UILabel>().text = gun.Price.ToString();
            item.transform.FindChild("Name").GetComponent<UILabel>().text = gun.Name;

            if (UIPlayerData.GetLevel() >= gun.OpenLevel)
            {
                item.transform.FindChild("Lock").gameObject.SetActive(false);
                item.transform.FindChild("Level").gameObject.SetActive(false);

                DB_Bag bag = UIBagData.GetGunWeaponById(gun.Id);
                // The first time a gun is seen unlocked, FirstShowFlag becomes 1, the bag is added
                // once to the shared new-unlock list and the flag is saved through UpdateShowFlag.
                // Membership in that list decides the NewUnLock badge.
                if (bag.FirstShowFlag == 0)
                {
                    bag.FirstShowFlag = 1;
                     
                    if (UIBagData.m_NewUnLockList.Contains(bag) == false)
                    {
                        UIBagData.m_NewUnLockList.Add(bag);
                    }
                    UIBagData.UpdateShowFlag(bag.GoodsId, DB_Bag_Type.GunWeapon);
                }
                if (UIBagData.m_NewUnLockList.Contains(bag))
                {
                    item.transform.FindChild("NewUnLock").gameObject.SetActive(true);
                }
                else
                {
                    item.transform.FindChild("NewUnLock").gameObject.SetActive(false);
                }

                
            }
            else
            {
                item.transform.FindChild("NewUnLock").gameObject.SetActive(false);
                item.transform.FindChild("Lock").gameObject.SetActive(true);
                item.transform.FindChild("Level").gameObject.SetActive(true);
                item.transform.FindChild("Level").gameObject.GetComponent<UILabel>().text = gun.OpenLevel.ToString();
            }

            if (gun.WeaponBuyMethod == 1)
            {
                item.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = "coin";
            }
            else
            {
                item.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = "deamond";
            }
            if (mWeaponEquipedList.Contains(gun.Id))
            {
                item.transform.FindChild("Equiped").gameObject.SetActive(true);
            }
            else
            {
                item.transform.FindChild("Equiped").gameObject.SetActive(false);
            }

            // Gun 1 never shows an enhancement level; other guns show "+n" only when the level is
            // above 0.
            if(gun.Id==1)
            {
                item.transform.FindChild("WeaponLevel").gameObject.SetActive(false);
            }
            else 
            { 
                if (gun.WeaponLevel == 0)
                {
                    item.transform.FindChild("WeaponLevel").gameObject.SetActive(false);
                }
                else
                {
                    item.transform.FindChild("WeaponLevel").gameObject.SetActive(true);
                    item.transform.FindChild("WeaponLevel").GetComponent<UILabel>().text = "+" + gun.WeaponLevel;
                }
            }

            item.SetActive(true);
            // The name is the gun id as text, which ChangeGun parses back. UIButtonMessage sends
            // the item's clicks to this window.
            item.name = gun.Id.ToString();
            item.GetComponent<UIButtonMessage>().target = this.gameObject;
        }

        // Runs after all items are added so the grid lays them out together.
        mGrid.Reposition();
    }

    //增强
    public void Enchance()
    {
        // The price is charged before EnchanceGun runs, so a failed attempt still costs
        // UpdatePrice; only a success refreshes the panel. Method 1 uses gold and method 2
        // diamonds; any other value does nothing.
        if (m_current_Enchance_Gun.WeaponBuyMethod == 1)
        {
            if(UIPlayerData.GetGold()>= m_current_Enchance_Gun.UpdatePrice)
            {
                UIPlayerData.AddGold(-m_current_Enchance_Gun.UpdatePrice);
                if (UIGoodsData.EnchanceGun(mCurrentId))
                {
                    SetWeapon(mCurrentId);
                    UIShowText.Instance.ShowSuccess();
                }
                else
                {
                    UIShowText.Instance.ShowFail();
                }
            }
            else
            {
                UIMessageBox.Instance.Show("Gold is not enough");

            }
        }
        else if (m_current_Enchance_Gun.WeaponBuyMethod == 2)
        {
            if(UIPlayerData.GetDiamonds()>= m_current_Enchance_Gun.UpdatePrice)
            { 
                UIPlayerData.AddDiamonds(-m_current_Enchance_Gun.UpdatePrice);
                if (UIGoodsData.EnchanceGun(mCurrentId))
                {
                    SetWeapon(mCurrentId);
                    UIShowText.Instance.ShowSuccess();
                }
                else
                {
                    UIShowText.Instance.ShowFail();
                }
            }
            else
            {
                UIMessageBox.Instance.Show("Diamonds is not enough");
            }
        }
    }


    void Reposition()
    {
        mGrid.Reposition();
    }

    /// <summary>
    /// Scroll step shared by Next and Previous.
    /// </summary>
    float mWidth = 3.5f;
    public void ChangeGun(GameObject _obj)
    {
        AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/UI_sound/button02");
        // The clicked item's name is the gun id set in InitGun; a name that is not a number makes
        // int.Parse throw.
        int id = int.Parse(_obj.name);
        DB_GunWeapon weapon = UIGoodsData.GetGunById(id);
        SetWeapon(weapon);
    }

    public void Closed()
    {
        Destroy(this.gameObject);
    }


    public void Buy()
    {
        // Reloads the gun by mCurrentId and charges Price in gold for method 1 or diamonds for
        // method 2. It then adds the gun to the bag and calls SetWeapon so the panel switches to
        // its owned state.
        DB_GunWeapon w=UIGoodsData.GetGunById(mCurrentId);
        if(w.WeaponBuyMethod==1)
        {
            if(UIPlayerData.GetGold()>=w.Price)
            {
                UIPlayerData.AddGold(-w.Price);
                UIBagData.AddGun(w.Id);
                SetWeapon(w);
                AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/UI_sound/button_buy");
            }
            else
            {
                UIMessageBox.Instance.Show("Gold is not enough");

            }
        }
        else if(w.WeaponBuyMethod==2)
        {
            if(UIPlayerData.GetDiamonds()>=w.Price)
            {
                UIPlayerData.AddDiamonds(-w.Price);
                UIBagData.AddGun(w.Id);
                SetWeapon(w);
                AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/UI_sound/button_buy");
            }
            else 
            {
                UIMessageBox.Instance.Show("Diamonds is not enough");
            }
        }
    }

    /// <summary>
    /// Same pattern as Buy, but with EachMagazinePrice and AddMagazine; SetWeapon then redraws the
    /// bullet count.
    /// </summary>
    public void BuyMagazine()
    {
        DB_GunWeapon w = UIGoodsData.GetGunById(mCurrentId);
        if (w.MagazineBuyMethod == 1)
        {
            if (UIPlayerData.GetGold() >= w.EachMagazinePrice)
            {
                UIPlayerData.AddGold(-w.EachMagazinePrice);
                UIBagData.AddMagazine(w.Id);
                SetWeapon(w);
                AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/UI_sound/button_buy");
            }
            else
            {
                UIMessageBox.Instance.Show("Gold is not enough");

            }
        }
        else if (w.MagazineBuyMethod == 2)
        {
            if (UIPlayerData.GetDiamonds() >= w.EachMagazinePrice)
            {
                UIPlayerData.AddDiamonds(-w.EachMagazinePrice);
                UIBagData.AddMagazine(w.Id);
                SetWeapon(w);
                AudioManager.Instance.PlayeSoundByPath(this.gameObject, "Audio/UI_sound/button_buy");
            }
            else
            {
                UIMessageBox.Instance.Show("Diamonds is not enough");
            }
        }
    }
}
