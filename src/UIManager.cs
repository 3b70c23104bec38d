/*
 * Keeps the player's inventory in static memory, loads it lazily from a LitJson string stored in
 * PlayerPrefs, and writes it back after most changes; a small singleton opens and closes the bag
 * window. mBag is the master list that gets serialized, while per-category dictionaries keyed by
 * GoodsId and per-category lists hold the same DB_Bag objects for lookup and display. Every public
 * UIBagData method except UpdateShowFlag and Clear calls Init first, so the first call of any of
 * them loads or seeds the data. Looking up an unknown gun, melee weapon, supply or throwable
 * creates and saves a zero-count entry, and the Add methods fill or create entries and save. Most
 * Set methods change memory only, so their values reach storage at the next SaveData.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class UIBagData
{

    /// <summary>
    /// Master list: only this list is serialized by SaveData, and Init treats a non-empty list as
    /// already loaded.
    /// </summary>
    static List<DB_Bag> mBag = new List<DB_Bag>();//仓库背包
    /// <summary>
    /// Gun entries keyed by GoodsId; during load a second saved gun with the same id is logged and
    /// left out of this index and mGunList but kept in mBag.
    /// </summary>
    static Dictionary<int, DB_Bag> mGunWeapons = new Dictionary<int, DB_Bag>();//枪械
    /// <summary>
    /// Gun entries in display order; GetAllGunBag returns this list object itself, so changes a
    /// caller makes to it change the bag state.
    /// </summary>
    static List<DB_Bag> mGunList = new List<DB_Bag>();

    static List<DB_Bag> mMeleeList = new List<DB_Bag>();
    static List<DB_Bag> mSuppliesList = new List<DB_Bag>();
    static List<DB_Bag> mThrowList = new List<DB_Bag>();

    /// <summary>
    /// Spare magazines keyed by the gun's id: GoodsNum counts magazines and ChildNum starts at the
    /// gun's Capasity. Unlike the other categories there is no list for these.
    /// </summary>
    static Dictionary<int, DB_Bag> mGunMagazines = new Dictionary<int, DB_Bag>();//弹夹
    /// <summary>
    /// Supplies use Type Prop; duplicate ids in saved data are handled the same way as guns.
    /// </summary>
    static Dictionary<int, DB_Bag> mSupplies = new Dictionary<int, DB_Bag>();//补给品
    static Dictionary<int, DB_Bag> mThrowWeapons = new Dictionary<int, DB_Bag>();//投掷物
    static Dictionary<int, DB_Bag> mMeleeWeapon = new Dictionary<int, DB_Bag>();//近战武器

    public static List<DB_Bag> m_NewUnLockList = new List<DB_Bag>();

    /// <summary>
    /// Loads the bag once. A non-empty mBag means the work is done, so after Clear the next call
    /// reloads from PlayerPrefs. With no saved string it seeds gun 1 with 4 spare magazines, melee
    /// weapon 1 at full durability and 100 of throwable 1, without saving; otherwise it
    /// deserializes the list and rebuilds every index from it.
    /// </summary>
    static void Init()
    {
        // If the saved string holds an empty list, mBag stays empty and this check never returns
        // early, so each call parses the string again.
        if (mBag.Count > 0)
        {
            return;
        }

        string strInfo = string.Empty;

        // Same key that SaveData writes.
        strInfo = PlayerPrefs.GetString("xu", string.Empty);

        if (strInfo == string.Empty)
        {
            DB_Bag bag_gun1 = new DB_Bag();
            bag_gun1.Type = DB_Bag_Type.GunWeapon;
            bag_gun1.GoodsId = 1;
            bag_gun1.GoodsNum = 1;
            bag_gun1.ChildNum = 0;
            bag_gun1.BuyFlag = 1;
            bag_gun1.FirstShowFlag = 1;
            mBag.Add(bag_gun1);
            mGunWeapons.Add(1, bag_gun1);
            mGunList.Add(bag_gun1);


            // The gun's magazine entry reuses the gun's id 1, and its ChildNum is read straight
            // from the catalogue record, so UIGoodsData must return a record for this id.
            DB_Bag bag_gun1_child = new DB_Bag();
            bag_gun1_child.Type = DB_Bag_Type.GunMagazine;
            bag_gun1_child.GoodsId = 1;
            bag_gun1_child.GoodsNum = 4;
            DB_GunWeapon gun = UIGoodsData.GetGunById(bag_gun1_child.GoodsId);
            bag_gun1_child.ChildNum = gun.Capasity;
            mBag.Add(bag_gun1_child);
            mGunMagazines.Add(1, bag_gun1_child);

            // Melee ChildNum holds durability, starting at the catalogue's full Durability.
            DB_Bag bag_melee_1 = new DB_Bag();
            bag_melee_1.Type = DB_Bag_Type.MeleeWeapon;
            bag_melee_1.GoodsId = 1;
            bag_melee_1.GoodsNum = 1;
            DB_MeleeWeapon melee = UIGoodsData.GetMeleeById(bag_melee_1.GoodsId);
            bag_melee_1.ChildNum = melee.Durability;
            bag_melee_1.BuyFlag = 1;
            bag_melee_1.FirstShowFlag = 1;
            mBag.Add(bag_melee_1);
            mMeleeWeapon.Add(1, bag_melee_1);
            mMeleeList.Add(bag_melee_1);

            DB_Bag bag_throw_1 = new DB_Bag();
            bag_throw_1.Type = DB_Bag_Type.ThrowWeapon;
            bag_throw_1.GoodsId = 1;
            // Throwable 1 starts with GoodsNum 100 and ChildNum 1, unlike the GoodsNum 1 and
            // ChildNum 0 that AddInitThrowWeaponById gives.
            bag_throw_1.GoodsNum = 100;
            bag_throw_1.ChildNum = 1;
            bag_throw_1.BuyFlag = 1;
            bag_throw_1.FirstShowFlag = 1;
            mBag.Add(bag_throw_1);
            mThrowWeapons.Add(1, bag_throw_1);
            mThrowList.Add(bag_throw_1);
        }
        else
        {
            // Replaces the list object itself; the indexes below are rebuilt from its entries in
            // saved order.
            mBag = JsonMapper.ToObject<List<DB_Bag>>(strInfo);

            foreach (DB_Bag bag in mBag)
            {
                switch (bag.Type)
                {
                    case DB_Bag_Type.GunWeapon:
                        if (mGunWeapons.ContainsKey(bag.GoodsId))
                        {
                            Debug.Log(bag.GoodsId);
                        }
                        else
                        {
                            mGunWeapons.Add(bag.GoodsId, bag);
                            mGunList.Add(bag);
                        }
                        break;
                    case DB_Bag_Type.GunMagazine:
                        // Magazines, melee weapons and throwables use Dictionary.Add with no
                        // check, so two saved entries of one of these types with the same id throw
                        // ArgumentException; mBag is already non-empty by then, so later calls
                        // skip loading and keep the indexes built so far.
                        mGunMagazines.Add(bag.GoodsId, bag);
                        break;
                    case DB_Bag_Type.MeleeWeapon:
                        mMeleeWeapon.Add(bag.GoodsId, bag);
                        mMeleeList.Add(bag);
                        break;
                    case DB_Bag_Type.Prop:
                        if (mSupplies.ContainsKey(bag.GoodsId))
                        {
                            Debug.Log(bag.GoodsId);
                        }
                        else
                        {
                            mSupplies.Add(bag.GoodsId, bag);
                            mSuppliesList.Add(bag);
                        }
                        break;
                    case DB_Bag_Type.ThrowWeapon:
                        mThrowWeapons.Add(bag.GoodsId, bag);
                        mThrowList.Add(bag);
                        break;
                    // Entries of any other type stay only in mBag.
                    default:
                        break;
                }
            }

            // List.Sort with no comparer uses DB_Bag's default comparison. Only the loaded path
            // sorts, and entries added later are appended at the end of their list.
            mGunList.Sort();
            mMeleeList.Sort();
            mThrowList.Sort();
            mSuppliesList.Sort();
        }
    }

    int Compare(DB_Bag item1, DB_Bag item2)//排序
    {
        if (item1.GoodsId > item2.GoodsId)
        {
            return 2;
        }
        else if (item1.GoodsId < item2.GoodsId)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// 获取搜有枪械
    /// </summary>
    /// <returns></returns>
    public static List<DB_Bag> GetAllGunBag()
    {
        Init();
        return mGunList;
    }

    /// <summary>
    /// Like GetAllGunBag, these return the live category list after loading.
    /// </summary>
    public static List<DB_Bag> GetAllMeleeBag()
    {
        Init();
        return mMeleeList;
    }

    public static List<DB_Bag> GetAllThrowBag()
    {
        Init();
        return mThrowList;
    }

    public static List<DB_Bag> GetAllSuppliseBag()
    {
        Init();
        return mSuppliesList;
    }

    /// <summary>
    /// True once the gun is bought; the unbought placeholders made by GetGunWeaponById have
    /// BuyFlag 0.
    /// </summary>
    public static bool CheckBuyWeaponById(int id)
    {
        Init();

        // Does not create an entry, unlike GetGunWeaponById, so asking about an unknown id leaves
        // the bag unchanged.
        if (mGunWeapons.ContainsKey(id) && mGunWeapons[id].BuyFlag == 1)
        {
            return true;
        }
        else
            return false;
    }


    /// <summary>
    /// 根据枪械ID获取枪械
    /// </summary>
    /// <param name="_id">枪械ID</param>
    /// <returns></returns>
    public static DB_Bag GetGunWeaponById(int _id)
    {
        Init();
        if (mGunWeapons.ContainsKey(_id))
        {
            return mGunWeapons[_id];
        }
        else
        {

            // An unknown id becomes an unbought, unshown entry with counts 0, added to all three
            // gun collections and saved at once, so even a read adds it to the stored bag.
            DB_Bag _bag = new DB_Bag();
            _bag.Type = DB_Bag_Type.GunWeapon;
            _bag.GoodsId = _id;
            _bag.GoodsNum = 0;
            _bag.ChildNum = 0;
            _bag.BuyFlag = 0;
            _bag.FirstShowFlag = 0;//第一次显示
            mGunWeapons.Add(_bag.GoodsId, _bag);
            mBag.Add(_bag);
            mGunList.Add(_bag);

            SaveData();

            return mGunWeapons[_id];
        }

    }

    /// <summary>
    /// 根据弹夹ID获取弹夹
    /// </summary>
    /// <param name="_id">弹夹ID</param>
    /// <returns></returns>
    public static DB_Bag GetGunMagazineById(int _id)
    {
        Init();
        if (mGunMagazines.ContainsKey(_id))
        {
            return mGunMagazines[_id];
        }
        else
        {
            // Unlike the other lookups, a missing magazine entry is not created; the caller gets
            // null.
            return null;
        }

    }

    /// <summary>
    /// 根据近战武器ID获取近战武器
    /// </summary>
    /// <param name="_id">近战武器ID</param>
    /// <returns></returns>
    public static DB_Bag GetMeleeWeaponById(int _id)
    {
        Init();
        if (mMeleeWeapon.ContainsKey(_id))
        {
            return mMeleeWeapon[_id];
        }
        else
        {
            // Same as the gun case: an unknown id is created unbought with counts 0 and saved.
            DB_Bag _bag = new DB_Bag();
            _bag.Type = DB_Bag_Type.MeleeWeapon;
            _bag.GoodsId = _id;
            _bag.GoodsNum = 0;
            _bag.ChildNum = 0;
            _bag.BuyFlag = 0;
            _bag.FirstShowFlag = 0;
            mMeleeWeapon.Add(_bag.GoodsId, _bag);
            mBag.Add(_bag);
            mMeleeList.Add(_bag);

            SaveData();

            return mMeleeWeapon[_id];
        }
    }

    /// <summary>
    /// Marks an entry as already shown and saves. It does not call Init and reads the category
    /// dictionary with the indexer, so the id must already be in the bag or KeyNotFoundException is
    /// thrown. _type is compared with DB_Bag_Type constants; GunMagazine and other values reach the
    /// default branch.
    /// </summary>
    public static void UpdateShowFlag(int _id, int _type)
    {
        DB_Bag bag;
        switch (_type)
        {
            case DB_Bag_Type.GunWeapon:
                bag = mGunWeapons[_id];
                for (int i = 0; i < mGunList.Count; i++)
                {
                    if (mGunList[i].GoodsId == bag.GoodsId)
                    {
                        mGunList[i].FirstShowFlag = 1;
                        break;
                    }
                }
                break;
            case DB_Bag_Type.MeleeWeapon:
                bag = mMeleeWeapon[_id];
                for (int i = 0; i < mMeleeList.Count; i++)
                {
                    if (mMeleeList[i].GoodsId == bag.GoodsId)
                    {
                        mMeleeList[i].FirstShowFlag = 1;
                        break;
                    }
                }
                break;
            case DB_Bag_Type.Prop:
                bag = mSupplies[_id];
                for (int i = 0; i < mSuppliesList.Count; i++)
                {
                    if (mSuppliesList[i].GoodsId == bag.GoodsId)
                    {
                        mSuppliesList[i].FirstShowFlag = 1;
                        break;
                    }
                }
                break;
            case DB_Bag_Type.ThrowWeapon:
                bag = mThrowWeapons[_id];
                for (int i = 0; i < mThrowList.Count; i++)
                {
                    if (mThrowList[i].GoodsId == bag.GoodsId)
                    {
                        mThrowList[i].FirstShowFlag = 1;
                        break;
                    }
                }
                break;
            default:
                // Unknown types log an error and continue with a new DB_Bag; the mBag search and
                // the save below still run.
                bag = new DB_Bag();
                Debug.LogError("No Bag");
                break;
        }

        // Matches on both id and type because categories reuse id numbers, as in a freshly seeded
        // bag where four entries share id 1.
        for (int i = 0; i < mBag.Count; i++)
        {
            if (mBag[i].GoodsId == bag.GoodsId &&
               mBag[i].Type == bag.Type)
            {
                mBag[i].FirstShowFlag = 1;
                break;
            }
        }

        SaveData();
    }

    /// <summary>
    /// 根据补给品ID获取补给品
    /// </summary>
    /// <param name="_id">补给品ID</param>
    /// <returns></returns>
    public static DB_Bag GetPropById(int _id)
    {
        Init();
        if (mSupplies.ContainsKey(_id))
        {
            return mSupplies[_id];
        }
        else
        {
            DB_Bag _bag = new DB_Bag();
            _bag.Type = DB_Bag_Type.Prop;
            _bag.GoodsId = _id;
            _bag.GoodsNum = 0;
            _bag.ChildNum = 0;
            _bag.BuyFlag = 0;
            _bag.FirstShowFlag = 0;
            mSupplies.Add(_bag.GoodsId, _bag);
            mBag.Add(_bag);
            mSuppliesList.Add(_bag);

            SaveData();

            return mSupplies[_id];
        }
    }

    /// <summary>
    /// 根据投掷物ID获取投掷物
    /// </summary>
    /// <param name="_id">投掷物ID</param>
    /// <returns></returns>
    public static DB_Bag GetThrowWeaponById(int _id)
    {
        Init();
        if (mThrowWeapons.ContainsKey(_id))
        {
            return mThrowWeapons[_id];
        }
        else
        {
            DB_Bag _bag = new DB_Bag();
            _bag.Type = DB_Bag_Type.ThrowWeapon;
            _bag.GoodsId = _id;
            _bag.GoodsNum = 0;
            _bag.ChildNum = 0;
            // Unlike the gun, melee and supply lookups, the created throwable is marked bought
            // (BuyFlag 1) while its counts stay 0.
            _bag.BuyFlag = 1;
            _bag.FirstShowFlag = 0;
            mThrowWeapons.Add(_bag.GoodsId, _bag);
            mBag.Add(_bag);
            mThrowList.Add(_bag);

            SaveData();

            return mThrowWeapons[_id];
        }
    }


    /// <summary>
    /// 根据枪械ID增加枪械
    /// </summary>
    /// <param name="_id">枪械ID</param>
    public static void AddGun(int _id)
    {
        // Marks gun _id as owned, creating it if needed, and makes sure it has a magazine entry;
        // the single SaveData at the end persists both.
        Init();
        DB_Bag _bag;
        if (mGunWeapons.ContainsKey(_id))
        {
            _bag = mGunWeapons[_id];
            // A repeat call leaves GoodsNum at 1 rather than counting up.
            _bag.GoodsNum = 1;
            _bag.BuyFlag = 1;
            // Init and the Get/Add methods put one DB_Bag instance into mBag, the dictionary and
            // the list, so these writes land on the object already changed above; the search takes
            // the first entry with the same id and type.
            for (int i = 0; i < mBag.Count; i++)
            {
                if (mBag[i].GoodsId == _bag.GoodsId &&
                   mBag[i].Type == _bag.Type)
                {
                    mBag[i].GoodsNum = 1;
                    mBag[i].BuyFlag = 1;
                    break;
                }
            }

            for (int i = 0; i < mGunList.Count; i++)
            {
                if (mGunList[i].GoodsId == _bag.GoodsId)
                {
                    mGunList[i].GoodsNum = 1;
                    mGunList[i].BuyFlag = 1;
                    break;
                }
            }
        }
        else
        {
            // A new gun goes into mBag, the dictionary and the list, the same three places Init
            // and GetGunWeaponById fill.
            _bag = new DB_Bag();
            _bag.Type = DB_Bag_Type.GunWeapon;
            _bag.GoodsId = _id;
            _bag.GoodsNum = 1;
            _bag.ChildNum = 0;
            _bag.BuyFlag = 1;
            mBag.Add(_bag);
            mGunWeapons.Add(_id, _bag);
            mGunList.Add(_bag);
        }

        // The spare count is MagazineTotalNum - 1. For example, a total of 5 gives 4 spare
        // magazines of Capasity rounds each. A gun whose magazine entry already exists keeps it.
        DB_GunWeapon gun = UIGoodsData.GetGunById(_id);

        if (!mGunMagazines.ContainsKey(_id))
        {
            DB_Bag _bag_child = new DB_Bag();
            _bag_child.Type = DB_Bag_Type.GunMagazine;
            _bag_child.GoodsId = _id;
            _bag_child.GoodsNum = gun.MagazineTotalNum - 1;
            _bag_child.ChildNum = gun.Capasity;
            mBag.Add(_bag_child);
            mGunMagazines.Add(_id, _bag_child);
        }

        SaveData();
    }
    /// <summary>
    /// 增加弹夹
    /// </summary>
    /// <param name="_id">弹夹ID</param>
    public static void AddMagazine(int _id)
    {
        // Adds one spare magazine; if the gun has no magazine entry nothing changes and the false
        // result is dropped.
        AddGunMagazineById(_id, 1);
    }
    /// <summary>
    /// 增加近战武器
    /// </summary>
    /// <param name="id">近战武器ID</param>
    public static bool AddMeleeWeapon(int id)
    {
        // Returns true only when a new melee entry was created. An entry already present,
        // including an unbought one made by GetMeleeWeaponById, is set to one item at full
        // durability and marked bought, and false is returned. Both paths save.
        Init();
        // The existence check uses the record's Id and the read below uses id, so the first branch
        // works when both are the same number.
        DB_MeleeWeapon _melee = UIGoodsData.GetMeleeById(id);
        if (mMeleeWeapon.ContainsKey(_melee.Id))
        {
            DB_Bag _bag = mMeleeWeapon[id];
            _bag.GoodsNum = 1;
            _bag.ChildNum = _melee.Durability;
            _bag.BuyFlag = 1;

            for (int i = 0; i < mBag.Count; i++)
            {
                if (mBag[i].GoodsId == _bag.GoodsId &&
                    mBag[i].Type == _bag.Type)
                {
                    mBag[i].GoodsNum = 1;
                    mBag[i].ChildNum = _melee.Durability;
                    mBag[i].BuyFlag = 1;
                    break;
                }
            }

            for (int i = 0; i < mMeleeList.Count; i++)
            {
                if (mMeleeList[i].GoodsId == _bag.GoodsId)
                {
                    mMeleeList[i].GoodsNum = 1;
                    mMeleeList[i].ChildNum = _melee.Durability;
                    mMeleeList[i].BuyFlag = 1;
                    break;
                }
            }

            SaveData();
            return false;
        }
        else
        {
            DB_Bag _bag = new DB_Bag();
            _bag.Type = DB_Bag_Type.MeleeWeapon;
            _bag.GoodsId = _melee.Id;
            _bag.GoodsNum = 1;
            _bag.BuyFlag = 1;
            _bag.ChildNum = _melee.Durability;
            mMeleeWeapon.Add(_bag.GoodsId, _bag);
            mBag.Add(_bag);
            mMeleeList.Add(_bag);
            SaveData();
            return true;
        }
    }

    /// <summary>
    /// 近战武器修理
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public static bool MeleeWeaponRepairById(int _id)
    {
        // Restores ChildNum to the catalogue's full Durability and leaves GoodsNum and BuyFlag
        // alone, so an unbought entry can be repaired too. Returns false without saving for an id
        // not in the bag.
        Init();
        if (mMeleeWeapon.ContainsKey(_id))
        {
            DB_MeleeWeapon _melee = UIGoodsData.GetMeleeById(_id);
            mMeleeWeapon[_id].ChildNum = _melee.Durability;
            SaveData();
            return true;
        }
        return false;
    }

    /// <summary>
    /// 根据补给品ID设置
    /// </summary>
    /// <param name="_id">补给品ID</param>
    /// <returns></returns>
    public static bool SetPropById(int _id, DB_Bag _bag)
    {
        // Copies only GoodsNum and ChildNum from _bag; the passed object is not stored. Nothing is
        // saved here, so the change reaches PlayerPrefs at the next method that calls SaveData.
        Init();
        if (mSupplies.ContainsKey(_id))
        {
            mSupplies[_id].GoodsNum = _bag.GoodsNum;
            mSupplies[_id].ChildNum = _bag.ChildNum;
            return true;
        }
        return false;
    }

    /// <summary>
    /// 增加补给品
    /// </summary>
    /// <param name="id">补给品ID</param>
    public static DB_Bag AddInitPropById(int id)
    {
        // Resets rather than adds: an existing supply gets GoodsNum 1, ChildNum 0 and BuyFlag 1,
        // discarding its previous ChildNum, and a missing one is created with those values; the
        // entry is returned after saving. Its quantity lives in ChildNum, which AddPropNumById and
        // AddPropById raise.
        Init();
        if (mSupplies.ContainsKey(id))
        {
            DB_Bag _bag = mSupplies[id];
            _bag.GoodsNum = 1;
            _bag.ChildNum = 0;
            _bag.BuyFlag = 1;
            for (int i = 0; i < mBag.Count; i++)
            {
                if (mBag[i].GoodsId == _bag.GoodsId &&
                    mBag[i].Type == _bag.Type)
                {
                    mBag[i].GoodsNum = 1;
                    mBag[i].ChildNum = 0;
                    mBag[i].BuyFlag = 1;
                    break;
                }
            }

            for (int i = 0; i < mSuppliesList.Count; i++)
            {
                if (mSuppliesList[i].GoodsId == _bag.GoodsId)
                {
                    mSuppliesList[i].GoodsNum = 1;
                    mSuppliesList[i].ChildNum = 0;
                    mSuppliesList[i].BuyFlag = 1;
                    break;
                }
            }
            SaveData();

            return mSupplies[id];
        }
        else
        {
            DB_Bag _bag_supply = new DB_Bag();
            _bag_supply.Type = DB_Bag_Type.Prop;
            _bag_supply.GoodsId = id;
            _bag_supply.GoodsNum = 1;
            _bag_supply.ChildNum = 0;
            _bag_supply.BuyFlag = 1;
            mBag.Add(_bag_supply);
            mSupplies.Add(_bag_supply.GoodsId, _bag_supply);
            mSuppliesList.Add(_bag_supply);

            SaveData();
            return _bag_supply;
        }
    }
    /// <summary>
    /// Adds _num to the supply's ChildNum and saves; an id not in the bag is ignored. Example:
    /// after AddInitPropById(3), AddPropNumById(3, 5) gives ChildNum 5.
    /// </summary>
    public static void AddPropNumById(int id, int _num)
    {
        Init();
        if (mSupplies.ContainsKey(id))
        {
            mSupplies[id].ChildNum += _num;
            SaveData();
        }
    }

    /// <summary>
    /// 增加投掷物
    /// </summary>
    /// <param name="id">投掷物ID</param>
    public static DB_Bag AddInitThrowWeaponById(int id)
    {
        // Same reset as AddInitPropById, for throwables: even the seeded throwable 1 (GoodsNum
        // 100, ChildNum 1) goes back to GoodsNum 1 and ChildNum 0.
        Init();
        if (mThrowWeapons.ContainsKey(id))
        {
            DB_Bag _bag = mThrowWeapons[id];
            _bag.Type = DB_Bag_Type.ThrowWeapon;
            _bag.GoodsNum = 1;
            _bag.ChildNum = 0;
            _bag.BuyFlag = 1;
            for (int i = 0; i < mBag.Count; i++)
            {
                if (mBag[i].GoodsId == _bag.GoodsId &&
                    mBag[i].Type == _bag.Type)
                {
                    mBag[i].GoodsNum = 1;
                    mBag[i].ChildNum = 0;
                    mBag[i].BuyFlag = 1;
                    break;
                }
            }

            for (int i = 0; i < mThrowList.Count; i++)
            {
                if (mThrowList[i].GoodsId == _bag.GoodsId)
                {
                    mThrowList[i].GoodsNum = 1;
                    mThrowList[i].ChildNum = 0;
                    mThrowList[i].BuyFlag = 1;
                    break;
                }
            }
            SaveData();
            return mThrowWeapons[id];
        }
        else
        {
            DB_Bag _bag_throw = new DB_Bag();
            _bag_throw.Type = DB_Bag_Type.ThrowWeapon;
            _bag_throw.GoodsId = id;
            _bag_throw.GoodsNum = 1;
            _bag_throw.ChildNum = 0;
            _bag_throw.BuyFlag = 1;
            mBag.Add(_bag_throw);
            mThrowWeapons.Add(_bag_throw.GoodsId, _bag_throw);
            mThrowList.Add(_bag_throw);

            SaveData();
            return _bag_throw;
        }
    }
    /// <summary>
    /// Same as AddThrowById except it returns nothing.
    /// </summary>
    public static void AddThrowWeaponNumById(int id, int _num)
    {
        Init();
        if (mThrowWeapons.ContainsKey(id))
        {
            mThrowWeapons[id].ChildNum += _num;
            SaveData();
        }
    }
    /// <summary>
    /// 根据投掷物ID设置
    /// </summary>
    /// <param name="_id">投掷物ID</param>
    /// <returns></returns>
    public static bool SetThrowWeaponById(int _id, DB_Bag _bag)
    {
        // Copies GoodsNum and ChildNum from _bag without storing it or saving.
        Init();
        if (mThrowWeapons.ContainsKey(_id))
        {
            mThrowWeapons[_id].GoodsNum = _bag.GoodsNum;
            mThrowWeapons[_id].ChildNum = _bag.ChildNum;
            return true;
        }
        return false;
    }
    /// <summary>
    /// 根据枪械ID设置枪械
    /// </summary>
    /// <param name="_id">枪械ID</param>
    /// <returns></returns>
    public static bool SetGunWeaponById(int _id, int _good_num, int _child_num)
    {
        // Writes both counts on the gun entry itself, not its magazine entry; memory only until
        // the next SaveData.
        Init();
        if (mGunWeapons.ContainsKey(_id))
        {
            mGunWeapons[_id].GoodsNum = _good_num;
            mGunWeapons[_id].ChildNum = _child_num;
            return true;
        }
        return false;
    }
    /// <summary>
    /// 根据弹夹ID设置弹夹
    /// </summary>
    /// <param name="_id">弹夹ID</param>
    /// <returns></returns>
    public static bool SetGunMagazineById(int _id, int _good_num, int _child_num)
    {
        // Memory only until the next SaveData.
        Init();
        if (mGunMagazines.ContainsKey(_id))
        {
            mGunMagazines[_id].GoodsNum = _good_num;
            mGunMagazines[_id].ChildNum = _child_num;
            return true;
        }
        return false;
    }
    /// <summary>
    /// Adds whole magazines to GoodsNum, while AddGunBulletById changes ChildNum. Amounts are added
    /// as given with no range check, so a negative value lowers the count. Returns false without
    /// saving when the gun has no magazine entry; AddGun creates one.
    /// </summary>
    public static bool AddGunMagazineById(int _id, int _good_num)
    {
        Init();
        if (mGunMagazines.ContainsKey(_id))
        {
            mGunMagazines[_id].GoodsNum += _good_num;
            SaveData();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Adds _child_num to the magazine entry's ChildNum and saves; false if the gun has no magazine
    /// entry.
    /// </summary>
    public static bool AddGunBulletById(int _id, int _child_num)
    {
        Init();
        if (mGunMagazines.ContainsKey(_id))
        {
            mGunMagazines[_id].ChildNum += _child_num;
            SaveData();
            return true;
        }
        return false;
    }


    /// <summary>
    /// Raises durability by _child_num with no cap at the catalogue Durability;
    /// MeleeWeaponRepairById is the method that sets it back to exactly full.
    /// </summary>
    public static bool AddMeleeChildById(int _id, int _child_num)
    {
        Init();
        if (mMeleeWeapon.ContainsKey(_id))
        {
            mMeleeWeapon[_id].ChildNum += _child_num;
            SaveData();
            return true;
        }
        return false;

    }

    /// <summary>
    /// Uses up one point of durability: true if the weapon could be used, false when it is missing
    /// or already at 0. Melee weapon 1, the one seeded into a new bag, returns true before any
    /// change and never wears down. The decrement is not saved here.
    /// </summary>
    public static bool DelMeleeChildById(int _id)
    {
        Init();
        if (mMeleeWeapon.ContainsKey(_id))
        {
            if (_id == 1)
            {
                return true;
            }
            if (mMeleeWeapon[_id].ChildNum > 0)
            {
                mMeleeWeapon[_id].ChildNum--;
                return true;
            }
            else
            {

                return false;
            }
        }

        return false;
    }

    /// <summary>
    /// Same as AddPropNumById but reports whether the supply existed.
    /// </summary>
    public static bool AddPropById(int _id, int _child_num)
    {
        Init();
        if (mSupplies.ContainsKey(_id))
        {
            mSupplies[_id].ChildNum += _child_num;
            SaveData();
            return true;
        }
        return false;
    }

    /// <summary>
    /// 根据近战武器ID设置
    /// </summary>
    /// <param name="_id">近战武器ID</param>
    /// <returns></returns>
    public static bool SetMeleeWeaponById(int _id, int _good_num, int _child_num)
    {
        // Memory only until the next SaveData.
        Init();
        if (mMeleeWeapon.ContainsKey(_id))
        {
            mMeleeWeapon[_id].GoodsNum = _good_num;
            mMeleeWeapon[_id].ChildNum = _child_num;
            return true;
        }
        return false;
    }

    /// <summary>
    /// 根据补给品ID设置
    /// </summary>
    /// <param name="_id">补给品ID</param>
    /// <returns></returns>
    public static bool SetPropById(int _id, int _good_num, int _child_num)
    {
        // Overload taking the two counts directly; like the DB_Bag overload it does not save.
        Init();
        if (mSupplies.ContainsKey(_id))
        {
            mSupplies[_id].GoodsNum = _good_num;
            mSupplies[_id].ChildNum = _child_num;
            return true;
        }
        return false;
    }

    /// <summary>
    /// 根据投掷物ID增加
    /// </summary>
    /// <param name="_id">投掷物ID</param>
    /// <returns></returns>
    public static bool AddThrowById(int _id, int _child_num)
    {
        Init();
        if (mThrowWeapons.ContainsKey(_id))
        {
            mThrowWeapons[_id].ChildNum += _child_num;
            SaveData();
            return true;
        }
        return false;
    }


    /// <summary>
    /// 根据投掷物ID设置
    /// </summary>
    /// <param name="_id">投掷物ID</param>
    /// <returns></returns>
    public static bool SetThrowWeaponById(int _id, int _child_num)
    {
        // Unlike the other Set methods this overload saves, and it sets only ChildNum, leaving
        // GoodsNum as it was.
        Init();
        if (mThrowWeapons.ContainsKey(_id))
        {
            mThrowWeapons[_id].ChildNum = _child_num;
            SaveData();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Serializes all of mBag with LitJson under the key Init reads. Init runs first so that a save
    /// before any load writes the stored or seeded bag instead of an empty list; for the same
    /// reason, Clear followed by SaveData writes the stored data back rather than erasing it.
    /// </summary>
    public static void SaveData()
    {
        Init();
        string str = JsonMapper.ToJson(mBag);
        PlayerPrefs.SetString("xu", str);
    }

    /// <summary>
    /// Empties the in-memory collections only; PlayerPrefs keeps the saved string, so the next
    /// method that runs Init reloads it. m_NewUnLockList is not cleared.
    /// </summary>
    public static void Clear()//删除信息
    {
        mBag.Clear();
        mGunWeapons.Clear();
        mGunMagazines.Clear();
        mSupplies.Clear();
        mThrowWeapons.Clear();
        mMeleeWeapon.Clear();
        mGunList.Clear();
        mMeleeList.Clear();
        mSuppliesList.Clear();
        mThrowList.Clear();
    }
}

public class UIBag
{
    /// <summary>
    /// Created on first access to Instance and reused afterwards.
    /// </summary>
    static UIBag m_UIBag = null;
    public static UIBag Instance
    {
        get
        {
            if (m_UIBag == null)
            {
                m_UIBag = new UIBag();
            }
            return m_UIBag;
        }
    }

    /// <summary>
    /// The open window, or null when none is open; Show and Close use it to avoid duplicates.
    /// </summary>
    public UIBagWindow ui;

    /// <summary>
    /// Does work only when no window is open, so repeated calls do not stack windows: it starts the
    /// bag music on the BackgroundMusic object, instantiates the UIBagWindow prefab under the UI
    /// root and keeps its component.
    /// </summary>
    public void Show()
    {
        if (ui == null)
        {
            AudioManager.Instance.PlayeMusicByPath(GameObject.Find("BackgroundMusic"), "Audio/BackgroundMusic/bag", true);

            GameObject root = GameObject.Find("UI Root/Camera/UI");
            ui = AssetManager.Instantiate("Prefab/UI/UIBagWindow", root).GetComponent<UIBagWindow>();
        }
    }

    /// <summary>
    /// Lets the window close itself through Closed, then drops the reference so the next Show
    /// builds a new window; with no window open it does nothing.
    /// </summary>
    public void Close()
    {
        if (ui != null)
        {
            ui.Closed();
            ui = null;
        }
    }
}
