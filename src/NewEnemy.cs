/*
 * Runs one day of a zombie wave game. On load it picks a scene, music and lighting, reads the
 * day's spawn table, splits it into up to four waves, and spawns each wave once the one before is
 * cleared. Control passes through timed Invoke calls: Start, then InitEnemyData, then
 * FirstWaveZombie one second later, then SetZombieInfo, then RefrshEnemyCheck two seconds after
 * that. RefrshEnemyCheck calls RefreshEnemy, which creates the wave hidden and lets ShowEnemy
 * reveal it. When m_wave empties, RemoveListEnemyWave restarts the chain through DelayShowInfo.
 * m_currentWave, m_wave and the four wave lists are the state these steps share.
 */
using UnityEngine;
using System.Collections.Generic;

public class NewEnemy : MonoBehaviour {

	/// <summary>
	/// Static, so the value survives scene reloads within one run, and the next load can avoid
	/// picking the same scene again.
	/// </summary>
	private static int m_lastSenceIndex = -1;//上一次场景下标
	private static int m_lastMusicIndex = -1;//上一次背景音乐下标

	private int m_dayEnemyCount = 0;//多少波次
	/// <summary>
	/// Copy of m_spawnPoints, filled by InitPositionList.
	/// </summary>
	private List<Transform> m_PList = new List<Transform>();
	private int oldIndex = 0;
	private RoadManager m_roadManager;

	private int m_Test_EnemyId;

	public GameObject m_Night;
	public GameObject[] m_Days;

	private int m_senceId;

	private List<Transform> m_spawnPoints=new List<Transform>();
	private List<DB_RoleRefresh> m_RoleRefresh=new List<DB_RoleRefresh>();

	public List<GameObject> m_sences=new List<GameObject>();//全部的场景

	public List<GameObject> m_Lights=new List<GameObject>();//全部的灯光

	public UISlider m_WaveSlider;//波次进度条
	public UILabel m_WaveLabel;//波次
	public UILabel m_ZombieInfo;//僵尸信息
	public TweenAlpha m_ZombieTwAlpha; 
	public TweenScale m_ZombieTwScale;


	/// <summary>
	/// Holds one entry per spawned enemy, tagged with its wave number. RemoveListEnemyWave removes
	/// one entry per call, and an empty list means the wave is cleared.
	/// </summary>
	private List<int> m_wave=new List<int>();//波次坐标
	/// <summary>
	/// Names the next wave to spawn. RefreshEnemy raises it after spawning, so during play
	/// m_currentWave-1 is the wave on the field.
	/// </summary>
	private int m_currentWave = 1;//当前第几波
	/// <summary>
	/// Starts at 1 and only grows, to the highest WaveNum in the day's table.
	/// </summary>
	private int m_maxWave=1;//最大波数
	/// <summary>
	/// Holds one entry per enemy, so a row with RefreshCount 3 appears three times. m_2Wave to
	/// m_4Wave work the same way.
	/// </summary>
	private List<DB_DayRefresh> m_1Wave=new List<DB_DayRefresh>();
	private List<DB_DayRefresh> m_2Wave=new List<DB_DayRefresh>();
	private List<DB_DayRefresh> m_3Wave=new List<DB_DayRefresh>();
	private List<DB_DayRefresh> m_4Wave=new List<DB_DayRefresh>();

	/// <summary>
	/// Set while a DelayShowInfo call is pending, so repeated empty-list reports within that second
	/// schedule it only once.
	/// </summary>
	private bool bLockInfo = false;//是否锁定显示信息

	private GameObject m_endPos;
	private Vector3 m_TargetPos;
	private Vector3 m_FirstTargetPos;
	private GameObject m_FirstPos;
	/// <summary>
	/// Lane offset counter, kept across waves. Its sequence and range are described in
	/// RefreshEnemy.
	/// </summary>
	private int m_laneSlot = 1;

