/*
 * Builds the level grid for one chapter of 25 days. On start it reads the stored chapter from
 * DayData. Every chapter change destroys the old items, stores the new chapter and creates 25
 * fresh items from the day and goods data.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
public class UINodeWindow : MonoBehaviour 
{
	public GameObject mParent;
	public UISprite mTopIcon;
	public UIGrid mGrid;
	private List<GameObject> mItemList=new List<GameObject>();
	// Use this for initialization
	void Start () 
	{
		int currentNode=DayData.GetCurrentNode();
		ChangeNodeIndex(currentNode);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	#region 关卡节点
	//初始化关卡节点
	public void Init()
	{
	}
	//关闭关卡节点
	public void Close()
	{
		Destroy (this.gameObject);
	}
	#endregion

	#region 更新关卡值
	//选择不同的关卡
	public void ChangeNodeIndex(GameObject _obj)
	{
		// The object's name must be a whole number, or int.Parse throws.
		int _index=int.Parse(_obj.name);
		ChangeNodeIndex (_index);
	}

	public void ChangeNodeIndex(int _index)
	{
		// Chapters outside 1 to 4 keep the current top icon.
		switch (_index) 
		{
		case 1:
			mTopIcon.spriteName="stage1";
			break;
		case 2:
			mTopIcon.spriteName="stage2";
			break;
		case 3:
			mTopIcon.spriteName="stage3";
			break;
		case 4:
			mTopIcon.spriteName="stage4";
			break;
		}

		foreach (GameObject obj in mItemList) 
		{
			Destroy(obj);
		}
		mItemList.Clear ();
		
		DayData.SetCurrentNode(_index);
		//初始化关卡节点
		for (int i=0;i<25; i++) 
		{
			GameObject tmpObj=AssetManager.InstantiateHaveParent("Prefab/UI/Item",mParent);
			mItemList.Add(tmpObj);

			tmpObj.transform.localPosition=Vector3.zero;
			UINodeItem tmpItem=tmpObj.GetComponent<UINodeItem>();
			
			// Days run on consecutively from chapter to chapter; chapter 2 with i 0 gives day 26,
			// and with i 24 gives day 50.
			int day=(_index-1)*25+(i+1);
			
			DB_DayInfo dayInfo=DayData.GetDayInfo(day);

			DB_DayGoods dayGoods=UIPlayerData.GetDayGoodsByDay(day);
			
			bool b_boss=false;
			if(dayGoods.BossFlag==1)
			{
				b_boss=true;
			}
			else
			{
				b_boss= false;
			}
			bool b_lock=false;
			if(dayInfo.Lock==1)
			{
				b_lock= true;
			}
			else
			{
				b_lock=false;
			}

			tmpItem.Init(day,b_lock,b_boss,dayInfo.StarNum);
		}
		// Destroy only takes effect at the end of the frame, so the grid is laid out a moment
		// later, once the old items are gone.
		Invoke("Reposition",0.02f);
	}

	private void Reposition()
	{
		mGrid.Reposition();
	}
	#endregion
}
