/*
 * Spawns effect objects under the scene object named "Effect". The asset path is found by name or
 * by ID through EffectData, or given directly, and then passed to AssetManager.Instantiate. The
 * parent is found once and cached in a static field.
 */
using UnityEngine;

public class EffectLogic : MonoBehaviour
{
    #region instance & paramter
    private static GameObject m_parent = null;
    #endregion

    public EffectLogic() { }

	private static void GetParent()
	{
		// The search runs again only while the cache compares equal to null, which in Unity
		// includes an object that has been destroyed.
		if (m_parent == null)
		{
			m_parent = GameObject.Find("Effect");
		}
	}

    public static GameObject GetEffectName(string _name)
    {
        GetParent();
        try
        {
            return AssetManager.Instantiate(m_parent.transform, EffectData.GetEffectName(_name));
        }
        catch (System.Exception error)
        {
            // Any exception here, such as an unknown name or a missing "Effect" parent, is logged
            // and turned into a null result, so callers must check for null.
            Debug.Log(error.ToString());
            return null;
        }

    }

	public static GameObject GetEffectId(int _index)
	{
		GetParent();
		try {
			return AssetManager.Instantiate(m_parent.transform, EffectData.GetEffectId(_index));
		}
		catch (System.Exception error) {
			Debug.Log(error.ToString());
			return null;
		}
	}

    /// <summary>
    /// 通过路径获得特效.
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
	public static GameObject GetEffectPath(string path)
	{
		GetParent();
		// Unlike the two lookups above, this path has no try/catch, so failures reach the caller.
		return AssetManager.Instantiate(m_parent.transform, path);
	}
}