	private Quaternion m_endQuaternion;
	/// <summary>
	/// Fan angle counter, kept across waves. Each wave wraps it at its own maximum.
	/// </summary>
	private int m_fanStep;
	private Quaternion m_fanRotation;

	private GameObject m_HelpObj;

	private int m_RoadRandom;//出生的两条线路
	private int m_RoadRandomIndex=0;

	/// <summary>
	/// Counts enemies revealed in the current burst. ShowEnemy resets it after a 5 second pause.
	/// </summary>
	private int m_shownInBurst=0;
	private List<GameObject> m_EnemyListShow = new List<GameObject>();
	private float m_EnemyTime;


	void Awake () 
	{
		//随机场景，排除上一次的场景
		int senceIndex = Random.Range(0, m_sences.Count);
		// Re-rolls until the scene differs from the previous load. With a single scene there is
		// nothing else to pick.
		while(senceIndex == m_lastSenceIndex)
		{
			senceIndex = Random.Range(0, m_sences.Count);
		}
		m_lastSenceIndex = senceIndex;

		GameObject go=AssetManager.Instantiate(m_sences[senceIndex]);

		// The camera is given the scene number as 1-based, so scene index 0 is passed as 1.
		GameObject.Find("Touch").GetComponent<CameraMove>().Set(senceIndex+1);

		//设置背景音乐，排除上一次的音乐
		int musicRandomIndex = Random.Range(1, 5);		// 加载音乐小类  1,2,3,4
		while(musicRandomIndex == m_lastMusicIndex)
		{
			musicRandomIndex = Random.Range(1, 5);
		}
		m_lastMusicIndex = musicRandomIndex;

		AudioManager.Instance.PlayeMusicByPath(go, "Audio/BackgroundMusic/sence0" + musicRandomIndex, true, 0.5f);

		// Spawn points are the direct children of the scene's "bron_points" object. StartRefresh
		// later copies this list.
		Transform bronPoints=go.transform.FindChild("bron_points");

		m_spawnPoints.Clear();
		for(int i=0;i<bronPoints.childCount;i++)
		{
			m_spawnPoints.Add(bronPoints.GetChild(i));     
		}

		m_roadManager=go.GetComponent<RoadManager>();
		
		m_endPos=m_roadManager.m_EndPos;
		// Must run before any RefreshEnemy call, because spawning reads m_leftSecondRoad,
		// m_RightSecondRoad and m_BossBirth from this manager.
		m_roadManager.FindRoad();

		m_Test_EnemyId=PlayerPrefs.GetInt("ZombieType", 0);

		ReloadDay();

		m_RoadRandom=Random.Range(2,3);
	}

	private void ReloadDay()
	{
		// TimeDay is stored in PlayerPrefs and cycles 0, 1, 2, 0. A value of 0 loads the fixed
		// night prefab and 1 or 2 load a random light, so every third load is night.
		int timeDay=PlayerPrefs.GetInt("TimeDay",0);
		if(timeDay==0)
		{
			AssetManager.Instantiate("Prefab/leve_sences/sky&light/Night 01A");
		}
		else
		{
			int lightIndex = Random.Range(0, m_Lights.Count);		//随机获取灯光信息
			AssetManager.Instantiate(m_Lights[lightIndex]);
		}
		timeDay++;
		if(timeDay>2)
		{
		    timeDay=0;
		}
		
		PlayerPrefs.SetInt("TimeDay",timeDay);
	}

	// Use this for initialization
	void Start () 
	{
		m_ZombieInfo.gameObject.SetActive(false);
		ZombieBase.mList.Clear();
		StartRefresh();
	}

	//开启刷怪进程
	public void StartRefresh()
	{
		// Copies m_spawnPoints, so it must run after Awake has filled m_spawnPoints. Unity runs Start after Awake.
		InitPositionList();
		InitEnemyData();
	}

