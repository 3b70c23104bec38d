/*
 * Sets up one level button with its number, lock, boss marker and earned stars, and starts that
 * level when pressed unless it is locked.
 */
using UnityEngine;

public class UINodeItem : MonoBehaviour 
{
	public GameObject mBoss;
	public GameObject mBJStar1;
	public GameObject mBJStar2;
	public GameObject mBJStar3;
	public GameObject mStar1;
	public GameObject mStar2;
	public GameObject mStar3;
	public GameObject mLock;
	public UILabel mIndex;

	private int mCurrentDay;

	private bool bLock; 
	//闯关节点设置
	public void Init(int index,bool _bLock,bool bBoss,int starNum)
	{
		mCurrentDay = index;
		// The object's name becomes the day number as text.
		gameObject.name=index.ToString();

		mIndex.text=index.ToString();
		if(_bLock)
		{
			mLock.SetActive(true);
		}
		else
		{
			mLock.SetActive(false);
		}

		bLock = _bLock;
		
		if(bBoss)
			mBoss.SetActive(true);
		else
			mBoss.SetActive(false);

		// Values outside 0 to 3 leave the three star objects as they were.
		switch(starNum)
		{
		case 0:
			{
				mStar1.SetActive(false);
				mStar2.SetActive(false);
				mStar3.SetActive(false);
			}
			break;
		case 1:
			{
				mStar1.SetActive(true);
				mStar2.SetActive(false);
				mStar3.SetActive(false);
			}
			break;
		case 2:
			{
				mStar1.SetActive(true);
				mStar2.SetActive(true);
				mStar3.SetActive(false);
			}
			break;
		case 3:
			{
				mStar1.SetActive(true);
				mStar2.SetActive(true);
				mStar3.SetActive(true);
			}
			break;

		}
	}

	//开始游戏
	public void StartGame()
	{
		// A locked item ignores the press; otherwise the day is recorded before the node window
		// closes and play loading starts.
		if (bLock)
						return;
		DayData.SetCurrentDay(mCurrentDay);
		UINode.Instance.Closed();
		UILoading.Instance.LoadPlay();
	}
}
