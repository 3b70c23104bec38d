/*
 * Shows and saves two melee weapon slots, each holding a weapon id under the PlayerPrefs keys
 * FirstMelee and SecondMelee, where 0 means an empty slot. Init reads both keys and shows each
 * slot's icon or hides the slot. Load fills the first empty slot and writes both keys. The Unload
 * methods clear one slot and write only its key. Load and the Unload methods act on the fields,
 * which stay 0 until Init reads the saved ids.
 */
using UnityEngine;

public class UIMeleeBag : MonoBehaviour {
    public GameObject mTextureObj1;
    public UITexture mTexture1;

    public GameObject mTextureObj2;
    public UITexture mTexture2;
    
    int mFirstIndex = 0;
    int mSecondIndex = 0;
	public void Init()
    {
        mFirstIndex = PlayerPrefs.GetInt("FirstMelee",0);
        mSecondIndex = PlayerPrefs.GetInt("SecondMelee",0);
        if (mFirstIndex!=0)
        {
            mTextureObj1.SetActive(true);
            DB_MeleeWeapon melee1 = UIGoodsData.GetMeleeById(mFirstIndex);
            mTexture1.mainTexture = AssetManager.InstantiateObject(melee1.IconPath) as Texture2D;
        }
        else
        {
            mTextureObj1.SetActive(false);
        }
        if (mSecondIndex!=0)
        {
            mTextureObj2.SetActive(true);
            DB_MeleeWeapon melee2 = UIGoodsData.GetMeleeById(mSecondIndex);
            mTexture2.mainTexture = AssetManager.InstantiateObject(melee2.IconPath) as Texture2D;
        }
        else
        {
            mTextureObj2.SetActive(false);
        }
    }

    public void SavaData()
    {
        PlayerPrefs.SetInt("FirstMelee",mFirstIndex);
        PlayerPrefs.SetInt("SecondMelee", mSecondIndex);
    }
    public void UnloadFirst()
    {
        // Only an occupied slot is cleared and saved; an empty slot is left as it is.
        if (mFirstIndex != 0)
        {
 	        mTextureObj1.SetActive(false);
            mFirstIndex = 0;
            PlayerPrefs.SetInt("FirstMelee", mFirstIndex);
        }

    }
    public void UnloadSecond()
    {
        if (mSecondIndex != 0)
        {
            mTextureObj2.SetActive(false);
            mSecondIndex = 0;
            PlayerPrefs.SetInt("SecondMelee", mSecondIndex);
        }
    }
    /// <summary>
    /// An id already in either slot is ignored, and otherwise the first slot is filled before the
    /// second. With both slots taken nothing changes, yet SavaData still rewrites the current ids.
    /// </summary>
    public void Load(int _id)
    {
        if (mFirstIndex==_id||mSecondIndex==_id)
        {
            return;
        }
        if (mFirstIndex==0)
        {
            mFirstIndex = _id;
            mTextureObj1.SetActive(true);
            DB_MeleeWeapon melee1 = UIGoodsData.GetMeleeById(_id);
            mTexture1.mainTexture = AssetManager.InstantiateObject(melee1.IconPath) as Texture2D;
        }
        else if (mSecondIndex==0)
        {
            mSecondIndex = _id;
            mTextureObj2.SetActive(true);
            DB_MeleeWeapon melee2 = UIGoodsData.GetMeleeById(_id);
            mTexture2.mainTexture = AssetManager.InstantiateObject(melee2.IconPath) as Texture2D;
        }
        else
        {
            
        }
        SavaData();
    }
}
