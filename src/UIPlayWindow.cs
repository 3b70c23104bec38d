/*
 * Drives the in-game HUD (heads-up display) for one level. It switches between gun, throw and
 * melee attacks, shows ammunition, durability, supplies, health, experience and kill streaks, and
 * passes each choice on to the mMiaoZhun component. Start builds every weapon list from
 * PlayerPrefs slots and always appends id 1 as the last entry, and the code treats id 1 as
 * unlimited. Each gun and throw weapon keeps a reload progress from 1 down to 0 in a dictionary
 * keyed by weapon id, so switching away and back resumes a reload where it stopped. Repeating
 * Invoke timers advance those reloads and hide short-lived effects, and CancelInvoke by method
 * name stops them.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPlayWindow : MonoBehaviour
{
    public UILabel m_daylabel;

    public Transform m_camera;

    public MiaoZhun mMiaoZhun;

    private int mGunIndex = 0;
    public UITexture mGunTexture;
    public UILabel mGunLabelMagazine;
    public UILabel mGunBulletLabel;
    public GameObject mAddMagazineButtom;

    private DB_Bag mGunBag;

    public UISprite mGunSpriteProgress;

    public bool bReloading = false;
    public BoxCollider mGunBox;

    public UIGunSmallShop mGunSmallShop;

    bool bReloadBullet = false;
    /// <summary>
    /// Gun ids in cycling order: the FirstGun and SecondGun slots when set, then id 1; mGunIndex
    /// points into it.
    /// </summary>
    private List<int> mGunIdList = new List<int>();

    private DB_GunWeapon mGun;

    public UISlider mPlayerBlood;
    public UILabel mPlayerBloodLabel;
    private float mfNowBlood;
    private float mfTotalBlood;
    private int mIntTotalBlood;
    private int mIntNowBlood;
    /// <summary>
    /// Set by the first InitGun run; every later InitGun call returns at once.
    /// </summary>
    private bool bInit = false;

    public AttackType mCurrentAttackType;

    public UILabel mThrowNumLabel;
    private int mThrowNum = 0;
    public UITexture mThrowTexture;
    public GameObject mAddThrowButtom;

    private DB_ThrowWeapon mThrowWeapon;
    private DB_Bag mThrowBag;
    private int mThrowIndex = 0;
    public UIThrowSmallShop mThrowShop;

    public UITexture mBluntTexture;
    public GameObject mRepairButtom;
    private int mMeleeDurableNum = 0;
    public UISlider mBluntSlider;
    private int mMeleeIndex = 0;
    /// <summary>
    /// Melee ids in cycling order, built the same way as the gun list, always ending with id 1.
    /// </summary>
    private List<int> mMeleeBagList = new List<int>();
    private DB_MeleeWeapon mMeleeWeapon;
    private DB_Bag mMeleeBag;
    public GameObject mMeleeSmallShopObj;

    public UITexture mSuppliesTexureOne;
    public GameObject mNumLabelOneObj;
    public UILabel mSuppliesOneNumLabel;
    public GameObject mBuySuppliesOneObj;
    private DB_Bag mSuppliesBagOne;
    private DB_Prop mSuppliesOne;

    public UITexture mSuppliesTexureTwo;
    public GameObject mNumLabelTwoObj;
    public UILabel mSuppliesTwoNumLabel;
    public GameObject mBuySuppliesTwoObj;
    private DB_Bag mSuppliesBagTwo;
    private DB_Prop mSuppliesTwo;

    public GameObject mSuppliesShopObj;
    private UISuppliseSmallShop mSuppliesShop;

    public GameObject mThrowSliderObj;
    public UISlider mThrowSlider;
    public GameObject m_brokenObj;
    public UILabel m_throwLabel;

    public UITexture m_MagazineTexture;

    public UILabel m_PlayerLevel;
    public UILabel m_playerExp;
    public UISlider m_PlayerExpSlider;
    DB_PlayerLevel m_PlayerLv;
    public UILabel m_testLabel;
    bool b_reload;

    int m_oldLv;
    public TweenScale m_lvScale;
    public GameObject m_lvParticle;

    public TweenAlpha m_TweenAlphaBullet;
    public TweenAlpha m_TweenAlphaThrow;
    public TweenAlpha m_TweenAlphaMelee;
    /// <summary>
    /// Mode to return to once no zombies remain; CheckAttackType stores it before forcing melee.
    /// </summary>
    AttackType m_lastAttackType;

    public GameObject m_MeleeBroken;
    #region 连击出杀
    public GameObject m_KillObj;
    public UILabel m_KillLabel;
    public TweenScale m_KillScale;
    /// <summary>
    /// Best streak this level; it is only raised, never reset after Start.
    /// </summary>
    int m_MaxContinuousKillNum;
    /// <summary>
    /// Kills in the current streak; it drops to 0 when 1.2 s pass without another kill.
    /// </summary>
    int m_CurrentContinuousKillNum;
    #endregion

    #region 显示武器

    public GameObject m_GunWeaponShow;
    public GameObject m_ThrowWeaponShow;
    public GameObject m_MeleeWeaponShow;
    #endregion

    public GameObject m_BulletReloadShow;
    public GameObject m_ThrowReloadShow;
    /// <summary>
    /// Reload progress per gun id: 1 means a reload just began, 0 means ready. The value is stored
    /// while another gun or mode is active and restored by CheckProgress.
    /// </summary>
    public Dictionary<int, float> m_GunReloadDic = new Dictionary<int, float>();
    /// <summary>
    /// Reload progress per throw weapon id, using the same 1-to-0 scale as the gun dictionary.
    /// </summary>
    public Dictionary<int, float> m_ThrowReloadDic = new Dictionary<int, float>();
    public UISprite m_ThrowReloadSprite;

    public GameObject m_SpriteTooch;
    public GameObject m_RedShow;

    public GameObject m_TooFar;

    int m_test_Gun_Id = 1;

    void Start()
    {
        // Set before InitSupplies, which subtracts the supplies already held. Example: level 5
        // holding 3 leaves 2 that may still be bought.
        m_maxSupplies = UIPlayerData.GetCurrentLevelData().Level;
        //清空界面中存在的信息框
        UIMessageBox.Instance.ResetShow();
        // The three Init calls below run in order. InitGun sets the current mode to Gun, so melee
        // and throw are set up before that mode is known.
        ShowUnlock.Reset();

        m_lastAttackType = AttackType.Gun;
        InitMelee();

        InitThrow();

        InitGun();

        InitSupplies();

        InitPlayeLv();
        // Fills the experience label and slider once the level fields exist; InitPlayeLv must run
        // first because UpdateExp reads m_PlayerLv.
        UpdateExp();

        InitBlood();

        m_KillObj.SetActive(false);
        m_MaxContinuousKillNum = 0;
        m_CurrentContinuousKillNum = 0;

        // All three weapon panels start visible; SetAttackMode(Melee) hides the gun and throw
        // panels later.
        m_GunWeaponShow.SetActive(true);
        m_ThrowWeaponShow.SetActive(true);
        m_MeleeWeaponShow.SetActive(true);
        m_BulletReloadShow.SetActive(false);
        ToochHide();
        RedHide();
        ShowTooFar(false);
    }
    public void ShowTooFar(bool bShow)
    {
        m_TooFar.SetActive(bShow);
    }
    private void FixedUpdate()
    {
        // Escape (the Android back key) opens the pause menu through the same handler as the pause
        // button.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnShowPause();
        }
    }
    public void ToochShow()
    {
        m_SpriteTooch.SetActive(true);
        // Cancelling first restarts the 0.5 s timer, so repeated touches keep the marker visible
        // until 0.5 s after the last one.
        CancelInvoke("ToochHide");
        Invoke("ToochHide", 0.5f);
    }
    public void ToochHide()
    {
        m_SpriteTooch.SetActive(false);
    }
    public void RedShow()
    {
        m_RedShow.SetActive(true);
        // Same restartable 0.5 s timer as the touch marker; each hit from DelBlood extends the red
        // flash.
        CancelInvoke("RedHide");
        Invoke("RedHide", 0.5f);
    }
    public void RedHide()
    {
        m_RedShow.SetActive(false);
    }
    public void UpdateThrowSlider()
    {
    }

    public void InitUpSpeed()
    {
        //读取上次设置的扔出的高度
        mThrowSlider.value = PlayerPrefs.GetFloat("ThrowUpSpeed", 0.5f);
        UpdateThrowSlider();
        // Forces the slider to redraw at once with the loaded value.
        mThrowSlider.ForceUpdate();
    }

    public void SaveUpSpeed()
    {
        // Stored under the same key InitUpSpeed reads, so the height carries over to the next
        // level.
        PlayerPrefs.SetFloat("ThrowUpSpeed", mThrowSlider.value);
    }

    public float GetThrowSliderValue()
    {
        return mThrowSlider.value;
    }

    private void InitSupplies()
    {
        // 0 means the slot is empty, and the whole first supply row is hidden in that case.
        int _firstSuppliesId = PlayerPrefs.GetInt("FirstSupplies", 0);
        if (_firstSuppliesId != 0)
        {
            mNumLabelOneObj.SetActive(true);
            mSuppliesOne = UIGoodsData.GetPropById(_firstSuppliesId);
            mSuppliesBagOne = UIBagData.GetPropById(_firstSuppliesId);
            mSuppliesTexureOne.gameObject.SetActive(true);
            mSuppliesTexureOne.mainTexture = AssetManager.InstantiateObject(mSuppliesOne.IconPath) as Texture2D;
            // For supply bags, ChildNum is the number of supplies carried, not a magazine count.
            mSuppliesOneNumLabel.text = mSuppliesBagOne.ChildNum.ToString();//用ChildNum表示补给包中补给的数量
            m_maxSupplies -= mSuppliesBagOne.ChildNum;
        }
        else
        {
            mSuppliesTexureOne.gameObject.SetActive(false);
            mNumLabelOneObj.SetActive(false);
        }

        // Looked up once here and reused by both buy buttons.
        mSuppliesShop = mSuppliesShopObj.GetComponent<UISuppliseSmallShop>();

        UpdateSupplise();
    }
    /// <summary>
    /// How many more supplies may still be obtained this level: the level number minus what was
    /// held at start, lowered again by each use of the first supply. UpdateSupplise shows the buy
    /// button only while it is above 0.
    /// </summary>
    int m_maxSupplies;
    public int GetSuppliesMax()
    {
        return m_maxSupplies;
    }

    public void CheckAttackType()
    {
        //切换到近战，并保存之前状态及武器换弹或扔取的进度
        if (mCurrentAttackType == AttackType.Throw)
        {
            // Pausing before the switch stores the active weapon's fill amount, so its reload can
            // resume later.
            SaveThrowReloadProgressPause();
        }
        else if (mCurrentAttackType == AttackType.Gun)
        {
            SaveGunReloadProgressPause();
        }


        // While any zombie is in ZombieBase.mList, the HUD forces melee and remembers the previous
        // non-melee mode. Once the list is empty, it restores that mode and resumes its reload
        // timer.
        if (ZombieBase.mList.Count > 0)
        {
            // Skipping melee here keeps m_lastAttackType a ranged mode, so the restore branch
            // never returns to melee.
            if (mCurrentAttackType != AttackType.Melee)
            {
                m_lastAttackType = mCurrentAttackType;
            }
            SetAttackMode(AttackType.Melee);
        }
        else
        {
            if (mCurrentAttackType == AttackType.Melee)
            {
                //关闭武器瞄准
                mMiaoZhun.CloseFire();
            }
            SetAttackMode(m_lastAttackType);

            if (m_lastAttackType == AttackType.Gun)
            {
                CheckProgress();
            }
            else if (m_lastAttackType == AttackType.Throw)
            {
                CheckThrowProgress();
            }
        }

        // The broken-weapon overlay shows only in melee mode with a melee bag whose durability is
        // at 0 or below.
        if (mCurrentAttackType == AttackType.Melee)
        {
            if (mMeleeBag != null)
            {
                if (mMeleeBag.ChildNum <= 0)
                {
                    m_MeleeBroken.SetActive(true);
                    mMiaoZhun.ShowMelee(false);
                }
                else
                {
                    m_MeleeBroken.SetActive(false);
                    mMiaoZhun.ShowMelee(true);
                }
            }
            else
            {
                m_MeleeBroken.SetActive(false);
            }
        }
        else
        {
            m_MeleeBroken.SetActive(false);
        }
    }

    public void SupplieBuyOne()
    {
        AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/UI_sound/button_small");
        mSuppliesShop.OpenShop(mSuppliesOne.Id);
    }

    public void SupplieBuyTwo()
    {
        mSuppliesShop.OpenShop(mSuppliesTwo.Id);
    }

    public void SupplieOneClick()
    {
        // Heals only when a first supply is set, health is below the maximum and at least one
        // supply is carried, so a click at full health uses nothing.
        if (mSuppliesOne != null && mIntNowBlood < mIntTotalBlood && mSuppliesBagOne.ChildNum > 0)
        {
            mIntNowBlood += mSuppliesOne.BloodNum;
            UIMessageBox.Instance.ShowAddBlood(mSuppliesOne.BloodNum);
            // Clamps the overheal. Example: 80 of 100 with BloodNum 30 gives 110, which becomes
            // 100.
            if (mIntNowBlood > mIntTotalBlood)
            {
                mIntNowBlood = mIntTotalBlood;
            }
            mSuppliesBagOne.ChildNum--;
            // Lowers the remaining allowance, so using a supply does not reopen a purchase beyond
            // the level limit.
            m_maxSupplies--;
            // Saves the bag after ChildNum has been lowered on the bag record.
            UIBagData.SaveData();
            UpdateSupplise();
            UpdateUIBlood();
        }
    }

    public void SupplieTwoClick()
    {
        // Same conditions and healing rule as the first supply button, applied to the second slot.
        if (mSuppliesTwo != null && mIntNowBlood < mIntTotalBlood && mSuppliesBagTwo.ChildNum > 0)
        {
            mIntNowBlood += mSuppliesTwo.BloodNum;
            UIMessageBox.Instance.ShowAddBlood(mSuppliesTwo.BloodNum);
            if (mIntNowBlood > mIntTotalBlood)
            {
                mIntNowBlood = mIntTotalBlood;
            }
            mSuppliesBagTwo.ChildNum--;
            UIBagData.SaveData();
            UpdateSupplise();
            UpdateUIBlood();
        }
    }

    public void UpdateSupplise()
    {
        if (mSuppliesOne != null)
        {
            mSuppliesOneNumLabel.text = mSuppliesBagOne.ChildNum.ToString();
            // The buy button appears only when the slot is empty and the level allowance still
            // permits more.
            if (mSuppliesBagOne.ChildNum == 0 && m_maxSupplies > 0)
            {
                mBuySuppliesOneObj.SetActive(true);
            }
            else
            {
                mBuySuppliesOneObj.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Throw ids in cycling order: the FirstThrow and SecondThrow slots when set, then id 1.
    /// </summary>
    private List<int> mThrowBagList = new List<int>();

    private void InitThrow()
    {
        int _firstThrowId = PlayerPrefs.GetInt("FirstThrow", 0);
        int _secondThrowId = PlayerPrefs.GetInt("SecondThrow", 0);
        // Clearing the list, but not the dictionary, means this setup expects to run once per HUD
        // instance.
        mThrowBagList.Clear();
        if (_firstThrowId != 0)
        {
            mThrowBagList.Add(_firstThrowId);
        }
        if (_secondThrowId != 0)
        {
            mThrowBagList.Add(_secondThrowId);
        }

        mThrowBagList.Add(1);

        mThrowIndex = 0;

        // Sets each weapon's reload state: 0 (ready) when ammunition is carried, 1 (pending) when
        // empty. Dictionary.Add needs every id in the list to be different; a repeated id would
        // make Add throw.
        foreach (int _id in mThrowBagList)
        {
            mThrowBag = UIBagData.GetThrowWeaponById(_id);
            if (mThrowBag.ChildNum > 0)
            {
                m_ThrowReloadDic.Add(_id, 0);
            }
            else
            {
                m_ThrowReloadDic.Add(_id, 1);
            }
        }

        // SetThrow leaves mThrowBag on the selected weapon, replacing the last bag the loop above
        // assigned.
        SetThrow();

        InitUpSpeed();
        m_ThrowReloadShow.SetActive(false);
        m_ThrowReloadSprite.fillAmount = 0;
        // The height slider shows only in throw mode, which SetAttackMode and
        // ChangeAttackModeToThrow turn on.
        mThrowSliderObj.SetActive(false);
    }

    public void StartUpdateThrowPorgress()
    {
        // A throw was just made, so this weapon's reload restarts at full.
        m_ThrowReloadDic[mThrowWeapon.Id] = 1;

        // With nothing left to throw, no timer is started; the progress stays at 1 until
        // CheckThrowProgress resumes it.
        if (mThrowBag.ChildNum <= 0)
        {
        }
        else
        {
            CancelInvoke("UpdateThrowUIProgress");
            // CancelInvoke before InvokeRepeating keeps only one ticker running, so the progress
            // never drops at double speed.
            InvokeRepeating("UpdateThrowUIProgress", 0.02f, Time.fixedDeltaTime);
        }

        // Throwing stays disabled until UpdateThrowUIProgress brings the progress to 0.
        mMiaoZhun.SetThrowEnbleAttack(false);
        m_ThrowReloadSprite.fillAmount = m_ThrowReloadDic[mThrowWeapon.Id];
    }

    public void CheckThrowProgress()
    {
        // Only the throw mode shows this progress, so the call does nothing from the other modes.
        if (mCurrentAttackType != AttackType.Throw)
        {
            return;
        }

        if (m_ThrowReloadDic[mThrowWeapon.Id] <= 0)
        {
            m_ThrowReloadShow.SetActive(false);
            m_ThrowReloadSprite.fillAmount = 0;
            mMiaoZhun.SetThrowShow();
        }
        else
        {
            // Resumes from the saved value. Example: a weapon paused at 0.4 starts its ticker
            // again from 0.4, not from 1.
            m_ThrowReloadSprite.fillAmount = m_ThrowReloadDic[mThrowWeapon.Id];
            if (m_ThrowReloadSprite.fillAmount > 0)
            {
                mMiaoZhun.SetThrowHide();

                CancelInvoke("UpdateThrowUIProgress");
                InvokeRepeating("UpdateThrowUIProgress", 0.02f, Time.fixedDeltaTime);
            }
        }
    }


    /// <summary>
    /// Runs every fixed step while a throw reload is active. It takes Time.fixedDeltaTime / Reload
    /// from the fill each tick, so with Reload 2 and a 0.02 s step the fill drops by 0.01 per tick
    /// and empties after about 100 ticks, or 2 s.
    /// </summary>
    private void UpdateThrowUIProgress()
    {
        if (mThrowBag == null)
        {
            return;
        }
        // Running out of ammunition mid-reload stops the ticker and hides the aim but keeps the
        // partial fill.
        if (mThrowBag.ChildNum < 1)
        {
            mMiaoZhun.SetThrowHide();
            CancelInvoke("UpdateThrowUIProgress");
            return;
        }

        m_ThrowReloadSprite.fillAmount -= Time.fixedDeltaTime / mThrowWeapon.Reload;

        if (m_ThrowReloadSprite.fillAmount <= 0)
        {
            CancelInvoke("UpdateThrowUIProgress");
            // Ready state; it is written back so that switching away and back does not restart the
            // reload.
            m_ThrowReloadDic[mThrowWeapon.Id] = 0;
            m_ThrowReloadShow.SetActive(false);
            mMiaoZhun.SetThrowShow();
            mMiaoZhun.SetThrowEnbleAttack(true);
        }
    }

    private void SetThrow()
    {
        // Reads the weapon data, icon and bag record for the id at mThrowIndex; ChangeThrow moves
        // that index.
        mThrowWeapon = UIGoodsData.GetThrowById(mThrowBagList[mThrowIndex]);
        mThrowTexture.mainTexture = AssetManager.InstantiateObject(mThrowWeapon.IconPath) as Texture2D;
        mThrowBag = UIBagData.GetThrowWeaponById(mThrowWeapon.Id);
        UpdateThrowShow();
        mMiaoZhun.SetThrow(mThrowBagList[mThrowIndex]);

        // Outside throw mode, the selected weapon is prepared but throwing stays disabled and
        // hidden.
        if (mCurrentAttackType == AttackType.Throw)
        {
            CheckThrowProgress();
        }
        else
        {
            mMiaoZhun.SetThrowEnbleAttack(false);
            mMiaoZhun.SetThrowHide();
        }
    }

    public void UpdateThrowShow()
    {
        // Id 1 is shown as unlimited and never offers a purchase.
        if (mThrowBag.GoodsId == 1)
        {
            mThrowNumLabel.text = "∞";
            mAddThrowButtom.SetActive(false);
            m_TweenAlphaThrow.value = 1;
            m_TweenAlphaThrow.enabled = false;
        }
        else
        {
            mThrowNumLabel.text = mThrowBag.ChildNum.ToString();
            if (mThrowBag.ChildNum == 0)
            {
                // An empty throw weapon starts the fade tween and shows the buy button; the else
                // branch sets alpha back to 1 and stops the tween.
                m_TweenAlphaThrow.PlayForward();
                mAddThrowButtom.SetActive(true);
            }
            else
            {
                m_TweenAlphaThrow.value = 1;
                m_TweenAlphaThrow.enabled = false;
                mAddThrowButtom.SetActive(false);
            }

        }
    }

    public void DelThrow()
    {
        // Id 1 starts the reload without using up any ammunition; other weapons use one only when
        // some is left.
        if (mThrowBag.GoodsId == 1)
        {
            StartUpdateThrowPorgress();
        }
        else if (mThrowBag.ChildNum > 0)
        {
            mThrowBag.ChildNum--;
            StartUpdateThrowPorgress();
        }

        UpdateThrowShow();
    }

    /// <summary>
    /// True for id 1 or any carried ammunition, and false when no bag is selected.
    /// </summary>
    public bool ThrowEnable()
    {
        if (mThrowBag != null)
        {
            if (mThrowBag.GoodsId == 1)
            {
                return true;
            }
            else if (mThrowBag.ChildNum > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Same rule as ThrowEnable, applied to melee durability.
    /// </summary>
    public bool MeleeEnable()
    {
        if (mMeleeBag != null)
        {
            if (mMeleeBag.GoodsId == 1)
            {
                return true;
            }
            else if (mMeleeBag.ChildNum > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    private void InitMelee()
    {
        int _firstMeleeId = PlayerPrefs.GetInt("FirstMelee", 0);
        int _secondMeleeId = PlayerPrefs.GetInt("SecondMelee", 0);
        mMeleeBagList.Clear();
        if (_firstMeleeId != 0)
        {
            mMeleeBagList.Add(_firstMeleeId);
        }
        if (_secondMeleeId != 0)
        {
            mMeleeBagList.Add(_secondMeleeId);
        }

        // Id 1 is always available, so the list never ends up empty.
        mMeleeBagList.Add(1);
        mMeleeIndex = 0;
        SetMelee();
        // The broken overlay starts hidden, whatever state SetMelee left it in.
        m_MeleeBroken.SetActive(false);
    }

    private void SetMelee()
    {
        mMeleeWeapon = UIGoodsData.GetMeleeById(mMeleeBagList[mMeleeIndex]);
        mBluntTexture.mainTexture = AssetManager.InstantiateObject(mMeleeWeapon.IconPath) as Texture2D;
        mMeleeBag = UIBagData.GetMeleeWeaponById(mMeleeWeapon.Id);
        // For melee bags, ChildNum is the remaining durability.
        mMeleeDurableNum = mMeleeBag.ChildNum;
        UpdateMeleeShow();
        mMiaoZhun.SetMelee(mMeleeBagList[mMeleeIndex]);

    }

    public void DelMelee()
    {
        // Id 1 never wears out; other weapons lose one durability point per call and stop at 0.
        // The display is not refreshed here.
        if (mMeleeBag != null && mMeleeBag.ChildNum > 0 && mMeleeBag.GoodsId != 1)
        {
            mMeleeBag.ChildNum--;
        }
    }

    public void UpdateMeleeShow()
    {
        if (mMeleeBag.GoodsId == 1)
        {
            m_TweenAlphaMelee.enabled = false;
            m_TweenAlphaMelee.value = 1;
            mRepairButtom.SetActive(false);
            m_brokenObj.SetActive(false);
            m_throwLabel.text = "[FFFF00]∞";
        }
        else
        {
            // Shows durability left over maximum, such as 3/10, with the maximum in a color tag.
            m_throwLabel.text = mMeleeBag.ChildNum.ToString() + "/[FFFF00]" + mMeleeWeapon.Durability.ToString();

            if (mMeleeBag.ChildNum <= 0)
            {
                m_TweenAlphaMelee.PlayForward();
                m_brokenObj.SetActive(true);
                mRepairButtom.SetActive(true);

                // A broken weapon hides the melee aim only while melee is active; outside melee
                // the aim is left showing.
                if (mCurrentAttackType == AttackType.Melee)
                {
                    mMiaoZhun.ShowMelee(false);
                    m_MeleeBroken.SetActive(true);
                }
                else
                {
                    mMiaoZhun.ShowMelee(true);
                    m_MeleeBroken.SetActive(false);
                }
            }
            else
            {
                m_TweenAlphaMelee.value = 1;
                m_TweenAlphaMelee.enabled = false;
                m_brokenObj.SetActive(false);
                mRepairButtom.SetActive(false);
                m_MeleeBroken.SetActive(false);
                mMiaoZhun.ShowMelee(true);
            }

        }
    }

    private void InitGun()
    {
        if (bInit)
        {
            return;
        }
        // The mode is set here, so the HUD starts in gun mode once Start has run.
        mCurrentAttackType = AttackType.Gun;
        bInit = true;
        int _firstGunId = PlayerPrefs.GetInt("FirstGun", 0);
        int _secondGunId = PlayerPrefs.GetInt("SecondGun", 0);
        mGunIdList.Clear();
        if (_firstGunId != 0)
        {
            mGunIdList.Add(_firstGunId);
        }
        if (_secondGunId != 0)
        {
            mGunIdList.Add(_secondGunId);
        }

        mGunIdList.Add(1);
        mGunIndex = 0;

        // Id 1 always starts the level with a full magazine.
        DB_GunWeapon _gun = UIGoodsData.GetGunById(1);
        mGunBag = UIBagData.GetGunMagazineById(1);
        mGunBag.ChildNum = _gun.Capasity;
        // When no gun slot is set, id 1 is the only entry and nothing else needs filling.
        if (mGunIdList[0] == 1)
        {
        }
        else
        {
            foreach (int _id in mGunIdList)
            {
                _gun = UIGoodsData.GetGunById(_id);
                mGunBag = UIBagData.GetGunMagazineById(_id);
                // For gun bags, ChildNum is the bullets in the loaded magazine and GoodsNum the
                // spare magazines. An empty gun with spares loads one here. Example: ChildNum 0,
                // GoodsNum 3, Capasity 30 becomes 30 bullets and 2 spares.
                if (mGunBag.ChildNum == 0 && mGunBag.GoodsNum > 0)
                {
                    mGunBag.GoodsNum--;
                    mGunBag.ChildNum = _gun.Capasity;
                }
            }
        }

        SetGun();
    }

    //近战商店
    public void OpenMeleeSmallShop()
    {
        // Opens the melee shop for the weapon currently shown.
        mMeleeSmallShopObj.GetComponent<UIMeleeSmallShop>().OpenShop(mMeleeBagList[mMeleeIndex]);
    }
    //扔掷武器商店
    public void OpenThrowShop()
    {
        mThrowShop.OpenShop(mThrowBagList[mThrowIndex]);
    }


    public void ChangeAttackModeToGun()
    {
        AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/UI_sound/button01");
        // Melee mode ignores the gun button; CheckAttackType decides when to leave melee.
        if (mCurrentAttackType == AttackType.Melee)
        {
            return;
        }
        else if (mCurrentAttackType == AttackType.Gun)
        {
            // Pressing the gun button while already in gun mode cycles guns. A gun still reloading
            // switches at once; a ready gun first plays its lowering animation and switches after
            // the auxiliary reload delay.
            if (m_GunReloadDic[mGun.Id] > 0)
            {
                ChangeGun();
            }
            else
            {
                PlayGunDownAnimation();
                Invoke("ChangeGun", mMiaoZhun.GetGunAuxiliaryReload());
            }
            return;
        }
        else if (mCurrentAttackType == AttackType.Throw)
        {
            SaveThrowReloadProgressPause();
        }
        mMiaoZhun.SetThrowHide();
        mThrowSliderObj.SetActive(false);
        mMiaoZhun.ChangeAttackType(AttackType.Gun);
        mCurrentAttackType = AttackType.Gun;
        // A ready gun briefly stays frozen: CompleteReloadWeapon unfreezes it after the auxiliary
        // reload delay.
        if (m_GunReloadDic[mGun.Id] <= 0)
        {
            CheckProgress();
            Invoke("CompleteReloadWeapon", mMiaoZhun.GetGunAuxiliaryReload());
        }
        else
        {
            CheckProgress();
        }
    }
    private void StartReloadWeapon()
    {

        b_reload = true;
        mMiaoZhun.FreezeShoot();
        // Waits twice the auxiliary reload delay before shooting is released.
        Invoke("CompleteReloadWeapon", 2 * mMiaoZhun.GetGunAuxiliaryReload());
    }
    private void CompleteReloadWeapon()
    {
        b_reload = false;
        mMiaoZhun.CloseFreezeShoot();
    }
    private void PlayGunDownAnimation()
    {
        mMiaoZhun.DownGun();
    }
    public void ChangeAttackModeToMelee()
    {
        ShowTooFar(false);
        AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/UI_sound/button01");
        // Stores the current reload progress before leaving gun or throw mode, so it can resume
        // later.
        if (mCurrentAttackType == AttackType.Gun)
        {
            SaveGunReloadProgressPause();
        }
        else if (mCurrentAttackType == AttackType.Melee)
        {
            return;
        }
        else if (mCurrentAttackType == AttackType.Throw)
        {
            SaveThrowReloadProgressPause();
        }

        mThrowSliderObj.SetActive(false);
        mCurrentAttackType = AttackType.Melee;
        mMiaoZhun.ChangeAttackType(AttackType.Melee);
        // Entering melee also advances to the next melee weapon when more than one is carried.
        ChangeMelee();
        mMiaoZhun.SetThrowHide();
    }

    public void SetAttackMode(AttackType _mode)
    {
        // Calling with the current mode does nothing, so the panel changes below run only on a
        // real change.
        if (mCurrentAttackType == _mode)
        {
            return;
        }

        switch (_mode)
        {
            case AttackType.Melee:
                mCurrentAttackType = AttackType.Melee;
                mMiaoZhun.ChangeAttackType(AttackType.Melee);
                mThrowSliderObj.SetActive(false);
                m_GunWeaponShow.SetActive(false);
                m_ThrowWeaponShow.SetActive(false);
                // Only melee hides the gun and throw panels; both ranged modes show all three.
                m_MeleeWeaponShow.SetActive(true);
                break;
            case AttackType.Gun:
                mMiaoZhun.ChangeAttackType(AttackType.Gun);
                mCurrentAttackType = AttackType.Gun;
                mThrowSliderObj.SetActive(false);
                m_GunWeaponShow.SetActive(true);
                m_ThrowWeaponShow.SetActive(true);
                m_MeleeWeaponShow.SetActive(true);
                break;
            case AttackType.Throw:
                mMiaoZhun.ChangeAttackType(AttackType.Throw);
                mCurrentAttackType = AttackType.Throw;
                mThrowSliderObj.SetActive(true);
                m_GunWeaponShow.SetActive(true);
                m_ThrowWeaponShow.SetActive(true);
                m_MeleeWeaponShow.SetActive(true);
                break;

        }
    }

    public void ChangeAttackModeToThrow()
    {
        ShowTooFar(false);
        AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/gun/throw");
        if (mCurrentAttackType == AttackType.Melee)
        {
            return;
        }
        else if (mCurrentAttackType == AttackType.Throw)
        {
            SaveThrowReloadProgess();
            ChangeThrow();
            return;
        }
        else if (mCurrentAttackType == AttackType.Gun)
        {
            SaveGunReloadProgressPause();
        }
        mCurrentAttackType = AttackType.Throw;
        mThrowSliderObj.SetActive(true);
        mMiaoZhun.ChangeAttackType(AttackType.Throw);
        // SetThrow runs after the mode has changed, so its CheckThrowProgress call resumes this
        // weapon's reload.
        SetThrow();
        mMiaoZhun.SetThrowShow();
    }

    public void InitBlood()
    {
        DB_PlayerLevel _lv = UIPlayerData.GetCurrentLevelData();
        // Health starts full at the level's Blood value; the float copy lets UpdateUIBlood divide
        // without truncation.
        mIntNowBlood = _lv.Blood;
        mIntTotalBlood = mIntNowBlood;
        mfTotalBlood = mIntTotalBlood;
        UpdateUIBlood();
    }

    public void LevelUp()
    {
        m_PlayerLv = UIPlayerData.GetCurrentLevelData();
        // Levelling up fully heals the player to the new level's maximum.
        InitBlood();
    }


    private void InitPlayeLv()
    {
        m_PlayerLv = UIPlayerData.GetCurrentLevelData();
        m_oldLv = m_PlayerLv.Level;
        m_PlayerLevel.text = m_oldLv.ToString();
    }
    public void UpdateExp()
    {
        m_playerExp.text = UIPlayerData.GetExp().ToString() + "/" + UIPlayerData.GetLevelExp(m_PlayerLv.Level);
        // The float casts avoid integer division. Example: 30 of 120 experience gives 0.25 instead
        // of 0.
        m_PlayerExpSlider.value = (float)UIPlayerData.GetExp() / (float)UIPlayerData.GetLevelExp(m_PlayerLv.Level);
        // A higher stored level plays the scale tween once and spawns a particle copy destroyed
        // after 5 s.
        if (m_oldLv < UIPlayerData.GetLevel())
        {
            m_oldLv = UIPlayerData.GetLevel();
            m_PlayerLevel.text = m_oldLv.ToString();
            m_lvScale.ResetToBeginning();
            m_lvScale.PlayForward();

            GameObject particle = AssetManager.InstantiateAsOtherGameObject(m_lvParticle, m_lvParticle);
            particle.SetActive(true);
            Destroy(particle, 5f);
        }
    }

    private void UpdateLvEffect()
    {
        m_oldLv = UIPlayerData.GetLevel();
        m_PlayerLevel.text = m_oldLv.ToString();
        m_lvScale.ResetToBeginning();
        m_lvScale.PlayForward();

        // Same level-up effect as in UpdateExp, but without checking whether the level actually
        // rose.
        GameObject particle = AssetManager.InstantiateAsOtherGameObject(m_lvParticle, m_lvParticle);
        particle.SetActive(true);
        Destroy(particle, 5f);
    }






    public float GetUIBloodRate()
    {
        return mPlayerBlood.value;
    }

    public void DelBlood(int _num)
    {
        mIntNowBlood -= _num;
        // At 0 health the bar is updated and the fail screen is shown; the early return skips the
        // shake, red flash and hurt sound.
        if (mIntNowBlood <= 0)
        {
            mIntNowBlood = 0;
            UpdateUIBlood();
            UIFail.Instance.Show();
            return;
        }
        //摄像机震动
        mMiaoZhun.Shake();
        UpdateUIBlood();
        RedShow();
        // The integer Range(0, 2) returns 0 or 1, so each hurt sound plays about half the time.
        if (Random.Range(0, 2) > 0)
        {
            AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/hurt_sound/sword_hurt03");
        }
        else
        {
            AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/hurt_sound/gun_hurt02");
        }
    }

    private void UpdateUIBlood()
    {
        // Float division because mfTotalBlood is a float. Example: 75 of 100 gives 0.75.
        mPlayerBlood.value = mIntNowBlood / mfTotalBlood;
        mPlayerBloodLabel.text = mIntNowBlood.ToString() + "/" + mIntTotalBlood.ToString();
    }

    //******************************Gun*******************************************
    private void SetGun()
    {
        // Gun data comes from GetGunByIdEnchance for the id at mGunIndex, and its Id keys both the
        // bag and the reload dictionary.
        mGun = UIGoodsData.GetGunByIdEnchance(mGunIdList[mGunIndex]);
        mGunTexture.mainTexture = AssetManager.InstantiateObject(mGun.IconPath) as Texture2D;
        m_MagazineTexture.mainTexture = AssetManager.InstantiateObject(mGun.BulletIconPath) as Texture2D;
        mGunBag = UIBagData.GetGunMagazineById(mGun.Id);
        UpdataGunBulletShow();
        mMiaoZhun.SetGun(mGunIdList[mGunIndex]);
        // A gun seen for the first time gets 1 (reload pending) when empty or 0 (ready) when
        // loaded; a gun seen before keeps its saved progress.
        if (!m_GunReloadDic.ContainsKey(mGun.Id))
        {
            if (mGunBag.ChildNum <= 0)
            {
                m_GunReloadDic.Add(mGun.Id, 1);
            }
            else
            {
                m_GunReloadDic.Add(mGun.Id, 0);
            }
        }
        // A ready gun is kept frozen for the auxiliary reload delay while CheckProgress raises it.
        if (m_GunReloadDic[mGun.Id] <= 0)
        {
            CheckProgress();
            Invoke("CompleteReloadWeapon", mMiaoZhun.GetGunAuxiliaryReload());
        }
        else
        {
            CheckProgress();
        }

    }

    public void UpdataGunBulletShow()
    {
        if (mGunBag != null)
        {
            // Id 1 shows unlimited spares; other guns show loaded bullets over spare magazines,
            // such as 12 / 3.
            if (mGunBag.GoodsId == 1)
            {
                mGunBulletLabel.text = mGunBag.ChildNum.ToString() + " / [FFFF00]∞";
            }
            else
            {
                mGunBulletLabel.text = mGunBag.ChildNum.ToString() + " / [FFFF00]" + mGunBag.GoodsNum.ToString();
            }

            mGunLabelMagazine.text = mGun.Capasity.ToString();
            // With no spare magazines left, the bullet panel fades and the buy button appears.
            if (mGunBag.GoodsNum <= 0)
            {
                m_TweenAlphaBullet.PlayForward();
                mAddMagazineButtom.SetActive(true);
            }
            else
            {
                mAddMagazineButtom.SetActive(false);
                m_TweenAlphaBullet.value = 1;
                m_TweenAlphaBullet.enabled = false;
            }
        }
    }

    public void OpenChangeGunBox()
    {
        // Enabling the collider makes the gun-change area clickable; UpdateBulletUIProgress
        // enables it when the current gun has no ammunition at all.
        mGunBox.enabled = true;
    }

    public void CloseChangeGunBox()
    {
        mGunBox.enabled = false;
    }

    public void ShowReloadProgress()
    {
        // A gun without an entry starts at 1, so the reload runs its full length.
        if (!m_GunReloadDic.ContainsKey(mGun.Id))
        {
            m_GunReloadDic.Add(mGun.Id, 1);
        }

        mGunSpriteProgress.fillAmount = m_GunReloadDic[mGun.Id];
        CancelInvoke("UpdateBulletUIProgress");

        m_BulletReloadShow.SetActive(true);
        // The first tick comes after 0.02 s, then one tick every fixed step until the fill reaches
        // 0.
        InvokeRepeating("UpdateBulletUIProgress", 0.02f, Time.fixedDeltaTime);
    }

    public void ShowReloadProgressNormal()
    {
        if (!m_GunReloadDic.ContainsKey(mGun.Id))
        {
            m_GunReloadDic.Add(mGun.Id, 1);
        }
        // Marks a full reload as pending without starting the ticker; CheckProgress starts it
        // later.
        m_GunReloadDic[mGun.Id] = 1;
    }

    private void SaveGunReloadProgressPause()
    {
        if (!m_GunReloadDic.ContainsKey(mGun.Id))
        {
            m_GunReloadDic.Add(mGun.Id, 0);
        }

        CancelInvoke("UpdateBulletUIProgress");
        // Stores the fill shown on screen, so the sprite value at pause time is the progress kept.
        m_GunReloadDic[mGun.Id] = mGunSpriteProgress.fillAmount;
        m_BulletReloadShow.SetActive(false);
    }
    private void SaveThrowReloadProgressPause()
    {
        if (!m_ThrowReloadDic.ContainsKey(mThrowWeapon.Id))
        {
            m_ThrowReloadDic.Add(mThrowWeapon.Id, 0);
        }

        CancelInvoke("UpdateThrowUIProgress");
        m_ThrowReloadDic[mThrowWeapon.Id] = m_ThrowReloadSprite.fillAmount;
        m_ThrowReloadShow.SetActive(false);
    }

    public void SaveThrowReloadProgess()
    {
        mMiaoZhun.SetThrowHide();
        if (!m_ThrowReloadDic.ContainsKey(mThrowWeapon.Id))
        {
            m_ThrowReloadDic.Add(mThrowWeapon.Id, 0);
        }

        CancelInvoke("UpdateThrowUIProgress");
        m_ThrowReloadDic[mThrowWeapon.Id] = m_ThrowReloadSprite.fillAmount;
        // Unlike the pause variant, this one also hides the throw aim and clears the sprite, ready
        // for the next weapon's value.
        m_ThrowReloadSprite.fillAmount = 0;
        m_ThrowReloadShow.SetActive(false);
    }

    public void SaveGunReloadProgress()
    {
        if (!m_GunReloadDic.ContainsKey(mGun.Id))
        {
            m_GunReloadDic.Add(mGun.Id, 0);
        }
        CancelInvoke("UpdateBulletUIProgress");
        m_GunReloadDic[mGun.Id] = mGunSpriteProgress.fillAmount;
        // Clears the sprite after saving, so the next gun's CheckProgress starts from its own
        // stored value.
        mGunSpriteProgress.fillAmount = 0;

        m_BulletReloadShow.SetActive(false);
    }

    public void CheckProgress()
    {
        // 0 means ready, so the reload display is hidden and the gun is raised; any other value
        // resumes the ticker from that fraction.
        if (m_GunReloadDic[mGun.Id] <= 0)
        {
            m_BulletReloadShow.SetActive(false);
            mGunSpriteProgress.fillAmount = 0;
            mMiaoZhun.ReloadUp();
        }
        else
        {
            mGunSpriteProgress.fillAmount = m_GunReloadDic[mGun.Id];
            if (mGunSpriteProgress.fillAmount > 0)
            {
                m_BulletReloadShow.SetActive(true);
                mMiaoZhun.ReloadDownCompleteState();
                InvokeRepeating("UpdateBulletUIProgress", 0.02f, Time.fixedDeltaTime);
            }
        }
    }

    public void ResetMeleeAttack()
    {
        mMiaoZhun.ResetMeleeAttacking();
    }

    private void UpdateBulletUIProgress()
    {
        if (mGunBag == null)
        {
            return;
        }
        // With no bullets and no spare magazines the reload cannot finish, so the ticker stops and
        // the gun-change collider is enabled.
        if (mGunBag.GoodsNum < 1 && mGunBag.ChildNum < 1)
        {
            CancelInvoke("UpdateBulletUIProgress");
            OpenChangeGunBox();
            return;
        }

        // The fill drops by Time.fixedDeltaTime / ReloadSpeed each tick. Example: ReloadSpeed 1.5
        // with a 0.02 s step takes about 75 ticks.
        mGunSpriteProgress.fillAmount -= Time.fixedDeltaTime / (mGun.ReloadSpeed);
        if (mGunSpriteProgress.fillAmount <= 0)
        {
            CancelInvoke("UpdateBulletUIProgress");
            m_GunReloadDic[mGun.Id] = 0;
            bReloadBullet = false;
            m_BulletReloadShow.SetActive(false);
            mMiaoZhun.GunRocketShow();
            mMiaoZhun.ReloadUp();
            // Finishing a reload loads a magazine right away, if one is available.
            AddMagazineBulletImmediately();
        }
    }

    public void AddMagazineBulletImmediately()
    {
        // After Start this returns at once, because bInit is already true.
        InitGun();
        // Refills only an empty magazine when a spare exists; id 1 refills without using a spare.
        if (mGunBag.GoodsNum > 0 && mGunBag.ChildNum == 0)
        {
            if (mGunBag.GoodsId == 1)
            {

            }
            else
            {
                mGunBag.GoodsNum--;
            }
            // Capacity is read from GetGunById for the gun at the current index.
            DB_GunWeapon _gun = UIGoodsData.GetGunById(mGunIdList[mGunIndex]);
            mGunBag.ChildNum = _gun.Capasity;
            UpdataGunBulletShow();
        }
    }


    public void ChangeGun()
    {
        if (mGunIdList.Count > 0)
        {

            // Wraps around the list. Example: with [5, 1] and index 1, the index goes to 2 and
            // back to 0.
            mGunIndex++;
            if (mGunIndex >= mGunIdList.Count)
            {
                mGunIndex = 0;
            }
            // Must run before SetGun, because it saves under mGun.Id and SetGun replaces mGun.
            SaveGunReloadProgress();
            SetGun();
        }
    }

    public void ChangeThrow()
    {
        if (mThrowBagList.Count > 0)
        {

            mThrowIndex++;
            if (mThrowIndex >= mThrowBagList.Count)
            {
                mThrowIndex = 0;
            }
            SetThrow();
        }
    }

    public void ChangeMelee()
    {
        // Needs more than one entry, so a lone id 1 is never re-selected needlessly.
        if (mMeleeBagList.Count > 1)
        {
            mMeleeIndex++;
            if (mMeleeIndex >= mMeleeBagList.Count)
            {
                mMeleeIndex = 0;
            }
            SetMelee();
        }
    }

    public void BuyMagazine()
    {
        AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/UI_sound/button_small");
        // Opens the magazine shop for the gun currently selected.
        mGunSmallShop.OpenShop(mGunIdList[mGunIndex]);
    }

    public void Close()
    {
        Destroy(gameObject);
    }

    public void OnShowPause()
    {
        AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/UI_sound/button03");
        UIPause.Instance.ShowPause();
    }

    public void AddKill()
    {
        m_CurrentContinuousKillNum++;
        if (m_CurrentContinuousKillNum > m_MaxContinuousKillNum)
        {
            m_MaxContinuousKillNum = m_CurrentContinuousKillNum;
        }
        // The streak label appears from the second kill on; a single kill only counts.
        if (m_CurrentContinuousKillNum > 1)
        {
            SetKillNum(m_CurrentContinuousKillNum);
        }
        // Each kill restarts the 1.2 s window. Example: kills at 0, 0.5 and 1.0 s count 1, 2, 3,
        // and a kill at 2.5 s starts again at 1.
        CancelInvoke("ResetKillNum");
        Invoke("ResetKillNum", 1.2f);
    }
    private void ResetKillNum()
    {
        m_CurrentContinuousKillNum = 0;
    }
    private void SetKillNum(int _num)
    {
        m_KillObj.SetActive(true);
        m_KillLabel.text = _num.ToString();
        m_KillScale.ResetToBeginning();
        m_KillScale.PlayForward();
        CancelInvoke("CloseKillNum");
        // The label hides 1.2 s after the last streak update.
        Invoke("CloseKillNum", 1.2f);
    }
    private void CloseKillNum()
    {
        m_KillObj.SetActive(false);
    }

    /// <summary>
    /// Best streak reached during this HUD's lifetime.
    /// </summary>
    public int GetMaxContinuousKillNum()
    {
        return m_MaxContinuousKillNum;
    }
}