	//解析波次数据
	private void InitEnemyData()
	{
		// Rebuilds all wave data from the day's table. Each row goes into the list for its
		// WaveNum, repeated RefreshCount times. A row whose WaveNum is outside 1 to 4 still raises
		// m_maxWave but is neither queued nor counted.
		List<DB_DayRefresh> dayRefresh = EnemyBorthRule.Instance.GetDayEnemyList();
		
		m_wave.Clear();
		m_dayEnemyCount = 0;
		m_1Wave.Clear();
		m_2Wave.Clear();
		m_3Wave.Clear();
		m_4Wave.Clear();
		m_dayEnemyCount=0;

		foreach (DB_DayRefresh role in dayRefresh)
		{
			if(m_maxWave<role.WaveNum)
			{
				m_maxWave=role.WaveNum;
			}

			switch(role.WaveNum)
			{
				case 1:
					for (int j = 0; j < role.RefreshCount; j++)    //根据刷新数量循环
					{
						m_1Wave.Add(role);
						m_dayEnemyCount+=1;
					}
					break;
				case 2:
					for (int j = 0; j < role.RefreshCount; j++)    //根据刷新数量循环
					{
						m_2Wave.Add(role);
						m_dayEnemyCount+=1;
					}
					break;
				case 3:
					for (int j = 0; j < role.RefreshCount; j++)    //根据刷新数量循环
					{
						m_3Wave.Add(role);
						m_dayEnemyCount+=1;
					}
					break;
				case 4:
					for (int j = 0; j < role.RefreshCount; j++)    //根据刷新数量循环
					{
						m_4Wave.Add(role);
						m_dayEnemyCount+=1;
					}
					break;
			}		
		}

		// The total counts only rows queued into waves 1 to 4.
		DayData.SetTotalDayEnemyNum(m_dayEnemyCount);

		m_WaveSlider.value = 0;
		m_WaveLabel.text="WAVE 1";

		// Waits one second before the first banner. The rest of the wave chain follows from it.
		Invoke("FirstWaveZombie", 1.0f);
	}

	private void FirstWaveZombie()
	{
		m_ZombieInfo.gameObject.SetActive(true);
		string itemInfo = string.Empty;
		// m_currentWave is still 1 here, so a day with only one wave shows "FINAL WAVE!" at once.
		if (m_currentWave < m_maxWave)
		{
			itemInfo = "THEY ARE COMING!";            
		}
		else
		{
			itemInfo = "FINAL WAVE!";
		}
		SetZombieInfo(itemInfo);
	}

	/// <summary>
	/// 更新波次进度条
	/// </summary>
	public void UpdateWaveSlider()
	{
		switch(m_maxWave)
		{
			case 1:
				m_WaveSlider.value = (float)DayData.GetCurrentDayEnemyNum() / DayData.GetTotalDayEnemyNum();
				break;
			case 2:
				if((m_currentWave -1) == 1)
				{
					m_WaveSlider.value = (float)DayData.GetCurrentDayEnemyNum() / m_1Wave.Count * 0.5f;
				}
				else if((m_currentWave -1) == 2)
				{
					m_WaveSlider.value = (float)(DayData.GetCurrentDayEnemyNum() - m_1Wave.Count) / m_2Wave.Count * 0.5f + 0.5f;
				}
				break;
			case 3:
				if((m_currentWave -1) == 1)
				{
					m_WaveSlider.value = (float)DayData.GetCurrentDayEnemyNum() / m_1Wave.Count * 0.333333f;
				}
				else if((m_currentWave -1) == 2)
				{
					m_WaveSlider.value = (float)(DayData.GetCurrentDayEnemyNum() - m_1Wave.Count) / m_2Wave.Count * 0.333333f + 0.333333f;
				}
				else if((m_currentWave -1) == 3)
				{
					m_WaveSlider.value = (float)(DayData.GetCurrentDayEnemyNum() - (m_1Wave.Count + m_2Wave.Count)) / m_3Wave.Count * 0.333333f + 0.666666f;
				}
				break;
			case 4:
				if((m_currentWave -1) == 1)
				{
					m_WaveSlider.value = (float)DayData.GetCurrentDayEnemyNum() / m_1Wave.Count * 0.25f;
				}
				else if((m_currentWave -1) == 2)
				{
					m_WaveSlider.value = (float)(DayData.GetCurrentDayEnemyNum() - m_1Wave.Count) / m_2Wave.Count * 0.25f + 0.25f;
				}
				else if((m_currentWave -1) == 3)
				{
					m_WaveSlider.value = (float)(DayData.GetCurrentDayEnemyNum() - (m_1Wave.Count + m_2Wave.Count)) / m_3Wave.Count * 0.25f + 0.5f;
				}
				else if((m_currentWave -1) == 4)
				{
					m_WaveSlider.value = (float)(DayData.GetCurrentDayEnemyNum() - (m_1Wave.Count + m_2Wave.Count + m_3Wave.Count)) / m_4Wave.Count * 0.25f + 0.75f;
				}
				break;
		}
	}

