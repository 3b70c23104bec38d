/*
 * Drives a melee weapon screen made of a scrolling grid of shop items, a detail panel for the
 * selected weapon, and buy, repair and enhancement actions. Start selects weapon 1 and builds the
 * grid with InitMelee. Each grid item is named by its weapon id, so ChangeGun can parse a click
 * back into SetWeapon. SetWeapon records mCurrentId, loads the enhancement record into
 * m_Enchance_Melee and redraws the stat, lock, buy and upgrade widgets. Buy, BuyMagazine and
 * Enchance call SetWeapon again after changing player or bag data. Weapon 1 is special-cased: it
 * is always in the equipped list, shows infinite durability and never gets the upgrade panel or
 * the enhancement display.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMeleeWeaponLogic : MonoBehaviour {
    public UILabel mDamageUILabel;
    public UILabel mDurabilityUILabel;
    public UILabel mSpeedUILabel;
    public UILabel mCriticalStrikeUILabel;
    public UISlider mDamageSlider;
    public UISlider mDurabilitySlider;
    public UISlider mSpeedSlider;
    public UISlider mCriticalStrikeSlider;

    public GameObject mWeaponObj;
    public UILabel mWeaponName;
    public GameObject mWeaponObjLock;
    public UITexture mWeaponTexture;
    public GameObject mBuyObj;
    public UISprite mBuyMoneyIcon;
    public UILabel mBuyMoneyLabel;

    public UIGrid mGrid;
    public GameObject mMeleeParent;

    /// <summary>
    /// Id of the weapon in the detail panel. SetWeapon sets it, and Buy, BuyMagazine and Enchance
    /// all act on it.
    /// </summary>
    private int mCurrentId = 1;
    private DB_GunWeapon mCurrentGunWeapon;

    public UIScrollView mPanelScrollView;

    /// <summary>
    /// Scroll step shared by Next and Previous; Next passes it negated.
    /// </summary>
    private float mWidth = 3.5f;

    public UILabel mRICTDamageUILabel;
    public UISlider mRICTDamageSlider;

    public UILabel mDamageUILabelEnchance;
    public UILabel mRICTUILabelEnchance;
    public UILabel mRICTDamageUILabelEnchance;
    public UILabel mSpeedUILabelEnchance;
    public UISlider mDamageSliderEnchance;
    public UISlider mRICTSliderEnchance;
    public UISlider mRICTDamageSliderEnchance;
    public UISlider mSpeedSliderEnchance;

    public UILabel m_lvLabel;
    public GameObject m_Upgrade;
    public UILabel m_durable;


    /// <summary>
    /// Enhancement record for the current weapon, set by SetWeapon. SetMeleeLabel and Enchance read
    /// its level, price and currency.
    /// </summary>
    DB_MeleeWeapon m_Enchance_Melee;
    DB_MeleeWeapon m_Melee;

    public UILabel m_UpgradePriceLabel;
    public UISprite m_UpgardePriceIcon;
    /// <summary>
    /// Ids that get the Equiped badge in the grid: weapon 1 plus any non-zero ids saved under
    /// FirstMelee and SecondMelee.
    /// </summary>
    private List<int> mWeaponEquipedList = new List<int>();

    void Start()
    {
        DB_MeleeWeapon melee = UIGoodsData.GetMeleeById(1);
        SetWeapon(melee);
        InitMelee();
    }
    /// <summary>
    /// Shows the enhancement gain as '+' deltas over the base stats when the weapon is not 1 and
    /// the enhancement record has a non-zero WeaponLevel. Otherwise it hides the enhancement
    /// sliders and the level label. In every case it ends by filling the base stats through the
    /// one-argument overload.
    /// </summary>
    public void SetMeleeLabel(DB_MeleeWeapon _melee,DB_MeleeWeapon _enchance) {
        if (_melee.Id == 1)
        {
            mDamageSliderEnchance.gameObject.SetActive(false);
            mRICTSliderEnchance.gameObject.SetActive(false);
            mRICTDamageSliderEnchance.gameObject.SetActive(false);
            mSpeedSliderEnchance.gameObject.SetActive(false);
            m_lvLabel.gameObject.SetActive(false);
        }
        else if (_enchance.WeaponLevel == 0)
        {
            mDamageSliderEnchance.gameObject.SetActive(false);
            mRICTSliderEnchance.gameObject.SetActive(false);
            mRICTDamageSliderEnchance.gameObject.SetActive(false);
            mSpeedSliderEnchance.gameObject.SetActive(false);
            m_lvLabel.gameObject.SetActive(false);
        }
        else
        {
            mDamageSliderEnchance.gameObject.SetActive(true);
            mRICTSliderEnchance.gameObject.SetActive(true);
            mRICTDamageSliderEnchance.gameObject.SetActive(true);
            mSpeedSliderEnchance.gameObject.SetActive(true);

            // ToString("###0") rounds to a whole number with at least one digit. The critical rate
            // is a fraction, so a gain of 0.05 shows as +5.
            mDamageUILabelEnchance.text = "+" + (_enchance.Damage - _melee.Damage).ToString("###0");
            mRICTUILabelEnchance.text = "+" + ((_enchance.CriticalStrikeRate - _melee.CriticalStrikeRate) * 100).ToString("###0");
            mRICTDamageUILabelEnchance.text = "+" + (_enchance.CritDamage - _melee.CritDamage).ToString("###0");
            // A base AttackTime of zero or less would make 60 / AttackTime infinite or negative,
            // so the speed gain is shown as 0 instead.
            if (_melee.AttackTime <= 0f)
            {
                mSpeedUILabelEnchance.text = "0";
            }
            else
            {
                // Speed is counted in attacks per minute. A base AttackTime of 0.6 gives 100 and
                // an enhanced 0.5 gives 120, so the label shows +20.
                mSpeedUILabelEnchance.text = "+" + ((60.0f / _enchance.AttackTime) - (60.0f / _melee.AttackTime)).ToString("###0");
            }
            // Sliders run from 0 to 1. Damage and crit damage are scaled against 500, speed in
            // attacks per minute against 600, and the crit rate is used as it is.
            mDamageSliderEnchance.value = _enchance.Damage / 500.0f;
            mRICTSliderEnchance.value = _enchance.CriticalStrikeRate;
            mRICTDamageSliderEnchance.value = _enchance.CritDamage / 500.0f;
            mSpeedSliderEnchance.value = (60.0f / _enchance.AttackTime) / 600.0f;

            m_lvLabel.gameObject.SetActive(true);
            m_lvLabel.text = "+" + m_Enchance_Melee.WeaponLevel.ToString();
        }
        SetMeleeLabel(_melee);
    }
    /// <summary>
    /// Fills the base stats. An AttackTime of 0.5 shows speed 120 with a slider of 120 / 600 = 0.2,
    /// Damage 250 puts its slider at 0.5, and a crit rate of 0.15 shows 15.
    /// </summary>
    public void SetMeleeLabel(DB_MeleeWeapon _melee) {
        mDamageUILabel.text = _melee.Damage.ToString("###0");
        mSpeedUILabel.text = (60.0f / _melee.AttackTime).ToString("###0");
        mCriticalStrikeUILabel.text = (_melee.CriticalStrikeRate * 100).ToString("###0");
        mDamageSlider.value = _melee.Damage / 500.0f;
        mSpeedSlider.value = (60.0f / _melee.AttackTime) / 600.0f;
        mCriticalStrikeSlider.value = _melee.CriticalStrikeRate;

        mRICTDamageUILabel.text = _melee.CritDamage.ToString();
        mRICTDamageSlider.value = _melee.CritDamage / 500.0f;
    }
    /// <summary>
    /// Placeholder state: the four main labels read '?' and their sliders are full.
    /// </summary>
    public void SetError()
    {
        mDamageUILabel.text = "?";
        mDurabilityUILabel.text = "?";
        mSpeedUILabel.text = "?";
        mCriticalStrikeUILabel.text = "?";
        mDamageSlider.value = 1.0f;
        mDurabilitySlider.value = 1.0f;
        mSpeedSlider.value = 1.0f;
        mCriticalStrikeSlider.value = 1.0f;
    }

    public void Next()
    {
        mPanelScrollView.Scroll(-mWidth);
    }

    public void Previous()
    {
        mPanelScrollView.Scroll(mWidth);
    }

    public void Close()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Reloads the definition by id, keeps it in m_Melee, then refreshes through the record
    /// overload.
    /// </summary>
    public void SetWeapon(int id)
    {
        m_Melee= UIGoodsData.GetMeleeById(id);
        SetWeapon(m_Melee);
    }

    void SetWeaopon()
    { }

    /// <summary>
    /// Redraws the detail panel for one weapon. Player level against OpenLevel decides the lock
    /// overlay, the bag's BuyFlag decides between the buy panel and the upgrade panel, and the icon
    /// is loaded last.
    /// </summary>
    public void SetWeapon(DB_MeleeWeapon _melee)
    {
        mCurrentId = _melee.Id;
        mWeaponName.text = _melee.Name;
        m_Enchance_Melee = UIGoodsData.GetMeleeByIdEnchance(_melee.Id);
        // Weapon 1 has no finite durability, so it shows an infinity sign.
        if (_melee.Id == 1)
        {
            m_durable.text = "∞";
        }
        else
        {
            m_durable.text = _melee.Durability.ToString("###0");
        }
        SetMeleeLabel(_melee, m_Enchance_Melee);
        // For an unlocked weapon, BuyFlag 0 means not yet owned and shows the buy panel; any other
        // value hides it and offers the upgrade.
        if (UIPlayerData.GetLevel() >= _melee.OpenLevel)
        {
            mWeaponObjLock.SetActive(false);
            mWeaponObj.SetActive(true);
            DB_Bag bag = UIBagData.GetMeleeWeaponById(_melee.Id);
            if (bag.BuyFlag == 0)
            {
                mBuyObj.SetActive(true);
                // BuyMethod 1 shows the coin icon and any other value shows the diamond icon; the
                // same rule applies to the upgrade icon below.
                if (_melee.BuyMethod == 1)
                {
                    mBuyMoneyIcon.spriteName = "coin";
                }
                else
                {
                    mBuyMoneyIcon.spriteName = "deamond";
                }
                mBuyMoneyLabel.text = _melee.Price.ToString();

                m_lvLabel.gameObject.SetActive(false);
                m_Upgrade.SetActive(false);
            }
            else
            {
                // Weapon 1 is never offered an upgrade.
                if (_melee.Id == 1)
                {
                    m_Upgrade.SetActive(false);
                }
                else
                {
                    m_Upgrade.SetActive(true);
                    if (m_Enchance_Melee.BuyMethod == 1)
                    {
                        m_UpgardePriceIcon.spriteName = "coin";
                    }
                    else
                    {
                        m_UpgardePriceIcon.spriteName = "deamond";
                    }
                    // The upgrade cost and currency come from the enhancement record, not from the
                    // base weapon.
                    m_UpgradePriceLabel.text = m_Enchance_Melee.UpdatePrice.ToString();
                }
                if (_melee.BuyMethod == 1)
                {
                    mBuyMoneyIcon.spriteName = "coin";
                }
                else
                {
                    mBuyMoneyIcon.spriteName = "deamond";
                }
                mBuyMoneyLabel.text = _melee.Price.ToString();
                mBuyObj.SetActive(false);
            }
        }
        else
        {
            // Below OpenLevel the weapon is still shown, under the lock overlay, and an unowned
            // locked weapon gets no buy panel.
            mWeaponObjLock.SetActive(true );
            mWeaponObj.SetActive(true);
            DB_Bag bag = UIBagData.GetMeleeWeaponById(_melee.Id);
            if (bag.BuyFlag == 0)
            {
                mBuyObj.SetActive(false);
                mBuyMoneyLabel.text = _melee.Price.ToString();

                m_lvLabel.gameObject.SetActive(false);
                m_Upgrade.SetActive(false);
            }
        }

        mWeaponTexture.mainTexture = AssetManager.InstantiateObject(_melee.IconPath) as Texture2D;
    }

    /// <summary>
    /// Pays the enhancement record's UpdatePrice, in gold for BuyMethod 1 and diamonds for 2,
    /// before trying UIGoodsData.EnchanceMelee. The price is spent whether or not the attempt
    /// succeeds, and only a success refreshes the panel.
    /// </summary>
    public void Enchance()
    {
        if (m_Enchance_Melee.BuyMethod == 1)
        {
            if (UIPlayerData.GetGold() >= m_Enchance_Melee.UpdatePrice)
            {
                UIPlayerData.AddGold(-m_Enchance_Melee.UpdatePrice);
                if (UIGoodsData.EnchanceMelee(mCurrentId))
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
        else if (m_Enchance_Melee.BuyMethod == 2)
        {
            if (UIPlayerData.GetDiamonds() >= m_Enchance_Melee.UpdatePrice)
            {
                UIPlayerData.AddDiamonds(-m_Enchance_Melee.UpdatePrice);
                if (UIGoodsData.EnchanceMelee(mCurrentId))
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

    /// <summary>
    /// Rebuilds the equipped list from the saved slots, then creates one grid item per enhancement
    /// record with its price, name, lock, new-unlock, equipped and level badges.
    /// </summary>
    private void InitMelee()
    {
        mWeaponEquipedList.Clear();
        mWeaponEquipedList.Add(1);
        // GetInt without a default gives 0 for a missing key, which the check treats as an empty
        // slot.
        int equippedId = PlayerPrefs.GetInt("FirstMelee");
        if (equippedId!=0)
        {
            mWeaponEquipedList.Add(equippedId);
        }
        equippedId = 0;
        equippedId = PlayerPrefs.GetInt("SecondMelee");
        if (equippedId != 0)
        {
            mWeaponEquipedList.Add(equippedId);
        }

        foreach(DB_MeleeWeapon melee in UIGoodsData.GetAllMeleeEnchance()){
            // Items are parented under mMeleeParent, and mGrid.Reposition lays them out once all
            // of them exist.
            GameObject item = AssetManager.InstantiateHaveParent("Prefab/PrefabItem/MeleeShopItem", mMeleeParent.transform);
            item.transform.FindChild("Texture").GetComponent<UITexture>().mainTexture = AssetManager.InstantiateObject(melee.IconPath) as Texture2D;
            item.transform.FindChild("Price").GetComponent<UILabel>().text = melee.Price.ToString();
            item.transform.FindChild("Name").GetComponent<UILabel>().text = melee.Name;
            if (UIPlayerData.GetLevel()>=melee.OpenLevel)
            {
                DB_Bag newbag = UIBagData.GetMeleeWeaponById(melee.Id);
                // The first time a weapon is seen unlocked, its FirstShowFlag is set and saved,
                // and its bag entry joins m_NewUnLockList. The NewUnLock badge shows while the
                // entry is in that list.
                if (newbag.FirstShowFlag==0)
                {
                    newbag.FirstShowFlag = 1;
                    // Contains keeps the same bag entry from being added twice.
                    if (!UIBagData.m_NewUnLockList.Contains(newbag))
                    {
                        UIBagData.m_NewUnLockList.Add(newbag);
                    }
                    
                    UIBagData.UpdateShowFlag(newbag.GoodsId, DB_Bag_Type.MeleeWeapon);
                }
                if (UIBagData.m_NewUnLockList.Contains(newbag))
                {
                    item.transform.FindChild("NewUnLock").gameObject.SetActive(true);
                }
                else
                {
                    item.transform.FindChild("NewUnLock").gameObject.SetActive(false);
                }
                item.transform.FindChild("Lock").gameObject.SetActive (false);
                item.transform.FindChild("Level").gameObject.SetActive(false);
            }
            else
            {
                item.transform.FindChild("NewUnLock").gameObject.SetActive(false);
                item.transform.FindChild("Lock").gameObject.SetActive (true);
                item.transform.FindChild("Level").gameObject.SetActive(true);
                item.transform.FindChild("Level").gameObject.GetComponent<UILabel>().text = melee.OpenLevel.ToString();
            }
            if (melee.BuyMethod==1)
            {
                item.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = "coin";
            }
            else
            {
                item.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = "deamond";
            }
            if (mWeaponEquipedList.Contains(melee.Id))
            {
                item.transform.FindChild("Equiped").gameObject.SetActive(true);
            }
            else
            {
                item.transform.FindChild("Equiped").gameObject.SetActive(false);
            }
            // The WeaponLevel badge follows the same rule as the enhancement sliders: hidden for
            // weapon 1 and for level 0, otherwise '+level'.
            if (melee.Id==1)
            {
                item.transform.FindChild("WeaponLevel").gameObject.SetActive(false);
            }
            else if (melee.WeaponLevel == 0)
            {
                item.transform.FindChild("WeaponLevel").gameObject.SetActive(false);
            }
            else
            {
                item.transform.FindChild("WeaponLevel").gameObject.SetActive(true);
                item.transform.FindChild("WeaponLevel").GetComponent<UILabel>().text = "+" + melee.WeaponLevel.ToString();
            }
            item.SetActive(true);
            // The item is named by the weapon id, which ChangeGun reads back with int.Parse.
            item.name = melee.Id.ToString();
            // UIButtonMessage sends the item's click message to this object.
            item.GetComponent<UIButtonMessage>().target = gameObject;
        }
        mGrid.Reposition();
    }

    public void ChangeGun(GameObject _obj)
    {
        AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/UI_sound/button02");
        // Throws if the clicked object's name is not an integer; only items named in InitMelee are
        // expected here.
        int id = int.Parse( _obj.name);
        DB_MeleeWeapon melee = UIGoodsData.GetMeleeById(id);
        SetWeapon(melee);
    }

    public void Closed()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Buys the current weapon at its full Price, in gold for BuyMethod 1 and diamonds for 2, with
    /// any other value doing nothing. It then adds the weapon to the bag and redraws the panel.
    /// </summary>
    public void Buy()
    {
        DB_MeleeWeapon meleeWeapon = UIGoodsData.GetMeleeById(mCurrentId);
        if (meleeWeapon.BuyMethod == 1)
        {
            if (UIPlayerData.GetGold() >= meleeWeapon.Price)
            {
                UIPlayerData.AddGold(-meleeWeapon.Price);
                UIBagData.AddMeleeWeapon(meleeWeapon.Id);
                SetWeapon(meleeWeapon);
                AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/UI_sound/button_buy");
            }
            else
            {
                UIMessageBox.Instance.ShowGoldNotEnough();
            }
        }
        else if (meleeWeapon.BuyMethod == 2)
        {
            if (UIPlayerData.GetDiamonds() >= meleeWeapon.Price)
            {
                UIPlayerData.AddDiamonds(-meleeWeapon.Price);
                UIBagData.AddMeleeWeapon(meleeWeapon.Id);
                SetWeapon(meleeWeapon);
                AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/UI_sound/button_buy");
            }
            else
            {
                UIMessageBox.Instance.ShowDiamondsNotEnough();
            }
        }
    }

    /// <summary>
    /// Refills the current weapon's durability. Nothing happens when ChildNum already equals
    /// Durability. Otherwise the cost is the missing count times RepairPrice; for example,
    /// Durability 100, ChildNum 70 and RepairPrice 3 cost 90.
    /// </summary>
    public void BuyMagazine()
    {
        DB_Bag bag = UIBagData.GetMeleeWeaponById(mCurrentId);
        DB_MeleeWeapon gunWeapon = UIGoodsData.GetMeleeById(mCurrentId);
        if (bag.ChildNum == gunWeapon.Durability)
        {
            return;
        }
        // RepairPriceMethod 1 pays in gold and 2 in diamonds; any other value repairs nothing.
        if (gunWeapon.RepairPriceMethod == 1)
        {
            int needNum = (gunWeapon.Durability - bag.ChildNum) * gunWeapon.RepairPrice;
            if (UIPlayerData.GetGold() >= needNum)
            {
                UIPlayerData.AddGold(-needNum);
                UIBagData.MeleeWeaponRepairById(mCurrentId);
                SetWeapon(gunWeapon);
                AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/UI_sound/button_buy");
            }
            else
            {
                UIMessageBox.Instance.ShowGoldNotEnough();
            }
        }
        else if (gunWeapon.RepairPriceMethod == 2)
        {
            int needNum = (gunWeapon.Durability - bag.ChildNum) * gunWeapon.RepairPrice;
            if (UIPlayerData.GetDiamonds() >= needNum)
            {
                UIPlayerData.AddDiamonds(-needNum);
                UIBagData.MeleeWeaponRepairById(gunWeapon.Id);
                SetWeapon(gunWeapon);
                AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/UI_sound/button_buy");
            }
            else
            {
                UIMessageBox.Instance.ShowDiamondsNotEnough();
            }
        }
    }
}
