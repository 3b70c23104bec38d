/*
 * Drives the supplies shop screen. Start selects prop 1 and builds one shop item per buyable prop;
 * clicking an item calls ChangeGun, which re-selects through SetSupplies. The selected prop id and
 * a pending purchase count are shared state. Plus and minus buttons change the count once per tap,
 * or repeatedly while held through Update, and UpdatePrice recomputes the cost label after every
 * change. Buy spends gold or diamonds by the prop's BuyMethod, adds the count to the bag data and
 * resets the count to 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class UISuppliesLogic : MonoBehaviour
{
    public UILabel mInstructionUILabel;
    public GameObject mWeaponObj;
    public UILabel mWeaponName;
    public GameObject mWeaponObjLock;
    public UITexture mWeaponTexture;
    public GameObject mLoadObj;

    public GameObject mUnitPriceObj;            // 购买单价
    public UILabel mCurrentThrowNumLabel;       // 当前投射物投掷数
    public UISprite mUnitPriceIcon;             // 购买单价标志
    public UILabel mUnitPriceLabel;             // 购买单价数值
    public UISprite mNeedMoneyIcon;             // 需要金额物体
    public UILabel mNeedMoneyLabel;             // 需要金额
    public UILabel mNeedNumLabel;               // 需要购买的数量

    public UIGrid mGrid;
    public GameObject mSuppliseParent;

    private DB_ThrowWeapon mCurrentThrowWeapon;

    /// <summary>
    /// Set while the add or remove button is held; Update then steps the pending count each time
    /// the shared timer runs out.
    /// </summary>
    private bool bAdd = false;
    private bool bDel = false;
    private int mCurrentId = 1;
    private int mcurrentThrowNum = 0;
    /// <summary>
    /// Repeat interval in seconds for held buttons; mCurrentUpdateTime counts down from it to 0
    /// before each step.
    /// </summary>
    private float mTotalUpdateTime = 0.2f;
    private float mCurrentUpdateTime = 0f;
    private int mCurrentPriceBuyTotal = 0;

    private float mWidth = 3.5f;

    /// <summary>
    /// Ids that get the Equiped marker in the item list; InitSupplies fills it from the
    /// FirstSupplies key only.
    /// </summary>
    private List<int> mWeaponEquipedList = new List<int>();

    public UIScrollView mPanelScrollView;
    public GameObject m_BuyOne;
    public UILabel m_BloodNumLabel;

    void Start()
    {
        // Prop 1 is shown as the selection before the item list is built.
        DB_Prop prop = UIGoodsData.GetPropById(1);
        SetSupplies(prop);
        InitSupplies();

        // Clears the count and both hold flags so nothing steps on the first frame and the cost
        // label starts at 0.
        mcurrentThrowNum = 0;
        bAdd = false;
        bDel = false;
        UpdatePrice();
    }

    void Update()
    {
        // While held, the count rises by one each time the timer runs out and stops at 9999.
        // AddOne resets the timer on a tap, so the first repeat waits a full interval.
        if (bAdd)
        {
            if (mCurrentUpdateTime > 0)
            {
                mCurrentUpdateTime -= Time.deltaTime;
            }
            else
            {
                if (mcurrentThrowNum < 9999)
                {
                    mCurrentUpdateTime = mTotalUpdateTime;
                    mcurrentThrowNum++;
                    UpdatePrice();
                }
            }
        }

        // Same stepping downward, stopping at 0 so the total price never goes negative.
        if (bDel)
        {
            if (mCurrentUpdateTime > 0)
            {
                mCurrentUpdateTime -= Time.deltaTime;
            }
            else
            {
                if (mcurrentThrowNum > 0)
                {
                    mCurrentUpdateTime = mTotalUpdateTime;
                    mcurrentThrowNum--;
                    UpdatePrice();
                }
            }
        }
    }

    public void Next()
    {
        // Next scrolls by the negative width and Previous by the positive width, moving the list
        // one step either way.
        mPanelScrollView.Scroll(-mWidth);
    }

    public void Previous()
    {
        mPanelScrollView.Scroll(mWidth);
    }

    public void BuyOne()
    {
        // The bag's current count must be below the player's current level; at level 5 a bag
        // holding 5 refuses the purchase.
        DB_Bag bag = UIBagData.GetPropById(mCurrentId);
        if (bag.ChildNum < UIPlayerData.GetCurrentLevelData().Level)
        {
            // AddOne adds to any pending count, so with 2 pending this buys 3. Buy then charges
            // and clears the count, and the reset that follows clears it even when Buy refused for
            // lack of funds.
            AddOne();
            UpdatePrice();
            UpdateSuppliesLabel();
            Buy();
            mcurrentThrowNum = 0;
            UpdatePrice();
        }
        else
        {
            UIMessageBox.Instance.Show("Can not buy more!\nYour level is not enough.", Color.red);
        }
    }

    public void AddOne()
    {
        // Caps the pending count at 9999. Resetting the timer makes a held button wait one
        // interval before it repeats.
        if (mcurrentThrowNum < 9999)
        {
            mCurrentUpdateTime = mTotalUpdateTime;
            mcurrentThrowNum++;
            UpdatePrice();
        }
    }

    public void DelOne()
    {
        if (mcurrentThrowNum > 0)
        {
            mCurrentUpdateTime = mTotalUpdateTime;
            mcurrentThrowNum--;
            UpdatePrice();
        }
    }

    /// <summary>
    /// Total cost is the count times the selected prop's unit price; 4 items at price 25 give 100,
    /// which goes to the money label along with the count.
    /// </summary>
    private void UpdatePrice()
    {
        DB_Prop gun = UIGoodsData.GetPropById(mCurrentId);
        mCurrentPriceBuyTotal = mcurrentThrowNum * gun.Price;
        mNeedMoneyLabel.text = mCurrentPriceBuyTotal.ToString();
        mNeedNumLabel.text = mcurrentThrowNum.ToString();
    }

    public void SetSuppliesLabel(DB_Prop _prop)
    {
        mInstructionUILabel.text = _prop.Explain;
    }

    public void SetError()
    {
        mInstructionUILabel.text = string.Empty;
    }

    public void Close()
    {
        GameObject.Destroy(gameObject);
    }

    /// <summary>
    /// Overload for callers that only have an id; it looks the prop up and delegates to
    /// SetSupplies(DB_Prop).
    /// </summary>
    public void SetSupplies(int id)
    {
        DB_Prop prop = UIGoodsData.GetPropById(id);
        Debug.Log(prop);
        SetSupplies(prop);
    }

    public void StartAdd()
    {
        bAdd = true;
    }

    public void CloseAdd()
    {
        bAdd = false;
    }

    public void StartDel()
    {
        bDel = true;
    }

    public void CloseDel()
    {
        bDel = false;
    }

    /// <summary>
    /// 刷新载入栏的数值
    /// </summary>
    private void UpdateSuppliesLabel()
    {
        DB_Bag supplies = UIBagData.GetPropById(mCurrentId);
        // Nothing is written when the prop has no bag entry, so the label keeps its previous
        // value.
        if (supplies != null)
        {
            mCurrentThrowNumLabel.text = supplies.ChildNum.ToString();
        }
    }


    public void SetSupplies(DB_Prop _supplies)
    {
        // Selecting a prop always drops the pending count to 0, so a count chosen for one prop is
        // never priced with another.
        mCurrentId = _supplies.Id;
        mcurrentThrowNum = 0;
        UpdatePrice();

        mWeaponName.text = _supplies.Name;
        // A prop is unlocked when the player's level is at least its OpenLevel. The unlocked view
        // shows the description, unit price and currency icon. It creates a bag entry through
        // AddInitPropById when the prop has none, so later bag lookups for this id find one.
        if (UIPlayerData.GetLevel() >= _supplies.OpenLevel)
        {

            mWeaponObjLock.SetActive(false);
            mWeaponObj.SetActive(true);
            SetSuppliesLabel(_supplies);
            DB_Bag bag = UIBagData.GetPropById(_supplies.Id);
            if (bag == null)
            {
                mLoadObj.SetActive(true);
                bag = UIBagData.AddInitPropById(_supplies.Id);
            }
            else
            {
                mLoadObj.SetActive(true);
            }
            // BuyMethod 1 shows the coin sprite and any other value shows the diamond sprite,
            // though Buy only charges for 1 and 2.
            if (_supplies.BuyMethod == 1)
            {
                mUnitPriceIcon.spriteName = "coin";
            }
            else
            {
                mUnitPriceIcon.spriteName = "deamond";
            }
            mUnitPriceLabel.text = _supplies.Price.ToString();
            UpdateSuppliesLabel();
            m_BuyOne.SetActive(true);
        }
        else
        {
            // Locked: the lock overlay shows and the buy button is hidden. SetError blanks the
            // description, and SetSuppliesLabel then fills it again.
            mWeaponObjLock.SetActive(true);
            mWeaponObj.SetActive(true);
            SetError();
            SetSuppliesLabel(_supplies);

            // 等级小于解锁等级的话购买按钮不可使用
            m_BuyOne.SetActive(false);
        }
        mWeaponTexture.mainTexture = AssetManager.InstantiateObject(_supplies.IconPath) as Texture2D;

        // Shows the selected prop's heal amount; a BloodNum of 30 is shown as +30.
        m_BloodNumLabel.text = "+" + UIGoodsData.GetPropById(mCurrentId).BloodNum.ToString();
    }

    private void InitSupplies()
    {
        mWeaponEquipedList.Clear();
        // Only the first saved supply slot marks an item as equipped.
        int firstId = PlayerPrefs.GetInt("FirstSupplies", 0);
        if (firstId != 0)
        {
            mWeaponEquipedList.Add(firstId);
        }

        foreach (DB_Prop prop in UIGoodsData.GetAllProp())
        {
                // Only props with BuyEnable equal to 1 get a shop item.
                if (prop.BuyEnable == 1)
                {
                    GameObject obj = AssetManager.InstantiateHaveParent("Prefab/PrefabItem/SuppliesShopItem", mSuppliseParent.transform);
                    obj.transform.FindChild("Texture").GetComponent<UITexture>().mainTexture = AssetManager.InstantiateObject(prop.IconPath) as Texture2D;
                    obj.transform.FindChild("Price").GetComponent<UILabel>().text = prop.Price.ToString();
                    obj.transform.FindChild("Name").GetComponent<UILabel>().text = prop.Name;
                    if (UIPlayerData.GetLevel() >= prop.OpenLevel)
                    {
                        DB_Bag bag=UIBagData.GetPropById(prop.Id);
                        // The first time an unlocked prop is listed, its FirstShowFlag becomes 1,
                        // it joins the shared new-unlock list, and the flag is stored through
                        // UpdateShowFlag. The NewUnLock badge then shows for as long as the bag
                        // stays in that list.
                        if (bag.FirstShowFlag == 0)
                        {
                            bag.FirstShowFlag = 1;

                            if (!UIBagData.m_NewUnLockList.Contains(bag))
                            {
                                UIBagData.m_NewUnLockList.Add(bag);
                            }
                            UIBagData.UpdateShowFlag(bag.GoodsId,DB_Bag_Type.Prop);
                        }


                        if (UIBagData.m_NewUnLockList.Contains(bag))
                        {
                            obj.transform.FindChild("NewUnLock").gameObject.SetActive(true);
                        }
                        else
                        {
                            obj.transform.FindChild("NewUnLock").gameObject.SetActive(false);
                        }
                        obj.transform.FindChild("Lock").gameObject.SetActive(false);
                        obj.transform.FindChild("Level").gameObject.SetActive(false);
                    }
                    else
                    {
                        obj.transform.FindChild("NewUnLock").gameObject.SetActive(false);
                        obj.transform.FindChild("Lock").gameObject.SetActive(true);
                        obj.transform.FindChild("Level").gameObject.SetActive(true);
                        // Locked items show the level needed to unlock them.
                        obj.transform.FindChild("Level").gameObject.GetComponent<UILabel>().text = prop.OpenLevel.ToString();
                    }
                    if (prop.BuyMethod == 1)
                    {
                        obj.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = "coin";
                    }
                    else
                    {
                        obj.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = "deamond";
                    }
                    if (mWeaponEquipedList.Contains(prop.Id))
                    {
                        obj.transform.FindChild("Equiped").gameObject.SetActive(true);
                    }
                    else
                    {
                        obj.transform.FindChild("Equiped").gameObject.SetActive(false);
                    }

                    obj.SetActive(true);
                    // Each item is named by its prop id so ChangeGun can parse the id back from
                    // the clicked object, and its button message is sent to this component.
                    obj.name = prop.Id.ToString();
                    obj.GetComponent<UIButtonMessage>().target = this.gameObject;
                }
        }
        // The grid is repositioned once, after all items exist, so it lays them out together.
        mGrid.Reposition();
    }

    public void ChangeGun(GameObject _obj)
    {
        AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/UI_sound/button02");
        // Relies on the item name set in InitSupplies; a name that isn't a number makes int.Parse
        // throw.
        int id = int.Parse(_obj.name);
        DB_Prop prop = UIGoodsData.GetPropById(id);
        SetSupplies(prop);
    }

    public void Closed()
    {
        GameObject.Destroy(this.gameObject);
    }

    public void Buy()
    {
        DB_Prop gun = UIGoodsData.GetPropById(mCurrentId);
        // Charges the total for the pending count in the selected prop's currency, adds that count
        // to the bag and refreshes both labels. A count of 0 gives a total of 0, which passes the
        // funds check. A BuyMethod other than 1 or 2 does nothing.
        if (gun.BuyMethod == 1)
        {
            if (UIPlayerData.GetGold() >= mCurrentPriceBuyTotal)
            {
                // Currency is deducted before the bag count rises, and both happen only after the
                // balance check.
                UIPlayerData.AddGold(-mCurrentPriceBuyTotal);
                UIBagData.AddPropNumById(gun.Id, mcurrentThrowNum);
                mcurrentThrowNum = 0;
                UpdatePrice();
                UpdateSuppliesLabel();
                AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/UI_sound/button_buy");
            }
            else
            {
                UIMessageBox.Instance.Show("Gold is not enough");
            }
        }
        else if (gun.BuyMethod == 2)
        {
            if (UIPlayerData.GetDiamonds() >= mCurrentPriceBuyTotal)
            {
                UIPlayerData.AddDiamonds(-mCurrentPriceBuyTotal);
                UIBagData.AddPropNumById(gun.Id, mcurrentThrowNum);
                mcurrentThrowNum = 0;
                UpdatePrice();
                UpdateSuppliesLabel();
                AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/UI_sound/button_buy");
            }
            else
            {
                UIMessageBox.Instance.Show("Diamonds is not enough");
            }
        }
    }

}