	/// <summary>
	/// 删除对应波次
	/// </summary>
	public void RemoveListEnemyWave(int _wave)
	{
		for (int i = 0; i < m_wave.Count; i++)
		{
			if(m_wave[i] == _wave)
			{
				m_wave.RemoveAt(i);
				break;
			}
		}


		// Acts only when the field is clear and waves remain. m_currentWave-1 is the wave just
		// finished, so after the last wave nothing is scheduled.
		if (m_wave.Count == 0 && (m_currentWave-1) < m_maxWave)
		{
			if(bLockInfo == true)
			{
				return;
			}
			bLockInfo = true;
			Invoke("DelayShowInfo", 1.0f);
		}
	}

	void PlayEffectMusic()
	{
		// The int overload of Random.Range gives a start delay of 0 to 5 seconds, after which an
		// idle sound repeats every 3 seconds.
		int delay = UnityEngine.Random.Range(0, 6);
		InvokeRepeating("RandomEffect", delay, 3);
	}

	public void RandomEffect() 
	{	
		// Random.Range(1, 10) picks a clip number from 1 to 9.
		string itemPath = "audio/Zombies/zombi_idle" + Random.Range(1, 10);
		AudioManager.Instance.PlayeSoundByPath(gameObject, itemPath);
	}

	private void PlayDeathEffect()
	{
		string itemPath = "audio/Zombies/zbs_death_1";
		AudioManager.Instance.PlayeSoundByPath(gameObject, itemPath);
	}

	private void PlayAttackEffect()
	{
		string itemPath = "audio/Zombies/zombi_attack_1";
		AudioManager.Instance.PlayeSoundByPath(gameObject, itemPath);
	}

	/// <summary>
	/// Switches on the wave just finished and shows a banner for the next one. The final wave
	/// always gets "FINAL WAVE!". With 3 waves, clearing wave 1 shows "COMING AGAIN!!" and clearing
	/// wave 2 shows "FINAL WAVE!". Case 3 is reached only on four-wave days.
	/// </summary>
	private void DelayShowInfo()
	{
		string itemInfo = string.Empty;
		
		switch(m_currentWave-1)
		{
			case 1:
				if (m_currentWave < m_maxWave)
                {
                 	 itemInfo = "COMING AGAIN!!";
                }
            	else
           	    {
                	itemInfo = "FINAL WAVE!";
					AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/EventSound/bigwave");
            	}
				SetZombieInfo(itemInfo);
				break;
			case 2:
				if (m_currentWave < m_maxWave)
                {
                 	 itemInfo = "A HUGE WAVE ... !!!";
					AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/EventSound/bigwave");
                }
            	else
           	    {
                	itemInfo = "FINAL WAVE!";
					AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/EventSound/bigwave");
            	}
				SetZombieInfo(itemInfo);
				break;
			case 3:
				itemInfo = "FINAL WAVE!";
				AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/EventSound/bigwave");
				SetZombieInfo(itemInfo);
				break;
		}

		// Releases the lock for the next empty-list report. SetZombieInfo has already scheduled
		// the next spawn.
		bLockInfo = false;
	}

