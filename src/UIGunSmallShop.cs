/*
 * A small popup for buying magazines for one gun. OpenShop pauses the game, caches the gun's data
 * and its magazine bag entry in fields, fills the labels and replays a scale tween. BuyOne and Buy
 * read those cached fields, so OpenShop must run before either. Each purchase adds one magazine,
 * charges gold or diamonds according to the gun's magazine buy method and refreshes the play
 * window's bullet display. CloseShop restores the time scale and asks the play window to check
 * progress.
 */
using UnityEngine;

public class UIGunSmallShop : MonoBehaviour {
    public UITexture mWeaponBulletTexture;
    public UILabel mMagazineNumLabel;
    public UISprite m_PriceIcon;
    public UILabel mBulletNumLabel;
    public UILabel m_price;
    private DB_Bag mGunBag;
    private DB_GunWeapon mWeapon;
    private int mTotalNum;
    private int mTotalMoney;
    public TweenScale mTwScale;
    public UIPlayWindow mPlayWindow;
    /// <summary>
    /// 打开商店，ID为枪对应的id
    /// </summary>
    public void OpenShop(int id)
    {

        AudioManager.Instance.PlayeSoundByPath(transform.parent.gameObject, "Audio/UI_sound/button01");
        // Pauses gameplay while the shop is open; CloseShop sets the time scale back to 1.
        Time.timeScale = 0;
        mWeapon = UIGoodsData.GetGunById(id);
        mGunBag = UIBagData.GetGunMagazineById(id);

        mWeaponBulletTexture.mainTexture = AssetManager.InstantiateObject(mWeapon.BulletIconPath)as Texture2D;
        gameObject.SetActive(true);

        mBulletNumLabel.text = mWeapon.Capasity.ToString();
        // Method 1 shows the coin sprite and every other value shows the diamond sprite, but Buy
        // only charges for methods 1 and 2.
        if (mWeapon.MagazineBuyMethod == 1)
        {
            m_PriceIcon.spriteName = "coin";
        }
        else 
        {
            m_PriceIcon.spriteName = "deamond";
        }

        m_price.text = mWeapon.EachMagazinePrice.ToString();
        UpdateLabel();

        mTwScale.ResetToBeginning();
        mTwScale.PlayForward();
        
    }
    void UpdateLabel()
    {

        // Shows the magazine count from the bag entry cached by OpenShop.
        mMagazineNumLabel.text = mGunBag.GoodsNum.ToString();
    }
    
    public void CloseShop()
    {

        AudioManager.Instance.PlayeSoundByPath(transform.parent.gameObject, "Audio/UI_sound/button03");
        Time.timeScale = 1;
        this.gameObject.SetActive(false);
        mPlayWindow.CheckProgress();
    }


    public void BuyOne()
    {
        
        // Caps the stack at 99. At 98 a purchase goes ahead; at 99 or more the label reads MAX and
        // a different sound plays instead.
        if (mGunBag.GoodsNum < 99)
        {
            Buy();
        }
        else 
        {
            mMagazineNumLabel.text = "MAX";
            AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/UI_sound/button00");
        }
        
            
        

         
    }



    public void Buy()
    { 
        // Method 1 charges gold and method 2 charges diamonds; any other value does nothing. The
        // check uses >=, so exact funds are enough: with 50 gold and a price of 50 the purchase
        // succeeds and gold drops to 0.
        if(mWeapon.MagazineBuyMethod==1)
        {
            if (UIPlayerData.GetGold() >= mWeapon.EachMagazinePrice)
            {
                
                    UIBagData.AddGunMagazineById(mWeapon.Id, 1);
                    // Gold is spent by adding the negative price.
                    UIPlayerData.AddGold(-mWeapon.EachMagazinePrice);
                    UpdateLabel();
                    mPlayWindow.UpdataGunBulletShow();
                    AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/UI_sound/button_buy");
                

                
            }
            else
            {
                UIMessageBox.Instance.ShowGoldNotEnough();
            }
        }
        else if(mWeapon.MagazineBuyMethod==2)
        {
            if (UIPlayerData.GetDiamonds() >= mWeapon.EachMagazinePrice)
            {
                
                    UIBagData.AddGunMagazineById(mWeapon.Id, 1);
                    UIPlayerData.AddDiamonds(-mWeapon.EachMagazinePrice);
                    UpdateLabel();
                    mPlayWindow.UpdataGunBulletShow();
                    AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/UI_sound/button_buy");
                

                
            }
            else
            {
                UIMessageBox.Instance.ShowDiamondsNotEnough();
            }
        }

        
    }
}
