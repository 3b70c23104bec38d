/*
 * Loads gun, melee, throw and prop records from DatabaseManager into static lists and id-keyed
 * dictionaries. It also keeps a second, upgraded copy of each gun and melee record, with stats
 * scaled by an upgrade level stored in PlayerPrefs. Every public getter calls Init first, so the
 * first lookup of any kind triggers the load. Enchance rolls whether an upgrade succeeds;
 * EnchanceGun(int) and EnchanceMelee(int) apply a successful roll to the cached upgraded copy,
 * recompute its stats from the untouched base record and persist the new level.
 */
using System;
using System.Collections.Generic;

public class UIGoodsData
{
    public UIGoodsData()
    {

    }

    /// <summary>
    /// Base records as returned by the database; the GetAll methods hand out these same list
    /// objects, so every caller shares them.
    /// </summary>
    static List<DB_GunWeapon> mGunWeapons = new List<DB_GunWeapon>();
    static List<DB_MeleeWeapon> mMeleeWeapons = new List<DB_MeleeWeapon>();
    static List<DB_ThrowWeapon> mThrowWeapons = new List<DB_ThrowWeapon>();
    static List<DB_Prop> mProps = new List<DB_Prop>();

    /// <summary>
    /// Id lookups over the base lists; when ids repeat, the first record wins. The upgrade formulas
    /// read base stats from these.
    /// </summary>
    static Dictionary<int, DB_GunWeapon> mGunWeaponsDic = new Dictionary<int, DB_GunWeapon>();
    static Dictionary<int, DB_MeleeWeapon> mMeleeWeaponsDic = new Dictionary<int, DB_MeleeWeapon>();
    static Dictionary<int, DB_ThrowWeapon> mThrowWeaponsDic = new Dictionary<int, DB_ThrowWeapon>();
    static Dictionary<int, DB_Prop> mPropsDic = new Dictionary<int, DB_Prop>();

    /// <summary>
    /// Upgraded copies, one per base gun or melee record and in the same order. The list and
    /// dictionary hold the same objects, so changing one entry shows through both.
    /// </summary>
    static List<DB_GunWeapon> mGunWeaponscEnhance = new List<DB_GunWeapon>();
    static List<DB_MeleeWeapon> mMeleeWeaponsEnchance = new List<DB_MeleeWeapon>();

    static Dictionary<int, DB_GunWeapon> mGunWeaponsDicEnchance = new Dictionary<int, DB_GunWeapon>();
    static Dictionary<int, DB_MeleeWeapon> mMeleeWeaponsDicEnchance = new Dictionary<int, DB_MeleeWeapon>();

