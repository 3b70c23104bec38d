/*
 * Holds the player's level, gold, diamonds and experience in static fields, loaded lazily by Init,
 * which most public members call first. The record is saved as JSON in PlayerPrefs under one key.
 * When that key is absent, the player starts at level 1 with nothing. Level rows and daily reward
 * rows from DatabaseManager are cached in dictionaries keyed by level and by id. Each mutator
 * changes the record, refreshes the player bar and message box, and writes the whole record back.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPlayerData {
	private static DB_Player mPlayerData = new DB_Player();
	/// <summary>
	/// 玩家等级数据
	/// </summary>
	private static List<DB_PlayerLevel> mPlayerLevelList = new List<DB_PlayerLevel>();
	/// <summary>
	/// 玩家等级字典
	/// </summary>
	private static Dictionary<int,DB_PlayerLevel> mPlayerLevelDic = new Dictionary<int, DB_PlayerLevel>();
	/// <summary>
	/// 玩家当前等级数据
	/// </summary>
	private static DB_PlayerLevel mPlayerLevelData = new DB_PlayerLevel();
	/// <summary>
	/// 签到玩家初始化数据
	/// </summary>
	private static Dictionary<int,DB_DayGoods> mDayGoods = new Dictionary<int, DB_DayGoods>();
	/// <summary>
	/// The flag is set before loading, so Init runs its body at most once per run, even if loading
	/// fails partway.
	/// </summary>
	private static bool bComplete = false;
	private static void Init() {
		if (!bComplete) {
			bComplete = true;
			/// 读取存储数据
		   string str = PlayerPrefs.GetString( "jia" , string.Empty);
		   if(str == string.Empty)
		   {
			  mPlayerData.Level = 1;
			  mPlayerData.Gold = 0;
			  mPlayerData.Diamonds = 0;
			  mPlayerData.Exp = 0;
		   }
		  else
		   {
			  mPlayerData = LitJson.JsonMapper.ToObject<DB_Player>(str);
		   }
			InitPlayerLevelData();
			InitDayGoods();
		}
	}
	/// <summary>
	/// 初始化签到玩家数据
	/// </summary>
	private static void InitDayGoods() {
		List<DB_DayGoods> _lDayGoods = DatabaseManager.Instance.GetAllDayGoods();
		foreach (DB_DayGoods _goods in _lDayGoods) {
			// When two rows share an id, the first one seen is kept.
			if (!mDayGoods.ContainsKey(_goods.Id)) {
				mDayGoods.Add(_goods.Id, _goods);
			}
		}
	}
	/// <summary>
	/// 获取签到玩家初始化数据
	/// </summary>
	/// <returns>The day goods.</returns>
	/// <param name="_day">Day.</param>
	public static DB_DayGoods GetDayGoodsByDay(int _day) {
		Init();
		if (mDayGoods.ContainsKey(_day)) {
			return mDayGoods[_day];
		}
		return null;
	}
	/// <summary>
	/// 初始化玩家等级数据
	/// </summary>
	private static void InitPlayerLevelData() {
		mPlayerLevelList = DatabaseManager.Instance.GetAllPlayerLevel();
		foreach (DB_PlayerLevel _data in mPlayerLevelList) {
			// The level rows must have distinct Level values and must include the saved level.
			// Otherwise Add or the indexer below throws.
			mPlayerLevelDic.Add(_data.Level, _data);
		}
		mPlayerLevelData = mPlayerLevelDic[mPlayerData.Level];
	}
	
	/// <summary>
	/// 获取当前玩家等级数据
	/// </summary>
	/// <returns>The current level data.</returns>
	public static DB_PlayerLevel GetCurrentLevelData() {
		Init();
		return mPlayerLevelData;
	}
	/// <summary>
	/// 获取玩家level等级数据
	/// </summary>
	/// <returns>The level.</returns>
	/// <param name="_level">Level.</param>
	public static DB_PlayerLevel GetLevel(int _level) {
		Init();
		if (mPlayerLevelDic.ContainsKey(_level)) {
			return mPlayerLevelDic[_level];
		}
		return null;
	}
	/// <summary>
	/// 获取玩家当前等级的最大经验值
	/// </summary>
	/// <returns>The level exp.</returns>
	/// <param name="_level">Level.</param>
	public static int GetLevelExp(int _level) {
		Init();
		// A level with no row yields 0 here.
		DB_PlayerLevel _levelData = GetLevel(_level);
		if (_levelData != null) {
			return _levelData.Exp;
		}
		return 0;
	}
	
	/// <summary>
	/// 测试数据
	/// </summary>
	public static void Test() {
		// Writes memory and the save directly without calling Init. If Init has not run yet, its
		// later load reads this same record back from PlayerPrefs.
		mPlayerData.Level = 100;
		mPlayerData.Gold = 999999999;
		mPlayerData.Diamonds = 999999999;
		mPlayerData.Exp = 0;
		/// 无限金币，无限钻石，100级
		/// 存储数据
		string str = LitJson.JsonMapper.ToJson(mPlayerData);
		PlayerPrefs.SetString( "jia", str );
	}
	/// <summary>
	/// 获取玩家数据
	/// </summary>
	/// <returns>The player data.</returns>
	public static DB_Player GetPlayerData() {
		Init();
		return mPlayerData;
	}
	/// <summary>
	/// 数据存储
	/// </summary>
	public static void SavaData() {
		Init();
		string str = LitJson.JsonMapper.ToJson(mPlayerData);
		PlayerPrefs.SetString( "jia", str );
	}
	/// <summary>
	/// 金钱操作
	/// </summary>
	/// <param name="_money">Money.</param>
	public static void AddGold(int _money) {
		Init();
		mPlayerData.Gold += _money;
		UIPlayer.Instance.UpdataUI();//更新
		// Zero and negative amounts both go to DelMoney, and a negative amount is passed through
		// still negative.
		if (_money > 0) {
			UIMessageBox.Instance.AddMoney(_money);
		}
		else {
			UIMessageBox.Instance.DelMoney(_money);
		}
		SavaData();
	}
	/// <summary>
	/// 钻石操作
	/// </summary>
	/// <param name="_money">Money.</param>
	public static void AddDiamonds(int _money) {
		Init();
		mPlayerData.Diamonds += _money;
		UIPlayer.Instance.UpdataUI();
		if (_money > 0) {
			UIMessageBox.Instance.AddDiamond(_money);
		}
		else {
			UIMessageBox.Instance.DelDiamond(_money);
		}
		SavaData();
	}
	/// <summary>
	/// 加经验
	/// </summary>
	/// <param name="_exp">Exp.</param>
	public static void AddExp(int _exp) {
		Init();
		// Level 100 is the cap. At or above it, the experience is ignored and nothing is saved.
		if (mPlayerData.Level >= 100) {
			return;
		}
		mPlayerData.Exp += _exp;
		UIMessageBox.Instance.AddExp(_exp);
		// At most one level is gained per call. Example: with 90 of 100 needed and 150 added, Exp
		// becomes 240, then 140 after the subtraction, and the level rises by one even if 140
		// exceeds the next threshold. A level with no row has a threshold of 0, so any gain levels
		// up.
		if (mPlayerData.Exp >= GetLevelExp( mPlayerData.Level )) {
			mPlayerData.Exp -= GetLevelExp( mPlayerData.Level );
			mPlayerData.Level++;
			mPlayerLevelData = GetLevel( mPlayerData.Level );
			UIPlayer.Instance.UpdataUI();//更新
			UIMessageBox.Instance.ShowLevelUp();
			UIPlay.Instance.ui.LevelUp();
			ShowUnlock.CheckUnlock();
		}
		AudioManager.Instance.PlayeSoundByPath(GameObject.Find("Npc"),"Audio/EventSound/xp",false,0.5f);
		SavaData();
	}
	/// <summary>
	/// 改变等级
	/// </summary>
	/// <param name="_levels">Levels.</param>
	public static void AddLevel(int _levels) {
		Init();
		mPlayerData.Level += _levels;
		// GetLevel returns null for a level with no row, and that null becomes the current level
		// data.
		mPlayerLevelData = GetLevel( mPlayerData.Level );
		UIPlayer.Instance.UpdataUI();//更新
		SavaData();
	}
	//各获取函数
	public static int GetGold() {
		Init();
		return mPlayerData.Gold;
	}
	
	public static int GetDiamonds() {
		Init();
		return mPlayerData.Diamonds;
	}
	
	public static int GetExp() {
		Init();
		return mPlayerData.Exp;
	}
	
	public static int GetLevel() {
		Init();
		return mPlayerData.Level;
	}
}
