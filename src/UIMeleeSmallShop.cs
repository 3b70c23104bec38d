/*
 * Runs a paused repair popup for one melee weapon. OpenShop stops time, looks up the weapon's
 * definition and bag entry, and shows its icon and the cost of topping it back up to full
 * durability. UpdateMoneyNum caches the missing count and total price in fields that BuyOne and
 * Buy then charge, so the numbers only stay current if it has run since the last bag change. A
 * purchase adds the missing count to the bag, takes gold or diamonds according to
 * RepairPriceMethod, and asks the play window to refresh its melee display.
 */
using UnityEngine;

public class UIMeleeSmallShop : MonoBehaviour {
    public UITexture mWeaponTexture;
    public UILabel mNeedMoneyLabel;

    private DB_Bag mMeleeBag;
    private DB_MeleeWeapon mWeapon;

    private int mTotalNum;
    private int mTotalMoney;
    public TweenScale mTwScale;

    public UIPlayWindow mPlayWindow;

    public UISprite m_IconSprite;
    private float mTime = 0.1f;

    public void OpenShop(int id) {
        AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/UI_sound/button_small");
        // A timeScale of 0 freezes time-scaled gameplay while the popup is open; CloseShop and Buy
        // set it back to 1.
        Time.timeScale = 0;
        mWeapon = UIGoodsData.GetMeleeById(id);
        mMeleeBag = UIBagData.GetMeleeWeaponById(id);
        mWeaponTexture.mainTexture = AssetManager.InstantiateObject(mWeapon.IconPath) as Texture2D;
        gameObject.SetActive(true);
        mTwScale.ResetToBeginning();
        mTwScale.PlayForward();
        UpdateMoneyNum();
        if (mWeapon.BuyMethod == 1) {
            m_IconSprite.spriteName = "coin";
        } else {
            m_IconSprite.spriteName = "deamond";
        }
    }

    public void CloseShop() {
        AudioManager.Instance.PlayeSoundByPath(GameObject.Find("Sound"), "Audio/UI_sound/button03");
        Time.timeScale = 1f;
        gameObject.SetActive(false);

    }

    private void UpdateMoneyNum()
    {
        // The missing count is Durability minus the bag's ChildNum, and the price is that count
        // times RepairPrice. For example, Durability 100, ChildNum 40 and RepairPrice 2 give 60
        // units for 120.
        mTotalNum = mWeapon.Durability - mMeleeBag.ChildNum;
        mTotalMoney = mTotalNum * mWeapon.RepairPrice;
        mNeedMoneyLabel.text = mTotalMoney.ToString();
    }

    public void BuyOne()
    {
        AudioManager.Instance.PlayeSoundByPath(GameObject.Find("Sound"), "Audio/UI_sound/button_buy");
        // With nothing missing there is nothing to charge, so BuyOne stops before Buy closes the
        // popup.
        if (mTotalNum == 0)
        {
            return;
        }
        Buy();
    }

    public void Buy()
    {
        AudioManager.Instance.PlayeSoundByPath(GameObject.Find("Sound"), "Audio/UI_sound/button_buy");
        // RepairPriceMethod 1 charges gold and 2 charges diamonds; any other value buys nothing.
        if (mWeapon.RepairPriceMethod == 1)
        {
            if (UIPlayerData.GetGold() >= mTotalMoney)
            {
                UIBagData.AddMeleeChildById(mWeapon.Id, mTotalNum);
                UIPlayerData.AddGold(-mTotalMoney);
                UpdateMoneyNum();
                mPlayWindow.UpdateMeleeShow();
                mPlayWindow.ResetMeleeAttack();
            }
            else
            {
                UIMessageBox.Instance.Show("Gold is not enough");
            }
        }
        else if (mWeapon.RepairPriceMethod == 2)
        {
            if (UIPlayerData.GetDiamonds() >= mTotalMoney)
            {
                UIBagData.AddMeleeChildById(mWeapon.Id, mTotalNum);
                UIPlayerData.AddDiamonds(-mTotalMoney);
                UpdateMoneyNum();
                mPlayWindow.UpdateMeleeShow();
                mPlayWindow.ResetMeleeAttack();
            }
            else
            {
                UIMessageBox.Instance.ShowDiamondsNotEnough();
            }
        }
        // Reached after a purchase, after a shortfall message and after an unknown
        // RepairPriceMethod alike, so every call to Buy closes the popup and resumes time.
        Time.timeScale = 1f;
        gameObject.SetActive(false);
    }
}
