/*
 * Victory screen: Show pauses the game and rates the run by the remaining blood fraction. It
 * scales the gold, exp and diamond rewards, caps diamonds per day, records stars and unlocks the
 * next day. It then pays the rewards, saves, and shows either the unlock panel or the tweened
 * result panel. ShowWin switches from the unlock panel to the result panel. Retry and Close reset
 * the time scale before loading a scene.
 */
using UnityEngine;
using LitJson;


public class UIWinWindow : MonoBehaviour 
{
    private int mDay = 1;
    //tween
    public TweenScale mTweenScale;

    public UILabel mDiamondNumLabel;

    public UILabel mMoneyLabel;
    public UILabel mExpLabel;

    public GameObject mStar1;
    public GameObject mStar2;
    public GameObject mStar3;

    public GameObject m_ShowUnlock;
    public GameObject m_ShowUnlockButtom;
    public void Show()
    {
        UIPlay.Instance.ui.SaveUpSpeed();
        mDay = DayData.GetCurrentDay();
        gameObject.SetActive(true);
        // Time scale 0 freezes scaled time; Retry, Close and ReturnMenu set it back to 1.
        Time.timeScale = 0;
        int money = UIPlayerData.GetDayGoodsByDay(mDay).Gold;
        int exp = UIPlayerData.GetDayGoodsByDay(mDay).Exp;
        int dimond = UIPlayerData.GetDayGoodsByDay(mDay).Diamond;
        float bloodRate = UIPlay.Instance.ui.GetUIBloodRate();
        int starNum = 1;

        // Above 0.9: 3 stars, full reward. Above 0.6: 2 stars, half. Otherwise: 1 star, a fifth.
        // For example, 100 gold becomes 50 at 0.7 blood and 20 at 0.5; the int casts truncate, so
        // 3 diamonds at half gives 1.
        if (bloodRate > 0.9f)
        {
            starNum = 3;//3
        }
        else if (bloodRate > 0.6)
        {
            money = (int)(money * 0.5f);
            exp = (int)(exp * 0.5f);
            dimond = (int)(dimond * 0.5f);
            starNum = 2;//2
        }
        else
        {
            money = (int)(money * 0.2f);
            exp = (int)(exp * 0.2f);
            dimond = (int)(dimond * 0.2f);
            starNum = 1;//1
        }
        //Diamond
		DB_DayInfo day = DayData.GetDayInfo(mDay);
		// HaveGetDiamond counts diamonds already paid for this day; once it reaches the day's full
		// diamond reward, later wins pay none.
		if(day.HaveGetDiamond < UIPlayerData.GetDayGoodsByDay(mDay).Diamond)
		{
			// Example: cap 10, already got 8, earned 5, so only 2 are paid and HaveGetDiamond is
			// set to 10.
			if(day.HaveGetDiamond + dimond > UIPlayerData.GetDayGoodsByDay(mDay).Diamond)
			{
				dimond = UIPlayerData.GetDayGoodsByDay(mDay).Diamond - day.HaveGetDiamond;
				day.HaveGetDiamond = UIPlayerData.GetDayGoodsByDay(mDay).Diamond;
			}
			else
			{
				day.HaveGetDiamond += dimond;
			}
		}else
		{
			dimond = 0;
		}
		

        //解锁下一关
        DayData.SetUnLock(mDay + 1);
        ShowStar(starNum);      
        UIPlayerData.AddGold(money);
        UIPlayerData.AddExp(exp);
        if (dimond > 0)
        {
            UIPlayerData.AddDiamonds(dimond);
        }
        UIPlay.Instance.ui.UpdateExp();
        mMoneyLabel.text = money.ToString();
        mExpLabel.text = exp.ToString();
        mDiamondNumLabel.text = dimond.ToString();
        UIBagData.SaveData();
        AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/EventSound/victory", false);
        
        if (ShowUnlock.bShowUnlock)
        {
            m_ShowUnlock.SetActive(true);            
            mTweenScale.gameObject.SetActive(false);
            m_ShowUnlockButtom.SetActive(true);
        }
        else
        {
            mTweenScale.gameObject.SetActive(true);
            mTweenScale.PlayForward();
            m_ShowUnlock.SetActive(false);
            m_ShowUnlockButtom.SetActive(false);
        }
    }

    public void ShowWin()
    {
        mTweenScale.gameObject.SetActive(true);
        mTweenScale.PlayForward();
        m_ShowUnlock.SetActive(false);
        m_ShowUnlockButtom.SetActive(false);
    }
    /// <summary>
    /// Stars add up: N lights the first N star objects and records N; any other value shows and
    /// saves nothing.
    /// </summary>
    private void ShowStar(int starNum)
    {
        switch (starNum)
        {
            case 1:
                mStar1.SetActive(true);
                DayData.SetStar(mDay, starNum);
                break;
            case 2:
                mStar1.SetActive(true);
                mStar2.SetActive(true);
                DayData.SetStar(mDay, starNum);
                break;
            case 3:
                mStar1.SetActive(true);
                mStar2.SetActive(true);
                mStar3.SetActive(true);
                DayData.SetStar(mDay, starNum);
                break;
            default:
                break;
        }
    }


    private void ReturnMenu()
    {
        Time.timeScale = 1.0f;
        SenceManager.CurrentSence = SenceManager.Bag;
        AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/UI_sound/button_small");
        Application.LoadLevel("MenuSence");
    }

    public void Retry()
    {
        // Clears the scene marker so the reload goes straight back into play rather than to a menu
        // page.
        SenceManager.CurrentSence = SenceManager.NoSence;
        AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/UI_sound/button_small");
        Time.timeScale = 1.0f;

        Destroy(gameObject);
        Application.LoadLevel("ZombiePlay");
    }

    public void Close()
    {
        Time.timeScale = 1.0f;
        ReturnMenu();
        Destroy(gameObject);
    }
}