    /// <summary>
    /// Fills all static caches on first use; the guard lets the load run only while the gun list is
    /// empty.
    /// </summary>
    static void Init()
    {
        if (mGunWeapons.Count > 0) return;
        mGunWeapons = DatabaseManager.Instance.GetAllGunWeapons();
        mMeleeWeapons = DatabaseManager.Instance.GetAllMeleeWeapons();
        mThrowWeapons = DatabaseManager.Instance.GetAllThrowWeapons();
        mProps = DatabaseManager.Instance.GetAllPropWeapons();

        foreach (var item in mGunWeapons)
        {
            if (!mGunWeaponsDic.ContainsKey(item.Id))
            {
                mGunWeaponsDic.Add(item.Id, item);
            }
        }
        foreach (var item in mMeleeWeapons)
        {
            if (!mMeleeWeaponsDic.ContainsKey(item.Id))
            {
                mMeleeWeaponsDic.Add(item.Id, item);
            }
        }
        foreach (var item in mThrowWeapons)
        {
            if (!mThrowWeaponsDic.ContainsKey(item.Id))
            {
                mThrowWeaponsDic.Add(item.Id, item);
            }
        }
        foreach (var item in mProps)
        {
            if (!mPropsDic.ContainsKey(item.Id))
            {
                mPropsDic.Add(item.Id, item);
            }
        }
        // Must come after the dictionaries are filled, because EnchanceGun and EnchanceMelee look
        // up base stats by id in mGunWeaponsDic and mMeleeWeaponsDic.
        GetEnchanceGunWeapons();
        GetEnchanceMeleeWeapons();
    }
    /// <summary>
    /// Each Get...ById returns null for an unknown id rather than throwing.
    /// </summary>
    public static DB_GunWeapon GetGunById(int _id)
    {
        Init();
        if (mGunWeaponsDic.ContainsKey(_id))
            return mGunWeaponsDic[_id];
        return null;
    }
    public static DB_MeleeWeapon GetMeleeById(int _id)
    {
        Init();
        if (mMeleeWeaponsDic.ContainsKey(_id))
            return mMeleeWeaponsDic[_id];
        return null;
    }
    /// <summary>
    /// Returns the upgraded copy itself, so changes made through it also appear in
    /// GetAllGunEnchance.
    /// </summary>
    public static DB_GunWeapon GetGunByIdEnchance(int _id)
    {
        Init();
        if (mGunWeaponsDicEnchance.ContainsKey(_id))
            return mGunWeaponsDicEnchance[_id];
        return null;
    }
    public static DB_MeleeWeapon GetMeleeByIdEnchance(int _id)
    {
        Init();
        if (mMeleeWeaponsDicEnchance.ContainsKey(_id))
            return mMeleeWeaponsDicEnchance[_id];
        return null;
    }
    public static DB_Prop GetPropById(int _id)
    {
        Init();
        if (mPropsDic.ContainsKey(_id))
            return mPropsDic[_id];
        return null;
    }
    public static DB_ThrowWeapon GetThrowById(int _id)
    {
        Init();
        if (mThrowWeaponsDic.ContainsKey(_id))
            return mThrowWeaponsDic[_id];
        return null;
    }

    public static List<DB_GunWeapon> GetAllGun()
    {
        Init();
        return mGunWeapons;
    }
    public static List<DB_GunWeapon> GetAllGunEnchance()
    {
        Init();
        return mGunWeaponscEnhance;
    }
    public static List<DB_MeleeWeapon> GetAllMelee()
    {
        Init();
        return mMeleeWeapons;
    }
    public static List<DB_MeleeWeapon> GetAllMeleeEnchance()
    {
        Init();
        return mMeleeWeaponsEnchance;
    }
    public static List<DB_Prop> GetAllProp()
    {
        Init();
        return mProps;
    }
    public static List<DB_ThrowWeapon> GetAllThrow()
    {
        Init();
        return mThrowWeapons;
    }

    /// <summary>
    /// Copies every base gun and reads its level from PlayerPrefs key "GunWeapons" plus the id (id
    /// 7 gives "GunWeapons7"), defaulting to 0 when unset. It then scales the copy's stats.
    /// </summary>
    static void GetEnchanceGunWeapons()
    {
        foreach (var item in mGunWeapons)
        {
            DB_GunWeapon itemTemp = new DB_GunWeapon(item);

            string key = "GunWeapons" + itemTemp.Id;
            int lv = UnityEngine.PlayerPrefs.GetInt(key, 0);
            itemTemp.WeaponLevel = lv;
            EnchanceGun(ref itemTemp);
            mGunWeaponsDicEnchance.Add(itemTemp.Id, itemTemp);
            mGunWeaponscEnhance.Add(itemTemp);
        }
    }