	/// <summary>
	/// Restarts both tweens from the beginning so the banner animates again each time. It then
	/// schedules the spawn check 2 seconds later, so every banner leads to one spawn attempt.
	/// </summary>
	private void SetZombieInfo(string _info)
	{
		m_ZombieInfo.text = _info;
		m_ZombieTwAlpha.ResetToBeginning ();
		m_ZombieTwAlpha.PlayForward ();
		m_ZombieTwScale.ResetToBeginning ();
		m_ZombieTwScale.PlayForward ();
		RandomEffect();
		Invoke("RefrshEnemyCheck", 2.0f);
	}

	/// <summary>
	/// Runs every second once RefreshEnemy starts it. It reveals up to 5 hidden enemies, one per
	/// tick. After that it waits until more than 5 seconds have passed since the last reveal, then
	/// starts a new burst. Example: reveals at 0.02 to 4.02 seconds, the counter resets at 10.02
	/// and the next reveal comes at 11.02. It cancels itself when the queue is empty.
	/// </summary>
	private void ShowEnemy()
	{
		if(m_EnemyListShow.Count>0 && m_shownInBurst<5)
		{
			m_shownInBurst++;
			m_EnemyListShow[0].SetActive(true);
			m_EnemyListShow.RemoveAt(0);
			m_EnemyTime=Time.time;
		}
		else if (m_EnemyListShow.Count > 0) 
		{
			if(Time.time-m_EnemyTime>5f)
			{
				m_shownInBurst=0;
			}
		}
		else
		{
			CancelInvoke("ShowEnemy");
		}
	}

	private void RefrshEnemyCheck()
	{
		// Spawns only if every enemy of the previous wave has been removed from m_wave.
		if(m_wave.Count==0)
		{
			RefreshEnemy();
		}
	}

