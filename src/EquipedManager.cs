/*
 * Tracks which item ids are equipped in the gun, throw, melee and supplies slots, kept in static
 * lists that are filled from PlayerPrefs on first use. Every public method calls Init first, so
 * the lists are loaded before any read or write. An id of 0 marks an empty slot. Load methods fill
 * the first empty slot and Unload methods clear the first slot holding the given id. Both write
 * the change back to the matching PlayerPrefs key, so the stored keys and the lists stay in step.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipedManager {

	/// <summary>
	/// Indices 0 and 1 mirror "FirstGun" and "SecondGun". Index 2 is set to 1 by Init, and no
	/// method here changes it.
	/// </summary>
	static List<int> m_gunEquipedList = new List<int>();
	static List<int> m_throwEquipedList = new List<int>();
	static List<int> m_meleeEquipedList = new List<int>();
	static List<int> m_suppliesEquipedList = new List<int>();


	static void Init()
	{
		// Init fills all four lists together and nothing here clears them. A non-empty gun list
		// therefore means every list is already loaded, so later calls skip the reload.
		if(m_gunEquipedList.Count>0)
			return;

		int id = PlayerPrefs.GetInt("FirstGun",0);
		m_gunEquipedList.Add(id);
		id = PlayerPrefs.GetInt("SecondGun",0);
		m_gunEquipedList.Add(id);
		// This fixed third entry makes CheckEquipedGun(1) return true in every case. The Load and
		// Unload loops only touch indices 0 and 1, so they can never overwrite it.
		m_gunEquipedList.Add(1);

		id = PlayerPrefs.GetInt("FirstThrow",0);
		m_throwEquipedList.Add(id);
		id = PlayerPrefs.GetInt("SecondThrow",0);
		m_throwEquipedList.Add(id);
		m_throwEquipedList.Add(1);

		id = PlayerPrefs.GetInt("FirstMelee",0);
		m_meleeEquipedList.Add(id);
		id = PlayerPrefs.GetInt("SecondMelee",0);
		m_meleeEquipedList.Add(id);
		m_meleeEquipedList.Add(1);

		// Supplies have a single slot, so GetSupplies and the supplies Load and Unload methods
		// only use index 0.
		id = PlayerPrefs.GetInt("FirstSupplies",0);
		m_suppliesEquipedList.Add(id);
	}

	public static bool CheckEquipedGun(int id)
	{
		Init();
		if(m_gunEquipedList.Contains(id))
		{
			return true;
		}
		return false;
	}

	public static bool CheckEquipedThrow(int id)
	{
		Init();
		if(m_throwEquipedList.Contains(id))
		{
			return true;
		}
		return false;
	}

	public static bool CheckEquipedMelee(int id)
	{
		Init();
		if(m_meleeEquipedList.Contains(id))
		{
			return true;
		}
		return false;
	}

	public static bool CheckEquipedSupplise(int id)
	{
		Init();
		if(m_suppliesEquipedList.Contains(id))
		{
			return true;
		}
		return false;
	}



	public static bool LoadGun(int id)
	{
		Init();
		// The loop stops at 2, so the fixed third entry is never used as a free slot. For example,
		// LoadGun(7) on [5,0,1] gives [5,7,1] and saves SecondGun=7. On [5,8,1] it returns false.
		// There is no check for an id that is already equipped, so LoadGun(5) on [5,0,1] gives
		// [5,5,1].
		for(int i=0;i<2;++i)
		{
			if(m_gunEquipedList[i] == 0)
			{
				m_gunEquipedList[i] = id;
				if(i == 0)
				{
					PlayerPrefs.SetInt("FirstGun",id);
				}
				else if(i == 1)
				{
					PlayerPrefs.SetInt("SecondGun",id);
				}
				return true;
			}
		}
		return false;
	}

	public static bool UnloadGun(int id)
	{
		Init();
		// Only the first matching slot is cleared, so an id held in both slots needs two calls to
		// remove it.
		for(int i=0;i<2;++i)
		{
			if(m_gunEquipedList[i] == id)
			{
				m_gunEquipedList[i] = 0;
				if(i == 0)
				{
					PlayerPrefs.SetInt("FirstGun",0);
				}
				else if(i == 1)
				{
					PlayerPrefs.SetInt("SecondGun",0);
				}
				return true;
			}
		}
		return false;
	}




	public static bool LoadThrow(int id)
	{
		Init();
		for(int i=0;i<2;++i)
		{
			if(m_throwEquipedList[i] == 0)
			{
				m_throwEquipedList[i] = id;
				if(i == 0)
				{
					PlayerPrefs.SetInt("FirstThrow",id);
				}
				else if(i == 1)
				{
					PlayerPrefs.SetInt("SecondThrow",id);
				}
				return true;
			}
		}
		return false;
	}

	public static bool UnloadThrow(int id)
	{
		Init();
		for(int i=0;i<2;++i)
		{
			if(m_throwEquipedList[i] == id)
			{
				m_throwEquipedList[i] = 0;
				if(i == 0)
				{
					PlayerPrefs.SetInt("FirstThrow",0);
				}
				else if(i == 1)
				{
					PlayerPrefs.SetInt("SecondThrow",0);
				}
				return true;
			}
		}
		return false;
	}



	public static bool LoadMelee(int id)
	{
		Init();
		for(int i=0;i<2;++i)
		{
			if(m_meleeEquipedList[i] == 0)
			{
				m_meleeEquipedList[i] = id;
				if(i == 0)
				{
					PlayerPrefs.SetInt("FirstMelee",id);
				}
				else if(i == 1)
				{
					PlayerPrefs.SetInt("SecondMelee",id);
				}
				return true;
			}
		}
		return false;
	}

	public static bool UnloadMelee(int id)
	{
		Init();
		for(int i=0;i<2;++i)
		{
			if(m_meleeEquipedList[i] == id)
			{
				m_meleeEquipedList[i] = 0;
				if(i == 0)
				{
					PlayerPrefs.SetInt("FirstMelee",0);
				}
				else if(i == 1)
				{
					PlayerPrefs.SetInt("SecondMelee",0);
				}
				return true;
			}
		}
		return false;
	}




	public static bool LoadSupplies(int id)
	{
		Init();
		if(m_suppliesEquipedList[0] == 0)
		{
			m_suppliesEquipedList[0] = id;
			PlayerPrefs.SetInt("FirstSupplies",id);
			return true;
		}
		return false;
	}

	public static bool UnloadSupplies(int id)
	{
		Init();
		if(m_suppliesEquipedList[0] == id)
		{
			m_suppliesEquipedList[0] = 0;
			PlayerPrefs.SetInt("FirstSupplies",0);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Clears the supplies slot whatever id it holds.
	/// </summary>
	public static void UnloadSupplies()
	{
		Init();
		m_suppliesEquipedList[0] = 0;
		PlayerPrefs.SetInt("FirstSupplies",0);
	}

	public static int GetSupplies()
	{
		Init();
		return m_suppliesEquipedList[0];
	}

	/// <summary>
	/// Valid indices are 0 to 2, and index 2 returns 1. Other values make the List indexer throw
	/// ArgumentOutOfRangeException.
	/// </summary>
	public static int GetGun(int _index)
	{
		Init();
		return m_gunEquipedList[_index];
	}

	public static int GetThrow(int _index)
	{
		Init();
		return m_throwEquipedList[_index];
	}

	public static int GetMelee(int _index)
	{
		Init();
		return m_meleeEquipedList[_index];
	}
}
