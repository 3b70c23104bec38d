/*
 * Builds two static lookups from the effect table, one from effect ID to asset path and one from
 * effect name to asset path, and returns paths from them. InitDBAllEffectPath must run before
 * either getter can find anything, and a key that is not present throws rather than returning
 * null.
 */
using UnityEngine;
using System.Collections.Generic;

public class EffectData :MonoBehaviour {
	private static Dictionary<int, string> m_DBAllEffectPathID = new Dictionary<int, string>();
    private static Dictionary<string, string> m_DBAllEffectPathName = new Dictionary<string, string>();

	public static Dictionary<int, string> GetAllIdEffectID()
	{
		return m_DBAllEffectPathID;
	}
    public static Dictionary<string, string> GetAllIdEffectName()
    {
        return m_DBAllEffectPathName;
    }

	public static void InitDBAllEffectPath()
	{
		List<DB_Effect> dblist = DatabaseManager.Instance.GetAllEffect();
       
        foreach (DB_Effect db in dblist)
		{
			// When several rows share an ID, the first row read keeps its path and later ones are
			// skipped. Calling this again adds only keys not yet present. Names below follow the
			// same rule.
			if (!m_DBAllEffectPathID.ContainsKey(db.ID))
			{
				m_DBAllEffectPathID.Add(db.ID, db.Path);
			}
		}

        foreach (DB_Effect db in dblist)
        {
            if (!m_DBAllEffectPathName.ContainsKey(db.Name))
            {
                m_DBAllEffectPathName.Add(db.Name, db.Path);
            }
        }

	}

	public static string GetEffectId(int _index)
	{
		return m_DBAllEffectPathID[_index];
	}
    public static string GetEffectName(string _name)
    {
        return m_DBAllEffectPathName[_name];
    }

}
