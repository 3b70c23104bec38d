/*
 * Quick-buy popup for one throwable weapon during play. OpenShop pauses time, loads the weapon and
 * its bag entry from the throw tables, and shows the icon, owned count and unit price. Each buy
 * adds one unit while fewer than 99 are owned and charges gold or diamonds by BuyMethod. CloseShop
 * resumes time, asks the play window to recheck its throw progress, then hides the popup.
 */
using UnityEngine;

public class UIThrowSmallShop : MonoBehaviour {

    public UITexture mThrowTexture;

    public UILabel mCurrentThrowNumLabel;

    public UISprite m_priceSprite;

    public UILabel mNeedMoneyLabel;

    private DB_Bag mThrowBag;
    private DB_ThrowWeapon mWeapon;
    public TweenScale mTwScale;
    public UIPlayWindow mPlayWindow;

    /// <summary>
    /// 开启商城弹窗
    /// </summary>
    public void OpenShop(int id)
    {
        AudioManager.Instance.PlayeSoundByPath(this.transform.parent.gameObject, "Audio/UI_sound/button01");
        // Scaled time stays stopped while the popup is open; CloseShop sets it back to 1.
        Time.timeScale = 0;
        mWeapon=UIGoodsData.GetThrowById(id);
        mThrowBag = UIBagData.GetThrowWeaponById(id);
        mThrowTexture.mainTexture = AssetManager.InstantiateObject(mWeapon.IconPath) as Texture2D;
        gameObject.SetActive(true);
        UpdateLabel();

        mTwScale.ResetToBeginning();
        mTwScale.PlayForward();

        mNeedMoneyLabel.text = mWeapon.Price.ToString();

        if (mWeapon.BuyMethod == 1)
        {
            m_priceSprite.spriteName = "coin";
        }
        else
        {
            m_priceSprite.spriteName = "deamond";
        }
    }

    /// <summary>
    /// 更新数值显示
    /// </summary>
    private void UpdateLabel()
    {
        mCurrentThrowNumLabel.text=mThrowBag.ChildNum.ToString();
    }

    /// <summary>
    /// 关闭商城弹窗
    /// </summary>
    public void CloseShop()
    {
        AudioManager.Instance.PlayeSoundByPath(GameObject.Find("Sound"), "Audio/UI_sound/button03");
        Time.timeScale = 1;
        // Runs before hiding, so the play window rechecks throw progress with any units bought
        // while the popup was open.
        mPlayWindow.CheckThrowProgress();
        gameObject.SetActive(false);
    }

    public void BuyOne()
    {
        // Hard cap of 99 owned. At the cap a different sound plays and the count label reads MAX
        // instead of buying.
        if (mThrowBag.ChildNum < 99)
        {
            Buy();
        }
        else
        {
            AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/UI_sound/button00");
            mCurrentThrowNumLabel.text="MAX";
        }
    }

    /// <summary>
    /// 购买投射物
    /// </summary>
    public void Buy()
    {
        // BuyMethod 1 charges gold and 2 charges diamonds; any other value buys nothing. A gold
        // shortage shows a plain message, and a diamond shortage uses the message box's dedicated
        // call.
        if (mWeapon.BuyMethod == 1)
        {
            if (UIPlayerData.GetGold() >= mWeapon.Price)
            {
                UIBagData.AddThrowById(mWeapon.Id, 1);
                UIPlayerData.AddGold(-mWeapon.Price);
                UpdateLabel();
                mPlayWindow.UpdateThrowShow();
                AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/UI_sound/button_buy");
            }
            else
            {
                UIMessageBox.Instance.Show("Gold is not enough");
            }
        }
        else if (mWeapon.BuyMethod == 2)
        {
            if (UIPlayerData.GetDiamonds() >= mWeapon.Price)
            {
                UIBagData.AddThrowById(mWeapon.Id, 1);
                UIPlayerData.AddDiamonds(-mWeapon.Price);
                UpdateLabel();
                mPlayWindow.UpdateThrowShow();
                AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/UI_sound/button_buy");
            }
            else
            {
                UIMessageBox.Instance.ShowDiamondsNotEnough();
            }
        }
    }


}
