/*
 * Keeps two equip slots for throwable weapons, each holding a throw weapon id where 0 means empty,
 * mirrored in PlayerPrefs under FirstThrow and SecondThrow. Init reads both keys and shows or
 * hides each slot's icon from the throw table. Load fills the first empty slot and saves. The
 * unload methods clear one slot and store 0 right away. Init should run before Load, which
 * compares against the fields Init fills.
 */
using UnityEngine;

public class UIThrowBag : MonoBehaviour {

    public GameObject mTextureObj1;
    public UITexture mTexture1;
    public GameObject mTextureObj2;
    public UITexture mTexture2;

    /// <summary>
    /// Slot values are throw weapon ids from UIGoodsData.GetThrowById; 0 marks an empty slot.
    /// </summary>
    private int mFirstIndex;
    private int mSecondIndex;

    public void Init()
    {
        mFirstIndex = PlayerPrefs.GetInt("FirstThrow", 0);
        mSecondIndex = PlayerPrefs.GetInt("SecondThrow", 0);

        if (mFirstIndex != 0)
        {
            mTextureObj1.SetActive(true);
            DB_ThrowWeapon throwWeapon = UIGoodsData.GetThrowById(mFirstIndex);
            mTexture1.mainTexture = AssetManager.InstantiateObject(throwWeapon.IconPath) as Texture2D;
        }
        else
        {
            mTextureObj1.SetActive(false);
        }

        if (mSecondIndex != 0)
        {
            mTextureObj2.SetActive(true);
            DB_ThrowWeapon throwWeapon = UIGoodsData.GetThrowById(mSecondIndex);
            mTexture2.mainTexture = AssetManager.InstantiateObject(throwWeapon.IconPath) as Texture2D;
        }
        else
        {
            mTextureObj2.SetActive(false);
        }

    }

    public void SavaData()
    {
        PlayerPrefs.SetInt("FirstThrow", mFirstIndex);
        PlayerPrefs.SetInt("SecondThrow", mSecondIndex);
    }

    public void UnloadFirst()
    {
        // Unloading an empty slot does nothing; otherwise the icon hides and 0 is saved at once.
        if (mFirstIndex != 0)
        {
            mTextureObj1.SetActive(false);
            mFirstIndex = 0;
            PlayerPrefs.SetInt("FirstThrow", mFirstIndex);
        }

    }

    public void UnloadSecond()
    {
        if (mSecondIndex != 0)
        {
            mTextureObj2.SetActive(false);
            mSecondIndex = 0;
            PlayerPrefs.SetInt("SecondThrow", mSecondIndex);
        }
    }

    public void Load(int _id)
    {
        // An id already held in either slot is ignored, so one weapon can't take both slots.
        if (mFirstIndex == _id || mSecondIndex == _id)
        {
            return;
        }
        // The first empty slot gets the id; with slot one holding 2 and slot two empty, loading 7
        // fills slot two.
        if (mFirstIndex == 0)
        {
            mFirstIndex = _id;
            mTextureObj1.SetActive(true);
            DB_ThrowWeapon throwWeapon = UIGoodsData.GetThrowById(_id);
            mTexture1.mainTexture = AssetManager.InstantiateObject(throwWeapon.IconPath) as Texture2D;
        }
        else if (mSecondIndex == 0)
        {
            mSecondIndex = _id;
            mTextureObj2.SetActive(true);
            DB_ThrowWeapon throwWeapon = UIGoodsData.GetThrowById(_id);
            mTexture2.mainTexture = AssetManager.InstantiateObject(throwWeapon.IconPath) as Texture2D;
        }
        else
        {

        }
        // Saving runs even when both slots were full and nothing changed.
        SavaData();
    }
}
