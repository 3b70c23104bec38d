/*
 * Static cache of avatar level records. InitData loads effect paths and builds a dictionary keyed
 * by level from the database rows. After that, GetLevelName and GetAvatarLevel answer by level
 * number. Both lookups return null for any level not loaded, including before InitData runs.
 */
using UnityEngine;
using System.Collections.Generic; 

public class UIPlayData : MonoBehaviour 
{
    void Start()
    {
    }

    void Update()
    {
     
    }

    #region 数据 
    private static Dictionary<int, DB_AvatarLevel> m_AvatarLevelList = new Dictionary<int, DB_AvatarLevel>();


    public static void InitData()
    {
        InitEffectPath();
        InitRoadPath();
        InitAvatarLevel();

    }


    /// <summary>
    /// 初始化配置儿猫等级的数据
    /// </summary>
    private static void InitAvatarLevel()
    {
        List<DB_AvatarLevel> list = DatabaseManager.Instance.GetAvatarLevel();

        foreach (DB_AvatarLevel item in list)
        {
            // When several rows share a level, the first one listed is kept and later ones are
            // skipped. Because the dictionary is static and never cleared, running InitData again
            // adds only levels not already present.
            if (!m_AvatarLevelList.ContainsKey(item.Level))
            {
                m_AvatarLevelList.Add(item.Level, item);
            }
        }

    }

    /// <summary>
    /// 等级名字
    /// </summary>
    /// <param name="Level"></param>
    /// <returns></returns>
    public static string GetLevelName(int Level)
    {
        if (m_AvatarLevelList.ContainsKey(Level))
        {
            return m_AvatarLevelList[Level].Name;
        }
        else
        {
            return null;
        }
    }
    /// <summary>
    /// 等级数据
    /// </summary>
    /// <param name="Level"></param>
    /// <returns></returns>
    public static DB_AvatarLevel GetAvatarLevel(int Level)
    {
        if (m_AvatarLevelList.ContainsKey(Level))
        {
            return m_AvatarLevelList[Level];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// 初始化所有特效路径数据
    /// </summary>
    private static void InitEffectPath()
    {
        EffectData.InitDBAllEffectPath();
    }

    private static void InitRoadPath()
    {
    }
    #endregion

}
