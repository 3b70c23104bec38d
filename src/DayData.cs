/*
 * Static store for day data: spawn rows come from DatabaseManager, and per-day stars and locks are
 * kept as JSON in PlayerPrefs "Day". The selected node is kept under "DayIndex", and kill counters
 * for the running day live only in memory. Most accessors call InitDayRefrensh first, which loads
 * everything on first use; the danger-enemy methods do not. SetStar and SetUnLock save at once
 * through SaveStar, which serializes mDayInfoList. The dictionary holds the same objects keyed by
 * Day, so edits made through it appear in the saved JSON.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// 当前天数
/// 当前关卡几天
/// </summary>
/// 
public class DayData
{
    /// <summary>
    /// Spawn rows are keyed by Id; when Ids repeat, the first row is kept.
    /// </summary>
    private static Dictionary<int, DB_DayRefresh> m_DayRefresh =new Dictionary<int,DB_DayRefresh>();
    private static Dictionary<int, DB_RoleRefresh> m_RoleRefresh = new Dictionary<int, DB_RoleRefresh>();
    /// <summary>
    /// mDayInfoList is what gets saved; mDayInfoDic indexes the same objects by Day.
    /// </summary>
    private static List<DB_DayInfo> mDayInfoList = new List<DB_DayInfo>();
    private static Dictionary<int, DB_DayInfo> mDayInfoDic = new Dictionary<int, DB_DayInfo>();

    //统计信息
    private static int mTotalDayEnemyNum = 0;
    private static int mCurrentDayEnemyNum = 0;
    private static int mCurrentDay = 0;
    private static int mCurrentNodeIndex = 0;
    
    /// <summary>
    /// The enemy-count setters leave this alone; only SetCurrentDay clears it.
    /// </summary>
    private static int m_DangerEnemyNum;

    public static void InitDayRefrensh()
    {
        // Loading runs only while the spawn dictionary is empty.
        if (m_DayRefresh.Count == 0)
        {
            List<DB_DayRefresh> list = DatabaseManager.Instance.GetDayRefresh();
            foreach (var item in list)
            {
                if(m_DayRefresh.ContainsKey(item.Id))
                {
                    continue;
                }
                m_DayRefresh.Add(item.Id, item);
                
            }

            string json = PlayerPrefs.GetString("Day", string.Empty);
            if(json == string.Empty)
            {
                // With no save, 100 days are built: day 1 unlocked (Lock 0), days 2 to 100 locked
                // (Lock 1), all with zero stars.
                for (int i = 0; i < 100; i++)
                {
                    DB_DayInfo day = new DB_DayInfo();
                    if (i == 0)
                    {
                        day.StarNum = 0;
                        day.Day = 1;
                        day.Lock = 0;
                    }
                    else
                    {
                        day.StarNum = 0;
                        day.Day = i + 1;
                        day.Lock = 1;
                    }
                    mDayInfoList.Add(day);
                }
            }
            else
            {
                // A saved list replaces the default list entirely.
                mDayInfoList = JsonMapper.ToObject<List<DB_DayInfo>>(json);
            }

            foreach (var item in mDayInfoList)
            {
                if(mDayInfoDic.ContainsKey(item.Day))
                {
                    continue;
                }
                mDayInfoDic.Add(item.Day,item);
            }
            // Defaults to node 1 when no index has been saved.
            mCurrentNodeIndex = PlayerPrefs.GetInt("DayIndex",1);
        }
    }

    //设置当前统计的怪物数量
    public static void SetCurrentDayEnemyNum(int num)
    {
        InitDayRefrensh();
        mCurrentDayEnemyNum = num;
    }
    //获得当前的统计数量
    public static int GetCurrentDayEnemyNum()
    {
        InitDayRefrensh();
        return mCurrentDayEnemyNum;
    }
    
    //当前获得怪物数量
    public static void AddCurrentDayEnemyNum()
    {
        InitDayRefrensh();
        mCurrentDayEnemyNum++;
    }
    //所有的怪物已经死亡
    public static bool KillAll()
    { 
        InitDayRefrensh();
        // True once kills reach the total; while the total is still 0, this is true at once.
        if (mCurrentDayEnemyNum >= mTotalDayEnemyNum)
        {
            return true;
        }
        return false;
    }
    //总共本日怪物数量
    public static void SetTotalDayEnemyNum(int num)
    {
        InitDayRefrensh();
        mTotalDayEnemyNum = num;
        // A new total also resets the kill count to zero.
        mCurrentDayEnemyNum = 0;
    }
    public static int GetTotalDayEnemyNum()
    {
        InitDayRefrensh();
        return mTotalDayEnemyNum;
    }
    //当前游戏为几日
    public static void SetCurrentDay(int index)
    {
        InitDayRefrensh();
        // Switching days clears the danger count.
        m_DangerEnemyNum = 0;
        mCurrentDay = index;
    }

    public static void AddDangerEnemyNum()
    {
        m_DangerEnemyNum++;
    }
    public static void DelDangerEnemyNum()
    {
        m_DangerEnemyNum--;
    }
    public static int GetDangerEnemyNum()
    {
        return m_DangerEnemyNum;
    }
    

    public static int GetCurrentDay()
    {
        InitDayRefrensh();
        return mCurrentDay;
    }

    //设置当前节点
    public static int GetCurrentNode()
    {
        InitDayRefrensh();
        return mCurrentNodeIndex;
    }
    public static void SetCurrentNode(int _index)
    {
        InitDayRefrensh();
        mCurrentNodeIndex = _index;
        // The node is saved here at once, not only through SaveStar.
        PlayerPrefs.SetInt("DayIndex", mCurrentNodeIndex);
    }

    public static int GetDayStar(int index)
    {
        InitDayRefrensh();
        // Unknown days report 0 stars.
        if(mDayInfoDic.ContainsKey(index))
        {
            return mDayInfoDic[index].StarNum;
        }
        return 0;
    }

    public static DB_DayInfo GetDayInfo(int index)
    {
        InitDayRefrensh();
        if (mDayInfoDic.ContainsKey(index))
        {
            return mDayInfoDic[index];
        }
        return null;
    }

    public static bool SetUnLock(int index)
    {
        InitDayRefrensh();
        // Lock 0 means unlocked, as in the defaults above; unknown days, e.g. 101 with default
        // data, return false and save nothing.
        if(mDayInfoDic.ContainsKey(index))
		{
			mDayInfoDic[index].Lock = 0;
			SaveStar();
			return true;
		}
		return false;
    }
    /// <summary>
    /// test open all unlock
    /// </summary>
    public static void SetOpenAllUnLock()
    {
        InitDayRefrensh();
        foreach(DB_DayInfo day in mDayInfoDic.Values)
        {
            // Stops at the first day found above 20 rather than skipping it; nothing here calls
            // SaveStar.
            if(day.Day > 20)
            {
                break;
            }
            day.Lock = 0;
            day.StarNum = 3;
        }
    }

    public static bool SetStar(int day, int starNum)
    {
        InitDayRefrensh();
        if(mDayInfoDic.ContainsKey(day))
        {
            // Only raises the best result: with 2 stored and 1 given, 2 stays. The data is saved
            // even when nothing changed.
            if (mDayInfoDic[day].StarNum < starNum)
            {
                mDayInfoDic[day].StarNum = starNum;
            }
            SaveStar();
            return true;
        }
        return false;
    }

    public static void SaveStar()
    {
        InitDayRefrensh();
        // Serializing the list captures edits made through the dictionary, since both share the
        // objects.
        string str = JsonMapper.ToJson(mDayInfoList);
        PlayerPrefs.SetString("Day", str);
        PlayerPrefs.SetInt("DayIndex", mCurrentNodeIndex);
    }
    //某天关卡信息
    public static Dictionary<int, DB_DayRefresh> GetAllDay()
    {
        InitDayRefrensh();
        return m_DayRefresh;
    }
    //某个章节的一个关卡信息
    public static List<DB_DayRefresh> GetDayByNum(int num)
    {
        InitDayRefrensh();
        List<DB_DayRefresh> list = new List<DB_DayRefresh>();
        // Linear scan of all spawn rows for the given Day; returns an empty list when none match.
        foreach (DB_DayRefresh item in m_DayRefresh.Values)
        {
            if(item.Day == num)
            {
                list.Add(item);
            }
        }
        return list;
    }

    public static List<DB_DayRefresh> GetCurrentDayEnemy()
    {
        InitDayRefrensh();
        List<DB_DayRefresh> list = new List<DB_DayRefresh>();
        // Same filter as GetDayByNum, using the current day.
        foreach (DB_DayRefresh item in m_DayRefresh.Values)
        {
            if (item.Day == mCurrentDay)
            {
                list.Add(item);
            }
        }
        return list;
    }
}