    /// <summary>
    /// Recomputes stats from the base record, never from the current values, so calling it again at
    /// a new level does not compound. Level 0 returns early and leaves the copied stats as they
    /// are.
    /// </summary>
    static void EnchanceGun(ref DB_GunWeapon _gun)
    {
        if (_gun.WeaponLevel == 0) return;
        DB_GunWeapon raw = mGunWeaponsDic[_gun.Id];
        // The scale factor is the triangular number L(L+1)/2: level 3 gives 6, so a base price of
        // 100 becomes 600.
        _gun.UpdatePrice = (int)((raw.UpdatePrice) * ((1 + _gun.WeaponLevel) / 2f * _gun.WeaponLevel));
        // Damage and crit damage gain 10% of base per triangular step, truncated: base 50 at level
        // 3 becomes 50 + (int)(50 * 0.1 * 6) = 80.
        _gun.Damage = (int)((raw.Damage) * 0.1f * ((1 + _gun.WeaponLevel) / 2f * _gun.WeaponLevel)) + raw.Damage;

        _gun.CritDamage = (int)((raw.CritDamage) * 0.1f * ((1 + _gun.WeaponLevel) / 2f * _gun.WeaponLevel)) + raw.CritDamage;

        // Reload speed drops by 2.5% of base per level, with a floor of 0.5: base 2.0 at level 3
        // gives 1.85.
        float reloadSpped = raw.ReloadSpeed - (raw.ReloadSpeed * 0.025f * _gun.WeaponLevel);
        _gun.ReloadSpeed = reloadSpped > 0.5f ? reloadSpped : 0.5f;

        // Crit rate grows by 5% of its base per level and is capped at 1.
        float criticalStrikeRate = raw.CriticalStrikeRate * 0.05f * _gun.WeaponLevel + raw.CriticalStrikeRate;
        _gun.CriticalStrikeRate = criticalStrikeRate > 1f ? 1f : criticalStrikeRate;
    }

    static void GetEnchanceMeleeWeapons()
    {
        foreach (var item in mMeleeWeapons)
        {
            DB_MeleeWeapon itemTemp = new DB_MeleeWeapon(item);

            string key = "MeleeWeapons" + itemTemp.Id;
            int lv = UnityEngine.PlayerPrefs.GetInt(key, 0);
            itemTemp.WeaponLevel = lv;
            EnchanceMelee(ref itemTemp);
            mMeleeWeaponsDicEnchance.Add(itemTemp.Id, itemTemp);
            mMeleeWeaponsEnchance.Add(itemTemp);
        }
    }

    /// <summary>
    /// Uses the same formulas as the gun version, without the reload speed step.
    /// </summary>
    static void EnchanceMelee(ref DB_MeleeWeapon _gun)
    {
        if (_gun.WeaponLevel == 0) return;
        DB_MeleeWeapon raw = mMeleeWeaponsDic[_gun.Id];

        _gun.UpdatePrice = (int)((raw.UpdatePrice) * ((1 + _gun.WeaponLevel) / 2f * _gun.WeaponLevel));
        _gun.Damage = (int)((raw.Damage) * 0.1f * ((1 + _gun.WeaponLevel) / 2f * _gun.WeaponLevel)) + raw.Damage;
        _gun.CritDamage = (int)((raw.CritDamage) * 0.1f * ((1 + _gun.WeaponLevel) / 2f * _gun.WeaponLevel)) + raw.CritDamage;

        float criticalStrikeRate = raw.CriticalStrikeRate * 0.05f * _gun.WeaponLevel + raw.CriticalStrikeRate;
        _gun.CriticalStrikeRate = criticalStrikeRate > 1f ? 1f : criticalStrikeRate;
    }

    /// <summary>
    /// Writes the current level of every upgraded copy to PlayerPrefs under the same keys the load
    /// reads.
    /// </summary>
    public static void SaveEnchanceData()
    {
        foreach (var item in mMeleeWeaponsEnchance)
        {
            string key = "MeleeWeapons" + item.Id;
            UnityEngine.PlayerPrefs.SetInt(key, item.WeaponLevel);
        }
        foreach (var item in mGunWeaponscEnhance)
        {

            string key = "GunWeapons" + item.Id;
            UnityEngine.PlayerPrefs.SetInt(key, item.WeaponLevel);
        }
    }
    public static void SaveGunEnchance(DB_GunWeapon item)
    {
        string key = "GunWeapons" + item.Id;
        UnityEngine.PlayerPrefs.SetInt(key, item.WeaponLevel);

    }
    public static void SaveMeleeEnchance(DB_MeleeWeapon item)
    {
        string key = "MeleeWeapons" + item.Id;
        UnityEngine.PlayerPrefs.SetInt(key, item.WeaponLevel);
    }

