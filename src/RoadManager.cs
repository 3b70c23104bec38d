/*
 * Dresses a road section with random scenery when it wakes, and serves its waypoint paths by name.
 * Awake leaves one random fence showing in each of two groups. It then loads a randomly chosen
 * house or garage, signboard or prop prefab for every slot transform through AssetManager and
 * hides the slot. FindRoad reads the children of the RoadPath child into a dictionary keyed by
 * road name, which GetRoad fills on first use and then looks up.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RoadManager : MonoBehaviour
{
    public Transform[] m_HouseArray;//房子
    public Transform[] m_FenceArray;//柵欄
    public Transform[] m_FenceArray2;//柵欄2
    public Transform[] m_SignboardArray;//指示牌
    public Transform[] m_PropsArray;//道具
    public List<int> m_limitId;
    public GameObject m_leftSecondRoad;
    public GameObject m_RightSecondRoad;
    public GameObject m_EndPos;
    public GameObject m_BossBirth;
    public GameObject[] FireHydrantArray;

    /// <summary>
    /// Maps each road name to its ordered waypoints; FindRoad builds it from the children of
    /// RoadPath.
    /// </summary>
    Dictionary<string, List<Transform>> m_roadDic = new Dictionary<string, List<Transform>>();

    /// <summary>
    /// Hides every fence in a group and then shows one, so exactly one fence per non-empty group
    /// stays active; empty groups are left alone.
    /// </summary>
    void RandomFence()
    {
        if (m_FenceArray.Length > 0)
        {
            // Random.Range with ints excludes the upper bound, so any fence in the group can be
            // picked.
            int index = UnityEngine.Random.Range(0, m_FenceArray.Length);
            foreach (Transform t in m_FenceArray)
            {
                t.gameObject.SetActive(false);
            }
            m_FenceArray[index].gameObject.SetActive(true);
        }

        if (m_FenceArray2.Length > 0)
        {
            int index = UnityEngine.Random.Range(0, m_FenceArray2.Length);
            foreach (Transform t in m_FenceArray2)
            {
                t.gameObject.SetActive(false);
            }
            m_FenceArray2[index].gameObject.SetActive(true);
        }
    }

    void Awake()
    {
        RandomFence();

        foreach (Transform t in m_HouseArray)
        {
            // Draws 1 to 21: 1 to 18 pick House1 to House18, and 19 to 21 pick Garage1 to Garage3,
            // so 20 gives Garage2.
            int i = UnityEngine.Random.Range(1, 22);
            string _name = string.Empty;
            if (i < 19)
            {
                _name = "House" + i.ToString();
            }
            else
            {
                _name = "Garage" + (i - 18).ToString();
            }
            AssetManager.InstantiateAsOtherGameObject("Prefab/leve_sences/Prefabs1/house/" + _name, t);
            t.gameObject.SetActive(false);
        }

        foreach (Transform t in m_SignboardArray)
        {
            // Picks Signboard1 to Signboard5, since the upper bound 6 is excluded.
            AssetManager.InstantiateAsOtherGameObject("Prefab/leve_sences/Prefabs1/Signboard/" + "Signboard" + UnityEngine.Random.Range(1, 6).ToString(), t);
            t.gameObject.SetActive(false);
        }

        foreach (Transform t in m_PropsArray)
        {
            // Draws 1 to 6, and each value maps to one prop name below, so every draw has a case.
            int i = UnityEngine.Random.Range(1, 7);
            string _name = string.Empty;
            switch (i)
            {
                case 1:
                    _name = "Powrbox1";
                    break;

                case 2:
                    _name = "Powrbox2";
                    break;

                case 3:
                    _name = "Trash1";
                    break;

                case 4:
                    _name = "Tree_conf2";
                    break;

                case 5:
                    _name = "Umbrella1A";
                    break;

                case 6:
                    _name = "Umbrella1B";
                    break;
            }
            AssetManager.InstantiateAsOtherGameObject("Prefab/leve_sences/Prefabs1/props/" + _name, t);
            t.gameObject.SetActive(false);
        }
    }

    public void FindRoad()
    {
        // Clearing first lets FindRoad run again to rebuild. Road child names must still be
        // unique, because Dictionary.Add throws on a repeated key.
        m_roadDic.Clear();
        Transform path = transform.FindChild("RoadPath");
        for (int i = 0; i < path.childCount; i++)
        {
            Transform _road = path.GetChild(i);
            List<Transform> _pathList = new List<Transform>();
            for (int j = 0; j < _road.childCount; j++)
            {
                // Waypoints keep the hierarchy's child order.
                _pathList.Add(_road.GetChild(j));
            }
            m_roadDic.Add(_road.name, _pathList);
        }
    }

    public List<Transform> GetRoad(string _name)
    {
        // Built lazily; if RoadPath has no children the dictionary stays empty and is rescanned on
        // every call.
        if (m_roadDic.Count == 0)
        {
            FindRoad();
        }
        if (m_roadDic.ContainsKey(_name))
        {
            return m_roadDic[_name];
        }
        else
        {
            // An unknown name logs an error and returns null, so callers must check the result.
            Debug.LogError("No Find Path");
            return null;
        }
    }
}