	private void RefreshEnemy()
	{
		// Helper object created once at the end point. It is only rotated to get a fanned forward
		// vector for each enemy's final target.
		if (m_HelpObj == null)
		{
			m_HelpObj = new GameObject ("Help");
			m_HelpObj.transform.position = m_endPos.transform.position;
		}
		
		// Each case repeats one pattern with wider lane and fan ranges. A non-boss role takes the
		// next fan angle and lane slot. Its spawn point comes from RandomPosition, and its first
		// target is the nearer second road node plus a lateral offset. The enemy is then created
		// hidden, queued for ShowEnemy, and recorded in m_wave.
		if (m_currentWave <= m_maxWave)
		{
			switch(m_currentWave)
			{
				case 1:
					m_WaveLabel.text = "WAVE 1";
					foreach (DB_DayRefresh role in m_1Wave)
					{
						// m_laneSlot walks 1, 2, -2, -1, 1 and skips 0, which is kept for the
						// boss. It gives a lateral offset at the first road node. The wave 1 range
						// is -2 to 2 at scale 1. Later waves widen the range but scale it by
						// 0.666666, 0.5 and 0.4, so the offset always stays within 2 units.
						if(m_laneSlot == 0)
						{
							m_laneSlot += 1;
						}
						if(role.EnemyId == 9)			// 如果是boss角色，强制直接处理
						{
							m_laneSlot = 0;
						}
						else
						{
							if(m_laneSlot > 2)
							{
								m_laneSlot = -2;
							}
						}
						// m_fanStep steps 0 to 3, giving angles of -90, -30, 30 and 90
						// degrees. Targets fan over a half circle 2 units around the end point.
						// Later waves use 6, 8 and 10 steps over the same -90 to 90 degree span,
						// for example 180/7 ≈ 25.714285 degrees in wave 3. The boss faces straight
						// ahead.
						if(m_fanStep > 3)
						{
							m_fanStep = 0;
						}
						m_endQuaternion = m_endPos.transform.rotation;

						m_fanRotation = new Quaternion ();
						if(role.EnemyId == 9)			// 如果是boss角色，强制直接处理
						{
							m_fanRotation.eulerAngles = new Vector3 (0, 0, 0);
						}
						else
						{
							m_fanRotation.eulerAngles = new Vector3 (0, (60 * m_fanStep) - 90, 0);
						}

						m_HelpObj.transform.rotation = m_endQuaternion * m_fanRotation;
						m_TargetPos = m_HelpObj.transform.forward * 2 + m_endPos.transform.position;
						
						//刷新出生地点         Transform 重新赋值
						Transform rolePosition = RandomPosition(role.EnemyId);       	
						
						//计算两条路线哪一个近
						if(Vector3.Distance(rolePosition.position, m_roadManager.m_leftSecondRoad.transform.position) > Vector3.Distance(rolePosition.position, m_roadManager.m_RightSecondRoad.transform.position))
						{
							m_FirstPos=m_roadManager.m_RightSecondRoad;
						}
						else
						{
							m_FirstPos=m_roadManager.m_leftSecondRoad;
						}
						m_FirstTargetPos=m_FirstPos.transform.right * m_laneSlot+m_FirstPos.transform.position;

						m_laneSlot+=1;
						m_fanStep += 1;
						// Both targets are computed from the counters before they were incremented
						// above, so this enemy gets the slot and angle just chosen.
						GameObject AI = AvatarManager.Instance.CreateNPC(role.EnemyId, rolePosition, m_FirstTargetPos, role, this, m_TargetPos);
					    AI.SetActive(false);
						m_EnemyListShow.Add(AI);
						m_wave.Add(m_currentWave);	//顺序之后
					}
					InvokeRepeating("ShowEnemy", 0.02f, 1);
					m_currentWave+=1;			//顺序在前
					break;
				case 2:
					m_WaveLabel.text = "WAVE 2";
					// m_laneSlot and m_fanStep carry over from wave 1. The first wave 2 enemy
					// resumes the old sequence, within the range -3 to 3 and 0 to 5 steps.
					foreach (DB_DayRefresh role in m_2Wave)
					{
						if(m_laneSlot==0)
						{
							m_laneSlot+=1;
						}
						if(role.EnemyId == 9)			// 如果是boss角色，强制直接处理
						{
							m_laneSlot = 0;
						}
						else
						{
							if(m_laneSlot > 3)
							{
								m_laneSlot = -3;
							}
						}
						if(m_fanStep > 5)
						{
							m_fanStep = 0;
						}
						m_endQuaternion = m_endPos.transform.rotation;

						m_fanRotation = new Quaternion ();
						if(role.EnemyId == 9)			// 如果是boss角色，强制直接处理
						{
							m_fanRotation.eulerAngles = new Vector3 (0, 0, 0);
						}
						else
						{
							// Steps 0 to 5 at 36 degrees give -90, -54, -18, 18, 54 and 90.
							m_fanRotation.eulerAngles = new Vector3 (0, (36 * m_fanStep) - 90, 0);
						}		
						
						
						m_HelpObj.transform.rotation = m_endQuaternion * m_fanRotation;

						m_TargetPos = m_HelpObj.transform.forward * 2 + m_endPos.transform.position;
						
						//刷新出生地点         Transform 重新赋值
						Transform rolePosition = RandomPosition(role.EnemyId);       	
						
						//计算两条路线哪一个近
						if(Vector3.Distance(rolePosition.position, m_roadManager.m_leftSecondRoad.transform.position) > Vector3.Distance(rolePosition.position, m_roadManager.m_RightSecondRoad.transform.position))
						{
							m_FirstPos=m_roadManager.m_RightSecondRoad;
						}
						else
						{
							m_FirstPos=m_roadManager.m_leftSecondRoad;
						}
						m_FirstTargetPos=m_FirstPos.transform.right * m_laneSlot *0.666666f+m_FirstPos.transform.position;

						m_laneSlot+=1;
						m_fanStep += 1;

						GameObject AI = AvatarManager.Instance.CreateNPC(role.EnemyId, rolePosition, m_FirstTargetPos, role, this, m_TargetPos);
					    AI.SetActive(false);
						m_EnemyListShow.Add(AI);
						m_wave.Add(m_currentWave);	//顺序之后
					}
					InvokeRepeating("ShowEnemy", 0.02f, 1);
					m_currentWave+=1;			//顺序在前
					break;
				case 3:
					m_WaveLabel.text="WAVE 3";
					foreach (DB_DayRefresh role in m_3Wave)
					{
						if(m_laneSlot==0)
						{
							m_laneSlot+=1;
						}
						if(role.EnemyId == 9)			// 如果是boss角色，强制直接处理
						{
							m_laneSlot=0;
						}
						else
						{
							if(m_laneSlot>4)
							{
								m_laneSlot=-4;
							}
						}
						if(m_fanStep>7)
						{
							m_fanStep =0;
						}
						m_endQuaternion = m_endPos.transform.rotation;

						m_fanRotation = new Quaternion ();
						if(role.EnemyId == 9)			// 如果是boss角色，强制直接处理
						{
							m_fanRotation.eulerAngles = new Vector3 (0, 0, 0);
						}
						else
						{
							m_fanRotation.eulerAngles = new Vector3 (0, (25.714285f * m_fanStep) - 90, 0);
						}
						
						
						m_HelpObj.transform.rotation = m_endQuaternion * m_fanRotation;


						m_TargetPos = m_HelpObj.transform.forward * 2 + m_endPos.transform.position;
						
						//刷新出生地点         Transform 重新赋值
						Transform rolePosition = RandomPosition(role.EnemyId);       	

						//计算两条路线哪一个近
						if(Vector3.Distance(rolePosition.position, m_roadManager.m_leftSecondRoad.transform.position) > Vector3.Distance(rolePosition.position, m_roadManager.m_RightSecondRoad.transform.position))
						{
							m_FirstPos=m_roadManager.m_RightSecondRoad;
						}
						else
						{
							m_FirstPos=m_roadManager.m_leftSecondRoad;
						}
						m_FirstTargetPos=m_FirstPos.transform.right * m_laneSlot *0.5f+m_FirstPos.transform.position;

						m_laneSlot+=1;
						m_fanStep+=1;

						GameObject AI = AvatarManager.Instance.CreateNPC(role.EnemyId, rolePosition, m_FirstTargetPos, role, this, m_TargetPos);
					    AI.SetActive(false);
						m_EnemyListShow.Add(AI);
						
						m_wave.Add(m_currentWave);	//顺序之后
					}
					InvokeRepeating("ShowEnemy", 0.02f, 1);
					m_currentWave+=1;			//顺序在前
					break;
				case 4:
					m_WaveLabel.text="WAVE 4";
					foreach (DB_DayRefresh role in m_4Wave)
					{
						if(m_laneSlot == 0)
						{
							m_laneSlot+=1;
						}
						if(role.EnemyId == 9)			// 如果是boss角色，强制直接处理
						{
							m_laneSlot=0;
						}
						else
						{
							if(m_laneSlot>5)
							{
								m_laneSlot=-5;
							}
						}
						if(m_fanStep>9)
						{
							m_fanStep =0;
						}
						m_endQuaternion = m_endPos.transform.rotation;
						
						m_fanRotation = new Quaternion ();
						if(role.EnemyId == 9)			// 如果是boss角色，强制直接处理
						{
							m_fanRotation.eulerAngles = new Vector3 (0, 0, 0);
						}
						else
						{
							// Steps 0 to 9 at 20 degrees run from -90 to 90.
							m_fanRotation.eulerAngles = new Vector3 (0, (20 * m_fanStep) - 90, 0);
						}
						

						m_HelpObj.transform.rotation = m_endQuaternion * m_fanRotation;

						m_TargetPos = m_HelpObj.transform.forward * 2 + m_endPos.transform.position;
						
						//刷新出生地点         Transform 重新赋值
						Transform rolePosition = RandomPosition(role.EnemyId);       	
						
						//计算两条路线哪一个近
						if(Vector3.Distance(rolePosition.position, m_roadManager.m_leftSecondRoad.transform.position) > Vector3.Distance(rolePosition.position, m_roadManager.m_RightSecondRoad.transform.position))
						{
							m_FirstPos=m_roadManager.m_RightSecondRoad;
						}
						else
						{
							m_FirstPos=m_roadManager.m_leftSecondRoad;
						}
						m_FirstTargetPos=m_FirstPos.transform.right * m_laneSlot *0.4f+m_FirstPos.transform.position;

						m_laneSlot+=1;
						m_fanStep += 1;

						GameObject AI = AvatarManager.Instance.CreateNPC(role.EnemyId, rolePosition, m_FirstTargetPos,role, this, m_TargetPos);
					    AI.SetActive(false);
						m_EnemyListShow.Add(AI);

						m_wave.Add(m_currentWave);	//顺序之后
					}
					InvokeRepeating("ShowEnemy", 0.02f, 1);
					m_currentWave+=1;			//顺序在前
					break;
			}
		}
	}
	
