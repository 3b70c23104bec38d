/*
 * Loads all NPC rows the first time one is needed and indexes them by NPCID in a static
 * dictionary. Each public getter calls Init first.
 */
using System.Collections.Generic;

public class GroupNPCData
{
    public GroupNPCData() { }

    private static List<DB_NPC> mNpcList = new List<DB_NPC>();
    private static Dictionary<int, DB_NPC> m_DBNpc = new Dictionary<int, DB_NPC>();

    private static void Init()
    {
        // Loading runs only while the list is empty, so an empty table is queried again on every
        // call. A repeated NPCID would make Add throw.
        if (mNpcList.Count <= 0)
        {
            mNpcList = DatabaseManager.Instance.GetAllNPC();
            m_DBNpc.Clear();
            foreach (DB_NPC db in mNpcList)
            {
                m_DBNpc.Add(db.NPCID, db);
            }
        }
    }

    public static Dictionary<int, DB_NPC> GetAllNpc()//获得表中所有NPC角色.
    {
        Init();
        return m_DBNpc;
    }

    public static DB_NPC GetNpcById(int npcid)//获得该ID的NPC 角色的具体数据 .
    {
        Init();
        // An unknown ID throws KeyNotFoundException.
        return m_DBNpc[npcid];
    }

    public static int GetNpcScore(int npcid)//获得该ID的NPC 角色的 分数.
    {
        Init();
        return m_DBNpc[npcid].Gold;
    }
}