    /// <summary>
    /// Rolls once per level, from _lv down to 1, and returns false at the first failed roll, so a
    /// high level must also pass every lower band. Unity's integer Random.Range excludes its
    /// maximum. That gives per-level failure chances of 1/10 for levels 1–5, 4/10 for 6–8, 19/100
    /// for 9–10, 9/100 for 11–12, 4/100 for 13–15, 1/100 for 16–20 and 1/1000 above 20. Level 0
    /// always succeeds; level 2 succeeds with 0.9 × 0.9 = 0.81.
    /// </summary>
    public static bool Enchance(int _lv)
    {
        int _lvtem = _lv;
        bool ret = true;
        while (_lvtem > 20)
        {
            _lvtem--;

            if (UnityEngine.Random.Range(0, 1000) > 998)
            {
                ret = false;
                return false;
            }
        }
        while (_lvtem > 15)
        {
            _lvtem--;
            if (UnityEngine.Random.Range(0, 100) > 98)
            {
                ret = false;
                return false;
            }
        }
        while (_lvtem > 12)
        {
            _lvtem--;
            if (UnityEngine.Random.Range(0, 100) > 95)
            {
                ret = false;
                return false;
            }
        }
        while (_lvtem > 10)
        {
            _lvtem--;
            if (UnityEngine.Random.Range(0, 100) > 90)
            {
                ret = false;
                return false;
            }
        }
        while (_lvtem > 8)
        {
            _lvtem--;
            if (UnityEngine.Random.Range(0, 100) > 80)
            {
                ret = false;
                return false;
            }
        }
        while (_lvtem > 5)
        {
            _lvtem--;
            if (UnityEngine.Random.Range(0, 10) > 5)
            {
                ret = false;
                return false;
            }
        }

        while (_lvtem > 0)
        {
            _lvtem--;
            if (UnityEngine.Random.Range(0, 10) > 8)
            {
                ret = false;
                return false;
            }
        }

        return ret;
    }

    /// <summary>
    /// Expects an id present in the upgraded dictionary; an unknown id yields null, and reading its
    /// level throws. The return value reports whether the roll succeeded.
    /// </summary>
    public static bool EnchanceGun(int id)
    {
        var item = GetGunByIdEnchance(id);
        // The roll takes the current level, so going from level L to L+1 needs L successful rolls.
        if (Enchance(item.WeaponLevel))
        {
            // Raises the level of the cached copy, recomputes its stats and saves only this
            // weapon's level.
            item.WeaponLevel++;
            EnchanceGun(ref item);
            SaveGunEnchance(item);
            return true;
        }
        else
        {
            if (item.WeaponLevel > 10)
            {
                int lv=item.WeaponLevel;
                item.WeaponLevel = lv;
                EnchanceGun(ref item);
                SaveGunEnchance(item);
            }
        }
        return false;
    }

    /// <summary>
    /// Melee counterpart of EnchanceGun(int), with the same roll, precondition and save steps.
    /// </summary>
    public static bool EnchanceMelee(int id)
    {
        var item = GetMeleeByIdEnchance(id);
        if (Enchance(item.WeaponLevel))
        {
            item.WeaponLevel++;
            EnchanceMelee(ref item);
            SaveMeleeEnchance(item);
            return true;
        }
        else
        {
            if (item.WeaponLevel > 10)
            {
                int lv=item.WeaponLevel;
                item.WeaponLevel = lv;
                EnchanceMelee(ref item);
                SaveMeleeEnchance(item);
            }
        }
        return false;
    }
}