	/// <summary>
	/// Returns a spawn transform for an enemy id. Id 9 always uses the boss birth point. Id 6 uses
	/// a random point whose digit is not in m_limitId. Other ids use a random point from the whole
	/// list.
	/// </summary>
	private Transform RandomPosition(int id)
	{
		if(id == 9)			// 如果是boss
		{
			return m_roadManager.m_BossBirth.transform;		// 指向boss出生地点
		}
		int pointIndex;
		if(id == 6)		//僵尸巨人指定出生地点
		{
			pointIndex = Random.Range(0, m_spawnPoints.Count);
			//判定该随机点是否在出生点限制中
			if(m_roadManager.m_limitId != null)
			{
				string pointName=m_spawnPoints[pointIndex].name;
				//截取名称
				int bron = int.Parse(pointName.Substring(4,1));
				// Re-rolls for as long as the point's digit is in m_limitId.
				while(m_roadManager.m_limitId.Contains(bron))
				{
					//重新随机点
					pointIndex=Random.Range (0, m_spawnPoints.Count);
					//截取名称
					pointName=m_spawnPoints[pointIndex].name;
					//截取名称
					bron = int.Parse(pointName.Substring(4,1));
				}
			}
		}
		else
		{
			pointIndex=Random.Range(0,m_spawnPoints.Count);
			if(oldIndex == pointIndex)
			{
				oldIndex+=1;
				if(oldIndex>=m_PList.Count)
				{
					oldIndex=0;
				}
			}
		}
	    
	    return m_spawnPoints[pointIndex];
	}

	/// <summary>
	/// Copies the current spawn points. It must run after Awake has filled m_spawnPoints.
	/// </summary>
	private void InitPositionList()
	{
		m_PList.Clear();
		foreach (Transform _trans in m_spawnPoints)
		{
			m_PList.Add(_trans);
		}
	}

	/// <summary>
	/// Picks a spawn point uniformly, with no id rules or limits.
	/// </summary>
	private Transform RandomRolePosition()
	{
		int pointIndex=Random.Range(0,m_spawnPoints.Count);
	    
	    return m_spawnPoints[pointIndex];
	}
}
