/*
 * Shows the two equipped gun slots as icons. Init reads the "FirstGun" and "SecondGun" keys into
 * mFirstIndex and mSecondIndex, so call it before Load or the Unload methods. The class keeps its
 * own copies of these ids and writes them straight back to PlayerPrefs without calling
 * EquipedManager.
 */
using UnityEngine;

public class UIGunBag : MonoBehaviour {
	public GameObject mTextureObj1;
	public UITexture mTexture1;

	public GameObject mTextureObj2;
	public UITexture mTexture2;

	int mFirstIndex;
	int mSecondIndex;

	public void Init()
	{
		mFirstIndex = PlayerPrefs.GetInt ("FirstGun", 0);
		mSecondIndex = PlayerPrefs.GetInt ("SecondGun", 0);

		// 0 marks an empty slot, and its icon object is hidden. Otherwise the icon path comes from
		// the gun record looked up by id.
		if(mFirstIndex != 0)
		{
			mTextureObj1.SetActive(true);

			DB_GunWeapon gun = UIGoodsData.GetGunById(mFirstIndex);
			mTexture1.mainTexture = AssetManager.InstantiateObject(gun.IconPath) as Texture2D;
		}
		else
		{
			mTextureObj1.SetActive(false);
		}

		if(mSecondIndex != 0)
		{
			mTextureObj2.SetActive(true);

			DB_GunWeapon gun = UIGoodsData.GetGunById(mSecondIndex);
			mTexture2.mainTexture = AssetManager.InstantiateObject(gun.IconPath) as Texture2D;
		}
		else
		{
			mTextureObj2.SetActive(false);
		}
	}

	public void SavaData()
	{
		PlayerPrefs.SetInt ("FirstGun", mFirstIndex);
		PlayerPrefs.SetInt ("SecondGun", mSecondIndex);
	}

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void UnloadFirst()
	{
		// The cleared slot is saved at once, and clearing an empty slot does nothing.
		if (mFirstIndex != 0)
		{
			mTextureObj1.SetActive(false);
			mFirstIndex = 0;

			PlayerPrefs.SetInt ("FirstGun", mFirstIndex);
		}
	}

	public void UnloadSecond()
	{
		if (mSecondIndex != 0)
		{
			mTextureObj2.SetActive(false);
			mSecondIndex = 0;

			PlayerPrefs.SetInt ("SecondGun", mSecondIndex);
		}
	}

	public void Load(int _id)
	{
		// An id already in either slot is ignored. If neither slot is free, nothing changes, but
		// SavaData still rewrites both keys.
		if (mFirstIndex == _id || mSecondIndex == _id) 
		{
			return ;
		}

		if(mFirstIndex == 0)
		{
			mFirstIndex = _id;
			mTextureObj1.SetActive(true);

			DB_GunWeapon gun = UIGoodsData.GetGunById(_id);
			mTexture1.mainTexture = AssetManager.InstantiateObject(gun.IconPath) as Texture2D;

		}
		else if(mSecondIndex == 0)
		{
			mSecondIndex = _id;
			mTextureObj2.SetActive(true);

			DB_GunWeapon gun = UIGoodsData.GetGunById(_id);
			mTexture2.mainTexture = AssetManager.InstantiateObject(gun.IconPath) as Texture2D;
		}
		else
		{

		}

		SavaData ();
	}
}
