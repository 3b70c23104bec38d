/*
 * Builds the list of enemy spawn entries for one game day. A shared instance, created on first
 * use, exposes GetDayEnemyList. That method derives a wave count, a tier and a boss flag from the
 * day number, then uses a switch to pick a fixed set of entries for the tier. Every entry is
 * stamped with day-scaled stat additions through CompleteData. On boss days the regular entries
 * are trimmed at random and one entry for enemy 9 is appended. Apart from the shared instance the
 * class keeps no state between calls, so calls may come in any order.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyBorthRule
{
	/// <summary>
	/// Backing field for Instance; it stays null until Instance is first read.
	/// </summary>
	private static EnemyBorthRule _instance;

	/// <summary>
	/// Created on first access with no setup. The class holds no per-instance data, so every caller
	/// gets the same results from it.
	/// </summary>
	public static EnemyBorthRule Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new EnemyBorthRule();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Reads the day from DayData.GetCurrentDay and hands it to the overload below, so the result
	/// is the same kind of fresh list.
	/// </summary>
	public List<DB_DayRefresh> GetDayEnemyList()
	{
		return GetDayEnemyList(DayData.GetCurrentDay());
	}

	/// <summary>
	/// Returns a new list on every call, so callers may change it freely. Each entry's stat
	/// additions come from CompleteData for the same day. The entry set depends on the tier,
	/// the wave count and whether it is a boss day. On a boss day, entries are also
	/// removed at random, so two calls for the same day can differ.
	/// </summary>
	public List<DB_DayRefresh> GetDayEnemyList(int _day)
	{
		// The switch fills this from the highest wave down to wave 1, so entries come grouped by
		// wave in descending order. The boss entry, when there is one, goes last.
		List<DB_DayRefresh> list = new List<DB_DayRefresh>();
		// This is the day's position in a 12-day cycle, turned into a wave count below. For
		// example, day 22 gives 22 % 12 = 10, then (10 + 2) / 3 = 4. Day 15 gives 3, then 5 / 3 =
		// 1, which the clamp later raises to 3.
		int waveCount = _day % 12;
		if (waveCount == 0)
		{
			// A remainder of 0 marks the end of a cycle, as on days 24 and 36, and takes the top
			// count of 4.
			waveCount = 4;
		}
		else
		{
			// Integer division groups the remainders 1 to 11 in threes: 1 to 3 give 1, 4 to 6 give
			// 2, 7 to 9 give 3, and 10 and 11 give 4. With the clamp below, waveCount is 4 only
			// when _day % 12 is 10, 11 or 0.
			waveCount = (waveCount + 2) / 3;
		}
		// After this clamp waveCount is always 3 or 4. So in every case below, the waveCount >= 1, 2 and 3
		// blocks always run, and only the waveCount >= 4 block depends on the day. Day 6 ends at 3 and
		// day 12 at 4.
		waveCount = ((waveCount <= 2) ? 3 : waveCount);
		// The tier grows by one every three days: days 0 to 2 give 1, days 3 to 5 give 2, days 9
		// to 11 give 4, and day 21 onward is clamped to 8. A day of -3 or less gives a tier below
		// 1, which matches no case, so the switch adds nothing.
		int tier = _day / 3 + 1;
		if (tier > 8)
		{
			tier = 8;
		}
		// A value of zero marks a boss day, which is every multiple of 6, day 0 included.
		int bossCycleDay = _day % 6;
		// Day 100 is not a multiple of 6, since 100 % 6 = 4, so this line makes it a boss day.
		if (_day == 100)
		{
			bossCycleDay = 0;
		}
		switch (tier)
		{
		// Tier 1 covers days 0 to 2 and has only waves 1 and 2, so it yields 4 entries even when
		// waveCount is 4. The two entries in each wave are identical, enemy 1 with count 5, so
		// each wave totals 10 spawns. Wave 2 uses RefreshTime 10 and wave 1 uses 1.
		case 1:
			if (waveCount >= 2)
			{
				DB_DayRefresh _item = new DB_DayRefresh();
				CompleteData(ref _item, _day);
				_item.RefreshTime = 10f;
				_item.RefreshCount = 5;
				_item.WaveNum = 2;
				_item.EnemyId = 1;
				list.Add(_item);
				DB_DayRefresh _item2 = new DB_DayRefresh();
				CompleteData(ref _item2, _day);
				_item2.RefreshTime = 10f;
				_item2.RefreshCount = 5;
				_item2.WaveNum = 2;
				_item2.EnemyId = 1;
				list.Add(_item2);
			}
			if (waveCount >= 1)
			{
				DB_DayRefresh _item3 = new DB_DayRefresh();
				CompleteData(ref _item3, _day);
				_item3.RefreshTime = 1f;
				_item3.RefreshCount = 5;
				_item3.WaveNum = 1;
				_item3.EnemyId = 1;
				list.Add(_item3);
				DB_DayRefresh _item4 = new DB_DayRefresh();
				CompleteData(ref _item4, _day);
				_item4.RefreshTime = 1f;
				_item4.RefreshCount = 5;
				_item4.WaveNum = 1;
				_item4.EnemyId = 1;
				list.Add(_item4);
			}
			break;
		// Tier 2 covers days 3 to 5 and has the same two waves as tier 1. It splits them between
		// enemies 1 and 2 with smaller counts: 3 + 3 = 6 spawns in wave 2 and 2 + 2 = 4 in wave 1.
		// Every higher tier keeps these totals of 4 and 6 and adds 8 for wave 3 and 10 for wave 4.
		case 2:
			if (waveCount >= 2)
			{
				DB_DayRefresh _item5 = new DB_DayRefresh();
				CompleteData(ref _item5, _day);
				_item5.RefreshTime = 10f;
				_item5.RefreshCount = 3;
				_item5.WaveNum = 2;
				_item5.EnemyId = 1;
				list.Add(_item5);
				DB_DayRefresh _item6 = new DB_DayRefresh();
				CompleteData(ref _item6, _day);
				_item6.RefreshTime = 10f;
				_item6.RefreshCount = 3;
				_item6.WaveNum = 2;
				_item6.EnemyId = 2;
				list.Add(_item6);
			}
			if (waveCount >= 1)
			{
				DB_DayRefresh _item7 = new DB_DayRefresh();
				CompleteData(ref _item7, _day);
				_item7.RefreshTime = 1f;
				_item7.RefreshCount = 2;
				_item7.WaveNum = 1;
				_item7.EnemyId = 1;
				list.Add(_item7);
				DB_DayRefresh _item8 = new DB_DayRefresh();
				CompleteData(ref _item8, _day);
				_item8.RefreshTime = 1f;
				_item8.RefreshCount = 2;
				_item8.WaveNum = 1;
				_item8.EnemyId = 2;
				list.Add(_item8);
			}
			break;
		// Tier 3 adds enemy 3 and is the first tier with a fourth wave. It yields 9 entries when
		// waveCount is 3 and 12 when waveCount is 4. In wave 3, enemy 1 uses time 30 while enemies 2 and 3 use
		// 10.
		case 3:
			// The counts here are 3, 3 and 4, so this wave still totals 10, as wave 4 does in the
			// later tiers, with only three enemy types.
			if (waveCount >= 4)
			{
				DB_DayRefresh _item9 = new DB_DayRefresh();
				CompleteData(ref _item9, _day);
				_item9.RefreshTime = 30f;
				_item9.RefreshCount = 3;
				_item9.WaveNum = 4;
				_item9.EnemyId = 1;
				list.Add(_item9);
				DB_DayRefresh _item10 = new DB_DayRefresh();
				CompleteData(ref _item10, _day);
				_item10.RefreshTime = 30f;
				_item10.RefreshCount = 3;
				_item10.WaveNum = 4;
				_item10.EnemyId = 2;
				list.Add(_item10);
				DB_DayRefresh _item11 = new DB_DayRefresh();
				CompleteData(ref _item11, _day);
				_item11.RefreshTime = 30f;
				_item11.RefreshCount = 4;
				_item11.WaveNum = 4;
				_item11.EnemyId = 3;
				list.Add(_item11);
			}
			// The counts 3, 3 and 2 give the wave 3 total of 8 shared by tiers 3 to 8.
			if (waveCount >= 3)
			{
				DB_DayRefresh _item12 = new DB_DayRefresh();
				CompleteData(ref _item12, _day);
				_item12.RefreshTime = 30f;
				_item12.RefreshCount = 3;
				_item12.WaveNum = 3;
				_item12.EnemyId = 1;
				list.Add(_item12);
				DB_DayRefresh _item13 = new DB_DayRefresh();
				CompleteData(ref _item13, _day);
				_item13.RefreshTime = 10f;
				_item13.RefreshCount = 3;
				_item13.WaveNum = 3;
				_item13.EnemyId = 2;
				list.Add(_item13);
				DB_DayRefresh _item14 = new DB_DayRefresh();
				CompleteData(ref _item14, _day);
				_item14.RefreshTime = 10f;
				_item14.RefreshCount = 2;
				_item14.WaveNum = 3;
				_item14.EnemyId = 3;
				list.Add(_item14);
			}
			// Three entries of count 2 give the wave 2 total of 6 shared by tiers 2 to 8.
			if (waveCount >= 2)
			{
				DB_DayRefresh _item15 = new DB_DayRefresh();
				CompleteData(ref _item15, _day);
				_item15.RefreshTime = 10f;
				_item15.RefreshCount = 2;
				_item15.WaveNum = 2;
				_item15.EnemyId = 1;
				list.Add(_item15);
				DB_DayRefresh _item16 = new DB_DayRefresh();
				CompleteData(ref _item16, _day);
				_item16.RefreshTime = 10f;
				_item16.RefreshCount = 2;
				_item16.WaveNum = 2;
				_item16.EnemyId = 2;
				list.Add(_item16);
				DB_DayRefresh _item17 = new DB_DayRefresh();
				CompleteData(ref _item17, _day);
				_item17.RefreshTime = 10f;
				_item17.RefreshCount = 2;
				_item17.WaveNum = 2;
				_item17.EnemyId = 3;
				list.Add(_item17);
			}
			// The counts 2, 1 and 1 keep the wave 1 total at 4 with three enemy types. Enemy 1
			// gets the extra spawn.
			if (waveCount >= 1)
			{
				DB_DayRefresh _item18 = new DB_DayRefresh();
				CompleteData(ref _item18, _day);
				_item18.RefreshTime = 1f;
				_item18.RefreshCount = 2;
				_item18.WaveNum = 1;
				_item18.EnemyId = 1;
				list.Add(_item18);
				DB_DayRefresh _item19 = new DB_DayRefresh();
				CompleteData(ref _item19, _day);
				_item19.RefreshTime = 1f;
				_item19.RefreshCount = 1;
				_item19.WaveNum = 1;
				_item19.EnemyId = 2;
				list.Add(_item19);
				DB_DayRefresh _item20 = new DB_DayRefresh();
				CompleteData(ref _item20, _day);
				_item20.RefreshTime = 1f;
				_item20.RefreshCount = 1;
				_item20.WaveNum = 1;
				_item20.EnemyId = 3;
				list.Add(_item20);
			}
			break;
		// Tier 4 brings four enemy types per wave, giving 12 entries at waveCount 3 and 16 at waveCount 4.
		// Every tier from here on has the same shape: times 30, 20, 10 and 1 for waves 4 down to
		// 1.
		case 4:
			if (waveCount >= 4)
			{
				DB_DayRefresh _item21 = new DB_DayRefresh();
				CompleteData(ref _item21, _day);
				_item21.RefreshTime = 30f;
				_item21.RefreshCount = 3;
				_item21.WaveNum = 4;
				_item21.EnemyId = 1;
				list.Add(_item21);
				DB_DayRefresh _item22 = new DB_DayRefresh();
				CompleteData(ref _item22, _day);
				_item22.RefreshTime = 30f;
				_item22.RefreshCount = 3;
				_item22.WaveNum = 4;
				_item22.EnemyId = 2;
				list.Add(_item22);
				DB_DayRefresh _item23 = new DB_DayRefresh();
				CompleteData(ref _item23, _day);
				_item23.RefreshTime = 30f;
				_item23.RefreshCount = 2;
				_item23.WaveNum = 4;
				_item23.EnemyId = 3;
				list.Add(_item23);
				DB_DayRefresh _item24 = new DB_DayRefresh();
				CompleteData(ref _item24, _day);
				_item24.RefreshTime = 30f;
				_item24.RefreshCount = 2;
				_item24.WaveNum = 4;
				_item24.EnemyId = 4;
				list.Add(_item24);
			}
			if (waveCount >= 3)
			{
				DB_DayRefresh _item25 = new DB_DayRefresh();
				CompleteData(ref _item25, _day);
				_item25.RefreshTime = 20f;
				_item25.RefreshCount = 2;
				_item25.WaveNum = 3;
				_item25.EnemyId = 1;
				list.Add(_item25);
				DB_DayRefresh _item26 = new DB_DayRefresh();
				CompleteData(ref _item26, _day);
				_item26.RefreshTime = 20f;
				_item26.RefreshCount = 2;
				_item26.WaveNum = 3;
				_item26.EnemyId = 2;
				list.Add(_item26);
				DB_DayRefresh _item27 = new DB_DayRefresh();
				CompleteData(ref _item27, _day);
				_item27.RefreshTime = 20f;
				_item27.RefreshCount = 2;
				_item27.WaveNum = 3;
				_item27.EnemyId = 3;
				list.Add(_item27);
				DB_DayRefresh _item28 = new DB_DayRefresh();
				CompleteData(ref _item28, _day);
				_item28.RefreshTime = 20f;
				_item28.RefreshCount = 2;
				_item28.WaveNum = 3;
				_item28.EnemyId = 4;
				list.Add(_item28);
			}
			// The first two slots get count 2 and the last two get 1. Tiers 5 to 8 repeat this
			// split in wave 2, so an enemy's count depends on its slot rather than its id.
			if (waveCount >= 2)
			{
				DB_DayRefresh _item29 = new DB_DayRefresh();
				CompleteData(ref _item29, _day);
				_item29.RefreshTime = 10f;
				_item29.RefreshCount = 2;
				_item29.WaveNum = 2;
				_item29.EnemyId = 1;
				list.Add(_item29);
				DB_DayRefresh _item30 = new DB_DayRefresh();
				CompleteData(ref _item30, _day);
				_item30.RefreshTime = 10f;
				_item30.RefreshCount = 2;
				_item30.WaveNum = 2;
				_item30.EnemyId = 2;
				list.Add(_item30);
				DB_DayRefresh _item31 = new DB_DayRefresh();
				CompleteData(ref _item31, _day);
				_item31.RefreshTime = 10f;
				_item31.RefreshCount = 1;
				_item31.WaveNum = 2;
				_item31.EnemyId = 3;
				list.Add(_item31);
				DB_DayRefresh _item32 = new DB_DayRefresh();
				CompleteData(ref _item32, _day);
				_item32.RefreshTime = 10f;
				_item32.RefreshCount = 1;
				_item32.WaveNum = 2;
				_item32.EnemyId = 4;
				list.Add(_item32);
			}
			if (waveCount >= 1)
			{
				DB_DayRefresh _item33 = new DB_DayRefresh();
				CompleteData(ref _item33, _day);
				_item33.RefreshTime = 1f;
				_item33.RefreshCount = 1;
				_item33.WaveNum = 1;
				_item33.EnemyId = 1;
				list.Add(_item33);
				DB_DayRefresh _item34 = new DB_DayRefresh();
				CompleteData(ref _item34, _day);
				_item34.RefreshTime = 1f;
				_item34.RefreshCount = 1;
				_item34.WaveNum = 1;
				_item34.EnemyId = 2;
				list.Add(_item34);
				DB_DayRefresh _item35 = new DB_DayRefresh();
				CompleteData(ref _item35, _day);
				_item35.RefreshTime = 1f;
				_item35.RefreshCount = 1;
				_item35.WaveNum = 1;
				_item35.EnemyId = 3;
				list.Add(_item35);
				DB_DayRefresh _item36 = new DB_DayRefresh();
				CompleteData(ref _item36, _day);
				_item36.RefreshTime = 1f;
				_item36.RefreshCount = 1;
				_item36.WaveNum = 1;
				_item36.EnemyId = 4;
				list.Add(_item36);
			}
			break;
		// Tier 5 covers days 12 to 14. It keeps the tier 4 counts and times but puts enemy 5 in
		// the first slot of every wave, where tier 4 had enemy 1. Enemy 1 therefore appears in no
		// tier from here on.
		case 5:
			if (waveCount >= 4)
			{
				DB_DayRefresh _item37 = new DB_DayRefresh();
				CompleteData(ref _item37, _day);
				_item37.RefreshTime = 30f;
				_item37.RefreshCount = 3;
				_item37.WaveNum = 4;
				_item37.EnemyId = 5;
				list.Add(_item37);
				DB_DayRefresh _item38 = new DB_DayRefresh();
				CompleteData(ref _item38, _day);
				_item38.RefreshTime = 30f;
				_item38.RefreshCount = 3;
				_item38.WaveNum = 4;
				_item38.EnemyId = 2;
				list.Add(_item38);
				DB_DayRefresh _item39 = new DB_DayRefresh();
				CompleteData(ref _item39, _day);
				_item39.RefreshTime = 30f;
				_item39.RefreshCount = 2;
				_item39.WaveNum = 4;
				_item39.EnemyId = 3;
				list.Add(_item39);
				DB_DayRefresh _item40 = new DB_DayRefresh();
				CompleteData(ref _item40, _day);
				_item40.RefreshTime = 30f;
				_item40.RefreshCount = 2;
				_item40.WaveNum = 4;
				_item40.EnemyId = 4;
				list.Add(_item40);
			}
			if (waveCount >= 3)
			{
				DB_DayRefresh _item41 = new DB_DayRefresh();
				CompleteData(ref _item41, _day);
				_item41.RefreshTime = 20f;
				_item41.RefreshCount = 2;
				_item41.WaveNum = 3;
				_item41.EnemyId = 5;
				list.Add(_item41);
				DB_DayRefresh _item42 = new DB_DayRefresh();
				CompleteData(ref _item42, _day);
				_item42.RefreshTime = 20f;
				_item42.RefreshCount = 2;
				_item42.WaveNum = 3;
				_item42.EnemyId = 2;
				list.Add(_item42);
				DB_DayRefresh _item43 = new DB_DayRefresh();
				CompleteData(ref _item43, _day);
				_item43.RefreshTime = 20f;
				_item43.RefreshCount = 2;
				_item43.WaveNum = 3;
				_item43.EnemyId = 3;
				list.Add(_item43);
				DB_DayRefresh _item44 = new DB_DayRefresh();
				CompleteData(ref _item44, _day);
				_item44.RefreshTime = 20f;
				_item44.RefreshCount = 2;
				_item44.WaveNum = 3;
				_item44.EnemyId = 4;
				list.Add(_item44);
			}
			if (waveCount >= 2)
			{
				DB_DayRefresh _item45 = new DB_DayRefresh();
				CompleteData(ref _item45, _day);
				_item45.RefreshTime = 10f;
				_item45.RefreshCount = 2;
				_item45.WaveNum = 2;
				_item45.EnemyId = 5;
				list.Add(_item45);
				DB_DayRefresh _item46 = new DB_DayRefresh();
				CompleteData(ref _item46, _day);
				_item46.RefreshTime = 10f;
				_item46.RefreshCount = 2;
				_item46.WaveNum = 2;
				_item46.EnemyId = 2;
				list.Add(_item46);
				DB_DayRefresh _item47 = new DB_DayRefresh();
				CompleteData(ref _item47, _day);
				_item47.RefreshTime = 10f;
				_item47.RefreshCount = 1;
				_item47.WaveNum = 2;
				_item47.EnemyId = 3;
				list.Add(_item47);
				DB_DayRefresh _item48 = new DB_DayRefresh();
				CompleteData(ref _item48, _day);
				_item48.RefreshTime = 10f;
				_item48.RefreshCount = 1;
				_item48.WaveNum = 2;
				_item48.EnemyId = 4;
				list.Add(_item48);
			}
			if (waveCount >= 1)
			{
				DB_DayRefresh _item49 = new DB_DayRefresh();
				CompleteData(ref _item49, _day);
				_item49.RefreshTime = 1f;
				_item49.RefreshCount = 1;
				_item49.WaveNum = 1;
				_item49.EnemyId = 5;
				list.Add(_item49);
				DB_DayRefresh _item50 = new DB_DayRefresh();
				CompleteData(ref _item50, _day);
				_item50.RefreshTime = 1f;
				_item50.RefreshCount = 1;
				_item50.WaveNum = 1;
				_item50.EnemyId = 2;
				list.Add(_item50);
				DB_DayRefresh _item51 = new DB_DayRefresh();
				CompleteData(ref _item51, _day);
				_item51.RefreshTime = 1f;
				_item51.RefreshCount = 1;
				_item51.WaveNum = 1;
				_item51.EnemyId = 3;
				list.Add(_item51);
				DB_DayRefresh _item52 = new DB_DayRefresh();
				CompleteData(ref _item52, _day);
				_item52.RefreshTime = 1f;
				_item52.RefreshCount = 1;
				_item52.WaveNum = 1;
				_item52.EnemyId = 4;
				list.Add(_item52);
			}
			break;
		// Tier 6 covers days 15 to 17 and swaps enemy 2 for enemy 6 in the second slot. Enemy 6
		// takes over that slot's counts of 3, 2, 2 and 1 across waves 4 down to 1.
		case 6:
			if (waveCount >= 4)
			{
				DB_DayRefresh _item53 = new DB_DayRefresh();
				CompleteData(ref _item53, _day);
				_item53.RefreshTime = 30f;
				_item53.RefreshCount = 3;
				_item53.WaveNum = 4;
				_item53.EnemyId = 5;
				list.Add(_item53);
				DB_DayRefresh _item54 = new DB_DayRefresh();
				CompleteData(ref _item54, _day);
				_item54.RefreshTime = 30f;
				_item54.RefreshCount = 3;
				_item54.WaveNum = 4;
				_item54.EnemyId = 6;
				list.Add(_item54);
				DB_DayRefresh _item55 = new DB_DayRefresh();
				CompleteData(ref _item55, _day);
				_item55.RefreshTime = 30f;
				_item55.RefreshCount = 2;
				_item55.WaveNum = 4;
				_item55.EnemyId = 3;
				list.Add(_item55);
				DB_DayRefresh _item56 = new DB_DayRefresh();
				CompleteData(ref _item56, _day);
				_item56.RefreshTime = 30f;
				_item56.RefreshCount = 2;
				_item56.WaveNum = 4;
				_item56.EnemyId = 4;
				list.Add(_item56);
			}
			if (waveCount >= 3)
			{
				DB_DayRefresh _item57 = new DB_DayRefresh();
				CompleteData(ref _item57, _day);
				_item57.RefreshTime = 20f;
				_item57.RefreshCount = 2;
				_item57.WaveNum = 3;
				_item57.EnemyId = 5;
				list.Add(_item57);
				DB_DayRefresh _item58 = new DB_DayRefresh();
				CompleteData(ref _item58, _day);
				_item58.RefreshTime = 20f;
				_item58.RefreshCount = 2;
				_item58.WaveNum = 3;
				_item58.EnemyId = 6;
				list.Add(_item58);
				DB_DayRefresh _item59 = new DB_DayRefresh();
				CompleteData(ref _item59, _day);
				_item59.RefreshTime = 20f;
				_item59.RefreshCount = 2;
				_item59.WaveNum = 3;
				_item59.EnemyId = 3;
				list.Add(_item59);
				DB_DayRefresh _item60 = new DB_DayRefresh();
				CompleteData(ref _item60, _day);
				_item60.RefreshTime = 20f;
				_item60.RefreshCount = 2;
				_item60.WaveNum = 3;
				_item60.EnemyId = 4;
				list.Add(_item60);
			}
			if (waveCount >= 2)
			{
				DB_DayRefresh _item61 = new DB_DayRefresh();
				CompleteData(ref _item61, _day);
				_item61.RefreshTime = 10f;
				_item61.RefreshCount = 2;
				_item61.WaveNum = 2;
				_item61.EnemyId = 5;
				list.Add(_item61);
				DB_DayRefresh _item62 = new DB_DayRefresh();
				CompleteData(ref _item62, _day);
				_item62.RefreshTime = 10f;
				_item62.RefreshCount = 2;
				_item62.WaveNum = 2;
				_item62.EnemyId = 6;
				list.Add(_item62);
				DB_DayRefresh _item63 = new DB_DayRefresh();
				CompleteData(ref _item63, _day);
				_item63.RefreshTime = 10f;
				_item63.RefreshCount = 1;
				_item63.WaveNum = 2;
				_item63.EnemyId = 3;
				list.Add(_item63);
				DB_DayRefresh _item64 = new DB_DayRefresh();
				CompleteData(ref _item64, _day);
				_item64.RefreshTime = 10f;
				_item64.RefreshCount = 1;
				_item64.WaveNum = 2;
				_item64.EnemyId = 4;
				list.Add(_item64);
			}
			if (waveCount >= 1)
			{
				DB_DayRefresh _item65 = new DB_DayRefresh();
				CompleteData(ref _item65, _day);
				_item65.RefreshTime = 1f;
				_item65.RefreshCount = 1;
				_item65.WaveNum = 1;
				_item65.EnemyId = 5;
				list.Add(_item65);
				DB_DayRefresh _item66 = new DB_DayRefresh();
				CompleteData(ref _item66, _day);
				_item66.RefreshTime = 1f;
				_item66.RefreshCount = 1;
				_item66.WaveNum = 1;
				_item66.EnemyId = 6;
				list.Add(_item66);
				DB_DayRefresh _item67 = new DB_DayRefresh();
				CompleteData(ref _item67, _day);
				_item67.RefreshTime = 1f;
				_item67.RefreshCount = 1;
				_item67.WaveNum = 1;
				_item67.EnemyId = 3;
				list.Add(_item67);
				DB_DayRefresh _item68 = new DB_DayRefresh();
				CompleteData(ref _item68, _day);
				_item68.RefreshTime = 1f;
				_item68.RefreshCount = 1;
				_item68.WaveNum = 1;
				_item68.EnemyId = 4;
				list.Add(_item68);
			}
			break;
		// Tier 7 covers days 18 to 20 and swaps enemy 3 for enemy 7 in the third slot. That leaves
		// enemy 4 as the only id carried over from tier 4.
		case 7:
			if (waveCount >= 4)
			{
				DB_DayRefresh _item69 = new DB_DayRefresh();
				CompleteData(ref _item69, _day);
				_item69.RefreshTime = 30f;
				_item69.RefreshCount = 3;
				_item69.WaveNum = 4;
				_item69.EnemyId = 5;
				list.Add(_item69);
				DB_DayRefresh _item70 = new DB_DayRefresh();
				CompleteData(ref _item70, _day);
				_item70.RefreshTime = 30f;
				_item70.RefreshCount = 3;
				_item70.WaveNum = 4;
				_item70.EnemyId = 6;
				list.Add(_item70);
				DB_DayRefresh _item71 = new DB_DayRefresh();
				CompleteData(ref _item71, _day);
				_item71.RefreshTime = 30f;
				_item71.RefreshCount = 2;
				_item71.WaveNum = 4;
				_item71.EnemyId = 7;
				list.Add(_item71);
				DB_DayRefresh _item72 = new DB_DayRefresh();
				CompleteData(ref _item72, _day);
				_item72.RefreshTime = 30f;
				_item72.RefreshCount = 2;
				_item72.WaveNum = 4;
				_item72.EnemyId = 4;
				list.Add(_item72);
			}
			if (waveCount >= 3)
			{
				DB_DayRefresh _item73 = new DB_DayRefresh();
				CompleteData(ref _item73, _day);
				_item73.RefreshTime = 20f;
				_item73.RefreshCount = 2;
				_item73.WaveNum = 3;
				_item73.EnemyId = 5;
				list.Add(_item73);
				DB_DayRefresh _item74 = new DB_DayRefresh();
				CompleteData(ref _item74, _day);
				_item74.RefreshTime = 20f;
				_item74.RefreshCount = 2;
				_item74.WaveNum = 3;
				_item74.EnemyId = 6;
				list.Add(_item74);
				DB_DayRefresh _item75 = new DB_DayRefresh();
				CompleteData(ref _item75, _day);
				_item75.RefreshTime = 20f;
				_item75.RefreshCount = 2;
				_item75.WaveNum = 3;
				_item75.EnemyId = 7;
				list.Add(_item75);
				DB_DayRefresh _item76 = new DB_DayRefresh();
				CompleteData(ref _item76, _day);
				_item76.RefreshTime = 20f;
				_item76.RefreshCount = 2;
				_item76.WaveNum = 3;
				_item76.EnemyId = 4;
				list.Add(_item76);
			}
			if (waveCount >= 2)
			{
				DB_DayRefresh _item77 = new DB_DayRefresh();
				CompleteData(ref _item77, _day);
				_item77.RefreshTime = 10f;
				_item77.RefreshCount = 2;
				_item77.WaveNum = 2;
				_item77.EnemyId = 5;
				list.Add(_item77);
				DB_DayRefresh _item78 = new DB_DayRefresh();
				CompleteData(ref _item78, _day);
				_item78.RefreshTime = 10f;
				_item78.RefreshCount = 2;
				_item78.WaveNum = 2;
				_item78.EnemyId = 6;
				list.Add(_item78);
				DB_DayRefresh _item79 = new DB_DayRefresh();
				CompleteData(ref _item79, _day);
				_item79.RefreshTime = 10f;
				_item79.RefreshCount = 1;
				_item79.WaveNum = 2;
				_item79.EnemyId = 7;
				list.Add(_item79);
				DB_DayRefresh _item80 = new DB_DayRefresh();
				CompleteData(ref _item80, _day);
				_item80.RefreshTime = 10f;
				_item80.RefreshCount = 1;
				_item80.WaveNum = 2;
				_item80.EnemyId = 4;
				list.Add(_item80);
			}
			if (waveCount >= 1)
			{
				DB_DayRefresh _item81 = new DB_DayRefresh();
				CompleteData(ref _item81, _day);
				_item81.RefreshTime = 1f;
				_item81.RefreshCount = 1;
				_item81.WaveNum = 1;
				_item81.EnemyId = 5;
				list.Add(_item81);
				DB_DayRefresh _item82 = new DB_DayRefresh();
				CompleteData(ref _item82, _day);
				_item82.RefreshTime = 1f;
				_item82.RefreshCount = 1;
				_item82.WaveNum = 1;
				_item82.EnemyId = 6;
				list.Add(_item82);
				DB_DayRefresh _item83 = new DB_DayRefresh();
				CompleteData(ref _item83, _day);
				_item83.RefreshTime = 1f;
				_item83.RefreshCount = 1;
				_item83.WaveNum = 1;
				_item83.EnemyId = 7;
				list.Add(_item83);
				DB_DayRefresh _item84 = new DB_DayRefresh();
				CompleteData(ref _item84, _day);
				_item84.RefreshTime = 1f;
				_item84.RefreshCount = 1;
				_item84.WaveNum = 1;
				_item84.EnemyId = 4;
				list.Add(_item84);
			}
			break;
		// Because the tier is clamped, tier 8 covers day 21 and every later day. It replaces enemy
		// 4 with enemy 8, so its entries use only ids 5 to 8, and a day-30 list has the same shape
		// as a day-21 list except for its stat additions.
		case 8:
			if (waveCount >= 4)
			{
				DB_DayRefresh _item85 = new DB_DayRefresh();
				CompleteData(ref _item85, _day);
				_item85.RefreshTime = 30f;
				_item85.RefreshCount = 3;
				_item85.WaveNum = 4;
				_item85.EnemyId = 5;
				list.Add(_item85);
				DB_DayRefresh _item86 = new DB_DayRefresh();
				CompleteData(ref _item86, _day);
				_item86.RefreshTime = 30f;
				_item86.RefreshCount = 3;
				_item86.WaveNum = 4;
				_item86.EnemyId = 6;
				list.Add(_item86);
				DB_DayRefresh _item87 = new DB_DayRefresh();
				CompleteData(ref _item87, _day);
				_item87.RefreshTime = 30f;
				_item87.RefreshCount = 2;
				_item87.WaveNum = 4;
				_item87.EnemyId = 7;
				list.Add(_item87);
				DB_DayRefresh _item88 = new DB_DayRefresh();
				CompleteData(ref _item88, _day);
				_item88.RefreshTime = 30f;
				_item88.RefreshCount = 2;
				_item88.WaveNum = 4;
				_item88.EnemyId = 8;
				list.Add(_item88);
			}
			if (waveCount >= 3)
			{
				DB_DayRefresh _item89 = new DB_DayRefresh();
				CompleteData(ref _item89, _day);
				_item89.RefreshTime = 20f;
				_item89.RefreshCount = 2;
				_item89.WaveNum = 3;
				_item89.EnemyId = 5;
				list.Add(_item89);
				DB_DayRefresh _item90 = new DB_DayRefresh();
				CompleteData(ref _item90, _day);
				_item90.RefreshTime = 20f;
				_item90.RefreshCount = 2;
				_item90.WaveNum = 3;
				_item90.EnemyId = 6;
				list.Add(_item90);
				DB_DayRefresh _item91 = new DB_DayRefresh();
				CompleteData(ref _item91, _day);
				_item91.RefreshTime = 20f;
				_item91.RefreshCount = 2;
				_item91.WaveNum = 3;
				_item91.EnemyId = 7;
				list.Add(_item91);
				DB_DayRefresh _item92 = new DB_DayRefresh();
				CompleteData(ref _item92, _day);
				_item92.RefreshTime = 20f;
				_item92.RefreshCount = 2;
				_item92.WaveNum = 3;
				_item92.EnemyId = 8;
				list.Add(_item92);
			}
			if (waveCount >= 2)
			{
				DB_DayRefresh _item93 = new DB_DayRefresh();
				CompleteData(ref _item93, _day);
				_item93.RefreshTime = 10f;
				_item93.RefreshCount = 2;
				_item93.WaveNum = 2;
				_item93.EnemyId = 5;
				list.Add(_item93);
				DB_DayRefresh _item94 = new DB_DayRefresh();
				CompleteData(ref _item94, _day);
				_item94.RefreshTime = 10f;
				_item94.RefreshCount = 2;
				_item94.WaveNum = 2;
				_item94.EnemyId = 6;
				list.Add(_item94);
				DB_DayRefresh _item95 = new DB_DayRefresh();
				CompleteData(ref _item95, _day);
				_item95.RefreshTime = 10f;
				_item95.RefreshCount = 1;
				_item95.WaveNum = 2;
				_item95.EnemyId = 7;
				list.Add(_item95);
				DB_DayRefresh _item96 = new DB_DayRefresh();
				CompleteData(ref _item96, _day);
				_item96.RefreshTime = 10f;
				_item96.RefreshCount = 1;
				_item96.WaveNum = 2;
				_item96.EnemyId = 8;
				list.Add(_item96);
			}
			if (waveCount >= 1)
			{
				DB_DayRefresh _item97 = new DB_DayRefresh();
				CompleteData(ref _item97, _day);
				_item97.RefreshTime = 1f;
				_item97.RefreshCount = 1;
				_item97.WaveNum = 1;
				_item97.EnemyId = 5;
				list.Add(_item97);
				DB_DayRefresh _item98 = new DB_DayRefresh();
				CompleteData(ref _item98, _day);
				_item98.RefreshTime = 1f;
				_item98.RefreshCount = 1;
				_item98.WaveNum = 1;
				_item98.EnemyId = 6;
				list.Add(_item98);
				DB_DayRefresh _item99 = new DB_DayRefresh();
				CompleteData(ref _item99, _day);
				_item99.RefreshTime = 1f;
				_item99.RefreshCount = 1;
				_item99.WaveNum = 1;
				_item99.EnemyId = 7;
				list.Add(_item99);
				DB_DayRefresh _item100 = new DB_DayRefresh();
				CompleteData(ref _item100, _day);
				_item100.RefreshTime = 1f;
				_item100.RefreshCount = 1;
				_item100.WaveNum = 1;
				_item100.EnemyId = 8;
				list.Add(_item100);
			}
			break;
		}
		// On boss days the regular entries are cut to six and one boss entry is appended, so the
		// result always has exactly 7 entries when the switch produced at least six. For example,
		// day 6 (tier 3, waveCount 3) starts with 9 entries and ends with 6 plus the boss. Day 12 (tier
		// 5, waveCount 4) starts with 16 and ends the same way.
		if (bossCycleDay == 0)
		{
			// This trims the list to six regular entries. Positions are picked at random, so which
			// waves keep entries changes from call to call, and a wave can lose all of its
			// entries. A list of six or fewer is left whole: on day 0, tier 1 gives 4 entries, and
			// the result has 5.
			while (list.Count > 6)
			{
				// The loop reads Count again on every pass, so each removal draws from the list as
				// it stands after the previous one.
				list.RemoveAt(Random.Range(0, list.Count - 1));
			}
			// The boss entry is added after the trimming, so the loop above never removes it. It
			// still gets the same day-scaled additions as the regular entries.
			DB_DayRefresh _item101 = new DB_DayRefresh();
			CompleteData(ref _item101, _day);
			_item101.RefreshTime = 30f;
			_item101.RefreshCount = 1;
			// The boss joins the last wave of the day: wave 3 when waveCount is 3 and wave 4 when
			// it is 4. On day 0 (tier 1, waveCount 4) the boss gets wave 4, while the regular
			// entries use only waves 1 and 2.
			_item101.WaveNum = waveCount;
			_item101.EnemyId = 9;
			list.Add(_item101);
		}
		// The list is new on every call and nothing here keeps a reference to it, so the caller
		// holds the only one.
		return list;
	}

	/// <summary>
	/// Sets Day and the six stat additions from the day alone. It leaves RefreshTime, RefreshCount,
	/// WaveNum and EnemyId untouched, so each caller sets those after this call without overwriting
	/// anything. The ref parameter makes the writes land in the caller's variable whether
	/// DB_DayRefresh is a class or a struct.
	/// </summary>
	private void CompleteData(ref DB_DayRefresh entry, int _day)
	{
		// Health, gold and experience grow by 0.1 for each day after the first: day 1 gives 0, day
		// 11 gives 1.0 and day 21 gives 2.0. Day 0 gives -0.1, and there is no upper limit.
		float majorAddition = (_day - 1) * 0.1f;
		// Attack, attack speed and move speed grow 20 times more slowly, at 0.005 per day, so day
		// 21 gives 0.1 and day 1 gives 0.
		float minorAddition = (_day - 1) * 0.005f;
		entry.AttackAddition = minorAddition;
		entry.AttackSpeedAddition = minorAddition;
		entry.Day = _day;
		entry.ExpAddition = majorAddition;
		entry.GoldAddition = majorAddition;
		entry.HealthAddition = majorAddition;
		entry.MoveSpeedAddition = minorAddition;
	}
}
