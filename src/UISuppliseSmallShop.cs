/*
 * In-game quick-buy popup for one supply prop. OpenShop pauses the game with Time.timeScale 0,
 * loads the prop and its bag entry, shows the icon, owned count and unit price, and plays the
 * scale tween. BuyOne checks the owned count against the play window's limit and buys one unit
 * with gold or diamonds. CloseShop restores a time scale of 1 and hides the popup. OpenShop must
 * run first, since the other methods read the prop and bag entry it stores.
 */
using UnityEngine;

public class UISuppliseSmallShop : MonoBehaviour
{
    public UITexture mSuppliesTexture;
    public UILabel mCurrentSuppliesNumLabel;
    public UILabel mNeedMoneyLabel;

    private DB_Bag mSuppliesBag;
    private DB_Prop mWeapon;
    private int mTotalMoney;
    public TweenScale mTwScale;
    public UIPlayWindow mPlayWindow;
    public UISprite m_IconSprite;

    /// <summary>
    /// 打开商品展示窗口
    /// </summary>
    /// <param name="id"></param>
    public void OpenShop(int id)
    {
        AudioManager.Instance.PlayeSoundByPath(this.transform.parent.gameObject, "Audio/UI_sound/button01");
        // Scaled time stays stopped while the popup is open; CloseShop sets the scale back to 1.
        Time.timeScale = 0;
        mWeapon = UIGoodsData.GetPropById(id);
        mSuppliesBag = UIBagData.GetPropById(id);
        mSuppliesTexture.mainTexture = AssetManager.InstantiateObject(mWeapon.IconPath) as Texture2D;
        gameObject.SetActive(true);
        // The price must be set before UpdateLabel, which also writes mTotalMoney to the money
        // label.
        UpdateMoneyNum();
        UpdateLabel();

        mTwScale.ResetToBeginning();
        mTwScale.PlayForward();

        if (mWeapon.BuyMethod == 1)
        {
            m_IconSprite.spriteName = "coin";
        }
        else
        {
            m_IconSprite.spriteName = "deamond";
        }
        
    }

    /// <summary>
    /// 更新数值显示
    /// </summary>
    private void UpdateLabel()
    {
        mCurrentSuppliesNumLabel.text = mSuppliesBag.ChildNum.ToString();
        mNeedMoneyLabel.text = mTotalMoney.ToString();

    }


    /// <summary>
    /// 关闭窗口
    /// </summary>
    public void CloseShop()
    {
        AudioManager.Instance.PlayeSoundByPath(GameObject.Find("Sound"), "Audio/UI_sound/button03");
        Time.timeScale = 1;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 快捷购买一个
    /// </summary>
    public void BuyOne()
    {
        // The cap comes from the play window; at or above it the purchase is refused with a
        // message.
        if (mSuppliesBag.ChildNum < mPlayWindow.GetSuppliesMax())
        {
            Buy();
        }
        else
        {
            UIMessageBox.Instance.Show("Can not buy more!\nYour level is not enough.", Color.red);
        }
    }

    /// <summary>
    /// 更新产品所需货币
    /// </summary>
    private void UpdateMoneyNum()
    {
        // Quick buy is always one unit, so the total is just the unit price.
        mTotalMoney = mWeapon.Price;
        mNeedMoneyLabel.text = mTotalMoney.ToString();
    }

    /// <summary>
    /// 购买产品
    /// </summary>
    public void Buy()
    {
        if (mWeapon.BuyMethod == 1)
        {
            if (UIPlayerData.GetGold() >= mTotalMoney)
            {
                // One unit is added before charging, and the play window's supply display is
                // refreshed after the label.
                UIBagData.AddPropById(mWeapon.Id, 1);
                UIPlayerData.AddGold(-mTotalMoney);
                UpdateLabel();
                mPlayWindow.UpdateSupplise();
                AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/UI_sound/button_buy");
            }
            else
            {
                UIMessageBox.Instance.Show("Gold is not enough");
            }
        }
        else if (mWeapon.BuyMethod == 2)
        {
            if (UIPlayerData.GetDiamonds() >= mTotalMoney)
            {
                UIBagData.AddPropById(mWeapon.Id, 1);
                UIPlayerData.AddDiamonds(-mTotalMoney);
                UpdateLabel();
                mPlayWindow.UpdateSupplise();
                AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/UI_sound/button_buy");
            }
            else
            {
                UIMessageBox.Instance.ShowDiamondsNotEnough();
            }
        }
    }



}
