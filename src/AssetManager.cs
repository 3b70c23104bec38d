/*
 * Loads prefabs from Unity's Resources folders by path, keeps each loaded prefab in one static
 * dictionary, and hands out clones placed in the scene in different ways: bare, under a parent, at
 * a world position, or copying the parent, local position, rotation and scale of another object.
 * Each path-based method first checks the dictionary and clones the cached prefab. On a miss it
 * calls ResourceLoad, clones the result and then adds the prefab under its path, so later calls
 * skip Resources.Load. The GameObject and Transform overloads clone what they are given and never
 * touch the cache. ReleaseAsset and ReleaseAllAsset drop dictionary entries before asking Unity to
 * unload assets that nothing references any more, so a released path is loaded again on its next
 * use.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Object = UnityEngine.Object;

/// <summary>
/// Every member is static, so the component never needs to sit on a GameObject. Because the class
/// derives from MonoBehaviour, the unqualified Instantiate calls below that pass an Object from the
/// dictionary bind to Unity's Object.Instantiate, since none of this class's own Instantiate
/// overloads accepts a plain Object.
/// </summary>
public class AssetManager : MonoBehaviour {

	/// <summary>
	/// Maps a resource path to the prefab asset that Resources.Load returned for it, not to a
	/// clone. Being static, entries outlive scene loads until ReleaseAsset or ReleaseAllAsset
	/// removes them. Every miss path checks ContainsKey before Add, which keeps Add from throwing
	/// on a duplicate key.
	/// </summary>
	private static Dictionary<string, Object> m_DicAssetList = new Dictionary<string, Object> ();

	/// <summary>
	/// No caching happens here. Resources.Load returns null for a path it cannot find, and callers
	/// cast with as GameObject, which also yields null for an asset of another type.
	/// </summary>
	public static Object ResourceLoad(string ResourcePath)
	{
		return Resources.Load (ResourcePath);
	}

	/// <summary>
	/// Returns the loaded asset itself rather than a clone, so changes made to it show up in every
	/// later clone. The result is stored even when it is null, and later calls then return that
	/// stored null without loading again.
	/// </summary>
	public static Object InstantiateObject(string ResourcePath)
	{
		if(m_DicAssetList.ContainsKey(ResourcePath))
		{
			return m_DicAssetList[ResourcePath];
		}
		Object asset=ResourceLoad (ResourcePath);

		m_DicAssetList.Add (ResourcePath, asset);
		return asset;
	}

	public static GameObject Instantiate(string ResourcePath)
	{
		// A hit skips both try blocks and simply clones the cached prefab.
		if(m_DicAssetList.ContainsKey(ResourcePath))
		{
			return Instantiate(m_DicAssetList[ResourcePath]) as GameObject;
		}
		GameObject prefab =null;
		GameObject go =null;

		try
		{
			prefab=ResourceLoad (ResourcePath) as GameObject;
		}
		catch(Exception)
		{
			Debug.LogError (ResourcePath);
		}

		// With a null prefab Object.Instantiate throws, the catch logs the path, and go stays
		// null, which is what the method returns.
		try
		{
			go=Object.Instantiate(prefab) as GameObject;
		}
		catch(Exception)
		{
			Debug.LogError (ResourcePath+prefab);
		}


		// Only a loaded prefab is cached; a failed load is tried again on the next call.
		if (prefab != null)
		{
			m_DicAssetList.Add (ResourcePath, prefab);
		}
		return go;
	}

	//克隆对象并按照图纸大小
	public static GameObject InstantiateAsOtherGameObjectAndByScaleSelf(string ResourcePath , Transform information)
	{
		// A hit clones the cached prefab. A miss loads, clones and only then caches, so for a path
		// with no prefab Object.Instantiate throws before Add and the dictionary is left
		// unchanged. Either way the clone ends up as a sibling of information with the same local
		// rotation and position.
		if(m_DicAssetList.ContainsKey(ResourcePath))
		{
			//实例化物体
			GameObject goreturn=Instantiate(m_DicAssetList[ResourcePath]) as GameObject;
			//自身缩放值应缓存 不然认为拷贝时是在图纸缩放的基础上进行缩放的 由于scale是基础值 拷贝的缩放相对自身进行叠加 使得对象w变为2倍
			Vector3 goreturnScale=goreturn.transform.localScale;
			//为什么是父对象下，由于相对父对象进行操作
			goreturn.transform.SetParent(information.parent);
			// SetParent above keeps the world pose and rewrites the local values, so these are
			// assigned only after reparenting; setting them first would be converted away by
			// SetParent.
			goreturn.transform.localRotation=information.localRotation;
			goreturn.transform.localPosition=information.localPosition;
			// Scale is information's scale times the clone's own, per axis: a prefab at (2,1,1)
			// copied onto information at (3,3,3) comes out at (6,3,3).
			goreturn.transform.localScale=new Vector3(information.localScale.x*goreturnScale.x, information.localScale.y*goreturnScale.y,information.localScale.z*goreturnScale.z);
			return goreturn;
		}
		GameObject prefab=ResourceLoad (ResourcePath) as GameObject;
		GameObject goreturn2=Object.Instantiate(prefab) as GameObject;
		Vector3 goreturn2Scale=goreturn2.transform.localScale;
		m_DicAssetList.Add (ResourcePath, prefab);
		goreturn2.transform.SetParent(information.parent);
		goreturn2.transform.localRotation=information.localRotation;
		goreturn2.transform.localPosition=information.localPosition;
		goreturn2.transform.localScale=new Vector3(information.localScale.x*goreturn2Scale.x, information.localScale.y*goreturn2Scale.y, information.localScale.z*goreturn2Scale.z);
		return goreturn2;
	}

	//克隆对象并按照自身大小
	public static GameObject InstantiateAsOtherGameObjectAndByScaleSelf(GameObject _obj, Transform information)
	{
		//实例化gameobject
		GameObject goreturn = Object.Instantiate (_obj) as GameObject;
		//缓存自身缩放值
		Vector3 goreturnScale = goreturn.transform.localScale;
		//设置父对象
		goreturn.transform.SetParent (information.parent);

		// Same placement as the path overloads, applied to an object already in hand; the
		// dictionary is neither read nor filled.
		goreturn.transform.localRotation = information.localRotation;
		goreturn.transform.localPosition = information.localPosition;
		goreturn.transform.localScale = new Vector3 (information.localScale.x * goreturnScale.x, information.localScale.y * goreturnScale.y, information.localScale.z * goreturnScale.z);
		return goreturn;
	}


	/// <summary>
	/// Same as the Transform overload above, with parent, rotation, position and scale read through
	/// information.transform.
	/// </summary>
	public static GameObject InstantiateAsOtherGameObjectAndByScaleSelf(string ResourcePath , GameObject information)
	{
		if(m_DicAssetList.ContainsKey(ResourcePath))
		{
			GameObject goreturn=Instantiate(m_DicAssetList[ResourcePath]) as GameObject;
			Vector3 goreturnScale=goreturn.transform.localScale;
			goreturn.transform.SetParent(information.transform.parent);
			goreturn.transform.localRotation=information.transform.localRotation;
			goreturn.transform.localPosition=information.transform.localPosition;
			goreturn.transform.localScale=new Vector3(information.transform.localScale.x * goreturnScale.x, information.transform.localScale.y * goreturnScale.y, information.transform.localScale.z * goreturnScale.z);
			return goreturn;
		}
		GameObject prefab=ResourceLoad (ResourcePath) as GameObject;
		GameObject goreturn2=Object.Instantiate(prefab) as GameObject;
		Vector3 goreturn2Scale=goreturn2.transform.localScale;
		m_DicAssetList.Add (ResourcePath, prefab);
		goreturn2.transform.SetParent(information.transform.parent);
		goreturn2.transform.localRotation=information.transform.localRotation;
		goreturn2.transform.localPosition=information.transform.localPosition;
		goreturn2.transform.localScale=new Vector3(information.transform.localScale.x * goreturn2Scale.x, information.transform.localScale.y * goreturn2Scale.y, information.transform.localScale.z * goreturn2Scale.z);
		return goreturn2;
	}

	/// <summary>
	/// Unlike the ByScaleSelf variants, the clone's own scale is discarded and replaced by
	/// information's local scale: a prefab at (2,1,1) placed next to information at (3,3,3) ends at
	/// (3,3,3).
	/// </summary>
	public static GameObject InstantiateAsOtherGameObject(string ResourcePath , GameObject information)
	{
		if(m_DicAssetList.ContainsKey(ResourcePath))
		{
			GameObject goreturn=Instantiate(m_DicAssetList[ResourcePath]) as GameObject;
			goreturn.transform.SetParent(information.transform.parent);
			goreturn.transform.localRotation=information.transform.localRotation;
			goreturn.transform.localPosition=information.transform.localPosition;
			goreturn.transform.localScale=new Vector3(information.transform.localScale.x, information.transform.localScale.y, information.transform.localScale.z);
			return goreturn;
		}
		GameObject prefab=ResourceLoad (ResourcePath) as GameObject;
		GameObject goreturn2=Object.Instantiate(prefab) as GameObject;
		// As in the other miss paths, the prefab is cached only after Object.Instantiate has
		// returned, so a failed load throws to the caller and caches nothing.
		m_DicAssetList.Add (ResourcePath, prefab);
		goreturn2.transform.SetParent(information.transform.parent);
		goreturn2.transform.localRotation=information.transform.localRotation;
		goreturn2.transform.localPosition=information.transform.localPosition;
		goreturn2.transform.localScale=new Vector3(information.transform.localScale.x, information.transform.localScale.y, information.transform.localScale.z);
		return goreturn2;
	}

	/// <summary>
	/// Transform form of the overload above, with the same sibling placement and copied local
	/// scale.
	/// </summary>
	public static GameObject InstantiateAsOtherGameObject(string ResourcePath , Transform information)
	{
		if(m_DicAssetList.ContainsKey(ResourcePath))
		{
			GameObject goreturn=Instantiate(m_DicAssetList[ResourcePath]) as GameObject;
			goreturn.transform.SetParent(information.parent);
			goreturn.transform.localRotation=information.localRotation;
			goreturn.transform.localPosition=information.localPosition;
			goreturn.transform.localScale=new Vector3(information.localScale.x, information.localScale.y, information.localScale.z);
			return goreturn;
		}
		GameObject prefab=ResourceLoad (ResourcePath) as GameObject;
		GameObject goreturn2=Object.Instantiate(prefab) as GameObject;
		m_DicAssetList.Add (ResourcePath, prefab);
		goreturn2.transform.SetParent(information.parent);
		goreturn2.transform.localRotation=information.localRotation;
		goreturn2.transform.localPosition=information.localPosition;
		goreturn2.transform.localScale=new Vector3(information.localScale.x, information.localScale.y, information.localScale.z);
		return goreturn2;
	}

	/// <summary>
	/// Clones back directly with no cache lookup, then gives it information's parent, local
	/// rotation, position and scale.
	/// </summary>
	public static GameObject InstantiateAsOtherGameObject(GameObject back , GameObject information)
	{
		GameObject goreturn=Object.Instantiate(back) as GameObject;
		goreturn.transform.SetParent(information.transform.parent);
		goreturn.transform.localRotation=information.transform.localRotation;
		goreturn.transform.localPosition=information.transform.localPosition;
		goreturn.transform.localScale=new Vector3(information.transform.localScale.x, information.transform.localScale.y, information.transform.localScale.z);
		return goreturn;
	}

	public static GameObject InstantiateAsOtherGameObject(GameObject back , Transform information)
	{
		GameObject goreturn=Object.Instantiate(back) as GameObject;
		// For a Transform, .transform returns the same Transform, so this reads information's own
		// parent.
		goreturn.transform.SetParent(information.transform.parent);
		goreturn.transform.localRotation=information.localRotation;
		goreturn.transform.localPosition=information.localPosition;
		goreturn.transform.localScale=new Vector3(information.localScale.x, information.localScale.y, information.localScale.z);
		return goreturn;
	}

	/// <summary>
	/// Both Transform-source overloads pass on back's GameObject, so the whole hierarchy under back
	/// is cloned.
	/// </summary>
	public static GameObject InstantiateAsOtherGameObject(Transform back , GameObject information)
	{
		return InstantiateAsOtherGameObject (back.gameObject, information);
	}

	public static GameObject InstantiateAsOtherGameObject(Transform back , Transform information)
	{
		return InstantiateAsOtherGameObject (back.gameObject, information);
	}

    /// <summary>
    /// The parent comes first here, the reverse of Instantiate(string, Transform). Assigning
    /// transform.parent behaves like SetParent with worldPositionStays true, so the clone keeps the
    /// world pose it got from the prefab and its local values are recomputed against trans.
    /// </summary>
    public static GameObject Instantiate(Transform trans, string ResourcePath)
    {
        if (m_DicAssetList.ContainsKey(ResourcePath))
        {
            GameObject clone = Instantiate(m_DicAssetList[ResourcePath]) as GameObject;
            clone.transform.parent = trans;
            return clone;
        }
        GameObject prefab = ResourceLoad(ResourcePath) as GameObject;
        GameObject go = Object.Instantiate(prefab) as GameObject;
        go.transform.parent = trans;
        m_DicAssetList.Add(ResourcePath, prefab);
        return go;
    }


	/// <summary>
	/// SetParent with false keeps the clone's local position, rotation and scale as the prefab had
	/// them, now measured relative to parent.
	/// </summary>
	public static GameObject Instantiate(GameObject obj, Transform parent)
	{
		GameObject clone = Object.Instantiate(obj) as GameObject;
		clone.transform.SetParent(parent, false);
		return clone;
	}

	public static GameObject Instantiate(GameObject obj, Transform parent,bool worldPositionStays)
	{
		GameObject clone = Object.Instantiate(obj) as GameObject;


		clone.transform.SetParent(parent, worldPositionStays);
		return clone;
	}

	public static GameObject Instantiate(GameObject obj, Transform parent,bool worldPositionStays,Transform pos)
	{
		GameObject clone = Object.Instantiate(obj) as GameObject;

		clone.transform.SetParent(parent, worldPositionStays);
		// With worldPositionStays true the clone takes pos's world position and rotation. With
		// false it takes pos's local values, which are then measured from parent rather than from
		// pos's own parent. Scale is left as SetParent produced it.
		if (worldPositionStays) {
			clone.transform.position = pos.position;
			clone.transform.rotation = pos.rotation;

		} else {

			clone.transform.localPosition = pos.localPosition;
			clone.transform.localRotation = pos.localRotation;
		}
		return clone;
	}

	/// <summary>
	/// Plain clone with no parent and no use of the cache.
	/// </summary>
	public static GameObject Instantiate(GameObject obj)
	{
		return Object.Instantiate(obj) as GameObject;
	}

	public static GameObject Instantiate(string ResourcePath, Transform parent)
	{
		if(m_DicAssetList.ContainsKey(ResourcePath))
		{
			GameObject clone =Instantiate(m_DicAssetList[ResourcePath]) as GameObject;
		    clone.transform.SetParent(parent,false);


			return clone;
		}
		
		GameObject prefab =ResourceLoad (ResourcePath) as GameObject;
		GameObject go = null;
		// When the path has no prefab, Object.Instantiate throws, and the catch logs and returns
		// null before Add. Nothing is cached, so a later call tries the load again.
		try{
			 go=Object.Instantiate(prefab) as GameObject;
		}catch{
			Debug.LogError(ResourcePath+" Is Null");
			Debug.LogError(prefab+" Is Null");
			return null;
		}
		go.transform.SetParent(parent,false);
		m_DicAssetList.Add (ResourcePath, prefab);
		return go;
	}

	public static GameObject InstantiateHaveParent(string ResourcePath, Transform parent)
	{
		if(m_DicAssetList.ContainsKey(ResourcePath))
		{
			GameObject clone =Instantiate(m_DicAssetList[ResourcePath]) as GameObject;
			// Right after cloning the object has no parent, so its world position and rotation
			// equal the prefab root's values. They are written back as local values after
			// reparenting, so the clone sits at the prefab's offsets relative to parent.
			Vector3 pos=clone.transform.position;
			Vector3 scale=clone.transform.localScale;
			Quaternion rot=clone.transform.rotation;

			clone.transform.SetParent(parent.transform,false);

			
			clone.transform.localPosition=pos;
			clone.transform.localScale=scale;
			clone.transform.localRotation=rot;

			return clone;
		}

		GameObject prefab =null;
		GameObject go =null;

		// One try covers loading, cloning, reparenting and caching. A null prefab throws at
		// Instantiate and go stays null. A null parent throws at parent.transform after the clone
		// exists, so that clone is returned unparented and the prefab is not cached.
		try
		{
			prefab =ResourceLoad (ResourcePath) as GameObject;
			go=Object.Instantiate(prefab) as GameObject;

			Vector3 pos=go.transform.position;
			Vector3 scale=go.transform.localScale;
			Quaternion rot=go.transform.rotation;

			go.transform.SetParent(parent.transform,false);
			go.transform.localPosition=pos;
			go.transform.localScale=scale;
			go.transform.localRotation=rot;
			m_DicAssetList.Add (ResourcePath, prefab);
		}catch{
			// Unity's == also reports a destroyed parent as null, which picks the first message
			// for that case as well.
			if(parent==null){
				Debug.LogError("ResoucePath: "+ResourcePath+ " Parent Is Null");
			}else{
				Debug.LogError("ResoucePath: "+ResourcePath);
			}
		}
		return go;
	}

	/// <summary>
	/// GameObject form of the method above, with the same hit path, single try block and logging.
	/// </summary>
	public static GameObject InstantiateHaveParent(string ResourcePath, GameObject parent)
	{
		if(m_DicAssetList.ContainsKey(ResourcePath))
		{
			GameObject clone =Instantiate(m_DicAssetList[ResourcePath]) as GameObject;

			Vector3 pos=clone.transform.position;
			Vector3 scale=clone.transform.localScale;
			Quaternion rot=clone.transform.rotation;
			
			clone.transform.SetParent(parent.transform,false);
			clone.transform.parent = parent.transform;
			
			clone.transform.localPosition=pos;
			clone.transform.localScale=scale;
			clone.transform.localRotation=rot;

			return clone;
		}
		
		GameObject prefab =null;
		GameObject go =null;
		try
		{
			prefab =ResourceLoad (ResourcePath) as GameObject;
			go=Object.Instantiate(prefab) as GameObject;

			Vector3 pos=go.transform.position;
			Vector3 scale=go.transform.localScale;
			Quaternion rot=go.transform.rotation;
			
			go.transform.SetParent(parent.transform,false);
			go.transform.localPosition=pos;
			go.transform.localScale=scale;
			go.transform.localRotation=rot;
			m_DicAssetList.Add (ResourcePath, prefab);
		}catch{
			if(parent==null){
				Debug.LogError("ResoucePath: "+ResourcePath+ " Parent Is Null");
			}else{
				Debug.LogError("ResoucePath: "+ResourcePath);
			}
		}
		return go;
	}

	/// <summary>
	/// pos is a world position; the clone stays without a parent and keeps the prefab's rotation
	/// and scale.
	/// </summary>
	public static GameObject Instantiate(string ResourcePath, Vector3 pos)
	{
		if(m_DicAssetList.ContainsKey(ResourcePath))
		{
			GameObject clone =Instantiate(m_DicAssetList[ResourcePath]) as GameObject;
			clone.transform.position=pos;
			return clone;
		}
		GameObject prefab =ResourceLoad (ResourcePath) as GameObject;
		GameObject go=Object.Instantiate(prefab) as GameObject;
		go.transform.position=pos;
		m_DicAssetList.Add (ResourcePath, prefab);
		return go;
	}
	
	/// <summary>
	/// Reparenting with false keeps the prefab's local rotation and scale under parent, but pos is
	/// then written as a world position, so the result does not depend on where parent sits.
	/// </summary>
	public static GameObject Instantiate(string ResourcePath, Vector3 pos,GameObject parent)
	{
		if(m_DicAssetList.ContainsKey(ResourcePath))
		{
			GameObject clone =Instantiate(m_DicAssetList[ResourcePath]) as GameObject;
			clone.transform.SetParent(parent.transform,false);
			clone.transform.position=pos;
			return clone;
		}
		
		GameObject prefab =null;
		try{
			prefab =ResourceLoad (ResourcePath) as GameObject;
		}catch{
			Debug.LogError(ResourcePath+" Is Null");
			return null;
		}
		GameObject go =null;
		// A null prefab makes Object.Instantiate throw; the method logs and returns null without
		// caching.
		try{
			go=Object.Instantiate(prefab) as GameObject;
		}
		catch{
			Debug.LogError(ResourcePath+" Is Null");
			Debug.LogError(prefab+" Is Null");
			return null;
		}
		go.transform.SetParent(parent.transform,false);
		go.transform.position=pos;
		m_DicAssetList.Add (ResourcePath, prefab);
		return go;
	}
	
	/// <summary>
	/// Instantiate the specified ResourcePath and parent.
	/// 克隆对象并将实例化的对象作为给定对象的子对象
	/// </summary>
	/// <param name="ResourcePath">Resource path.</param>
	/// <param name="parent">Parent.</param>
	public static GameObject Instantiate(string ResourcePath, GameObject parent)
	{
		if(m_DicAssetList.ContainsKey(ResourcePath))
		{
			GameObject clone =Instantiate(m_DicAssetList[ResourcePath]) as GameObject;
			// Object.Instantiate names a clone after its source with "(Clone)" appended, seven
			// characters, so cutting the last seven restores the prefab's name: "Door(Clone)"
			// becomes "Door".
			clone.name=clone.name.Substring(0,clone.name.Length-7);
			clone.transform.SetParent(parent.transform,false);
			clone.transform.localPosition=new Vector3(0f,0f,0f);
			// The clone is reset to parent's origin with scale one. Rotation is set in world
			// space, so the clone stays unrotated even under a rotated parent.
			clone.transform.rotation=Quaternion.identity;
			clone.transform.localScale=new Vector3(1f,1f,1f);
			return clone;
		}
		
		GameObject prefab =ResourceLoad (ResourcePath) as GameObject;
		GameObject go =null;
		// On a miss, a path with no prefab makes Object.Instantiate throw, and the catch returns
		// null before the name is cut and before Add.
		try{
			go=Object.Instantiate(prefab) as GameObject;
		}catch{
			Debug.LogError(ResourcePath+" Is Null");
			Debug.LogError(prefab+" Is Null");
			return null;
		}
		go.name=go.name.Substring(0,go.name.Length-7);
		go.transform.SetParent(parent.transform,false);
		go.transform.localPosition=new Vector3(0f,0f,0f);
		go.transform.rotation=Quaternion.identity;
		go.transform.localScale=new Vector3(1f,1f,1f);
		m_DicAssetList.Add (ResourcePath, prefab);
		return go;
	}
	/// <summary>
	/// 释放资源
	/// </summary>
	/// <param name="ResourcePath">资源路径</param>
	public static void ReleaseAsset(string ResourcePath)
	{
		// Only the dictionary's reference is dropped here. Resources.UnloadUnusedAssets then frees
		// assets that nothing references any more. A path that is not in the dictionary still
		// triggers the unload.
		if(m_DicAssetList.ContainsKey(ResourcePath))
		{
			m_DicAssetList.Remove(ResourcePath);
		}
		Resources.UnloadUnusedAssets ();
	}

	/// <summary>
	/// Releases the asset.
	/// </summary>
	/// <param name="obj">Object.</param>
	public static void ReleaseAsset(Object obj)
	{
		// Unloads the given asset without touching the dictionary, so any entry holding it stays
		// in place.
		Resources.UnloadAsset(obj);
	}
	/// <summary>
	/// Releases all asset.
	/// </summary>
	public static void ReleaseAllAsset()
	{
		// The whole cache is emptied before the unload, so every path goes back to Resources.Load
		// on its next use.
		m_DicAssetList.Clear ();
		Resources.UnloadUnusedAssets ();
	}
}
