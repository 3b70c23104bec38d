/*
 * Keeps two equip slots for supply props, each holding a prop id where 0 means empty, mirrored in
 * PlayerPrefs under FirstSupplies and SecondSupplies. Init reads both keys and shows or hides each
 * slot's icon. Load fills the first empty slot and saves. UnloadFirst and UnloadSecond clear one
 * slot and write 0 back. Init should run before Load, because Load compares against the fields
 * that Init fills.
 */
using UnityEngine;

public class UISuppliesBag : MonoBehaviour
{
    public GameObject mTextureObj1;
    public UITexture mTexture1;
    public GameObject mTextureObj2;
    public UITexture mTexture2;

    /// <summary>
    /// Slot values are prop ids looked up through UIGoodsData; 0 marks an empty slot, so an id of 0
    /// can never be equipped.
    /// </summary>
    private int mFirstIndex;
    private int mSecondIndex;

    public void Init()
    {
        mFirstIndex = PlayerPrefs.GetInt("FirstSupplies", 0);
        mSecondIndex = PlayerPrefs.GetInt("SecondSupplies", 0);

        if (mFirstIndex != 0)
        {
            mTextureObj1.SetActive(true);
            DB_Prop prop = UIGoodsData.GetPropById(mFirstIndex);
            mTexture1.mainTexture = AssetManager.InstantiateObject(prop.IconPath) as Texture2D;
        }
        else
        {
            mTextureObj1.SetActive(false);
        }

        if (mSecondIndex != 0)
        {
            mTextureObj2.SetActive(true);
            DB_Prop prop = UIGoodsData.GetPropById(mSecondIndex);
            mTexture2.mainTexture = AssetManager.InstantiateObject(prop.IconPath) as Texture2D;
        }
        else
        {
            mTextureObj2.SetActive(false);
        }

    }

    public void SavaData()
    {
        PlayerPrefs.SetInt("FirstSupplies", mFirstIndex);
        PlayerPrefs.SetInt("SecondSupplies", mSecondIndex);
    }

    public void UnloadFirst()
    {
        // Clearing an already empty slot does nothing and writes nothing; otherwise the icon hides
        // and 0 is stored at once, without waiting for SavaData.
        if (mFirstIndex != 0)
        {
            mTextureObj1.SetActive(false);
            mFirstIndex = 0;
            PlayerPrefs.SetInt("FirstSupplies", mFirstIndex);
        }
       
    }

    public void UnloadSecond()
    {
        if (mSecondIndex != 0)
        {
            mTextureObj2.SetActive(false);
            mSecondIndex = 0;
            PlayerPrefs.SetInt("SecondSupplies", mSecondIndex);
        }
    }

    public void Load(int _id)
    {
        // An id already in either slot is ignored, so one prop can't fill both slots.
        if (mFirstIndex == _id || mSecondIndex == _id)
        {
            return;
        }
        // The first slot wins when both are empty; with the first holding 3 and the second empty,
        // loading 5 puts it in the second slot.
        if (mFirstIndex == 0)
        {
            mFirstIndex = _id;
            mTextureObj1.SetActive(true);
            DB_Prop prop = UIGoodsData.GetPropById(_id);
            mTexture1.mainTexture = AssetManager.InstantiateObject(prop.IconPath) as Texture2D;
        }
        else if (mSecondIndex == 0)
        {
            mSecondIndex = _id;
            mTextureObj2.SetActive(true);
            DB_Prop prop = UIGoodsData.GetPropById(_id);
            mTexture2.mainTexture = AssetManager.InstantiateObject(prop.IconPath) as Texture2D;
        }
        else
        { 
            
        }
        // Saving runs even when both slots were full and nothing changed, which rewrites the same
        // two values.
        SavaData();
    }
}
