/*
 * Play-screen logic component that UIPlay.Show fetches from the play window and initializes. Its
 * Init currently does nothing.
 */
using UnityEngine;

public class UIPlayLogic : MonoBehaviour   
{
    private GameObject m_mainCamera;

    private GameObject m_player;

	// Update is called once per frame
    void Update()
    {

    }

    public void Init()
    {
    }

    private void InitMyRoad()
    {
    }

    private void CreateRoad()
    {
    }

    /// <summary>
    /// 初始化effect需要的数据
    /// </summary>
    private void InitEffect()
    {
        EffectData.InitDBAllEffectPath();
    }

    /// <summary>
    /// 初始化NPC怪物组资源
    /// </summary>
    private void InitNPCGroup()
    {
        //这里只是测试一下数据库是否工作了
        Debug.Log("DataBase");
    }


    private void CameraFollow()
    {
        m_mainCamera = GameObject.Find("Main Camera");
        // Parenting the main camera to the player's transform makes the camera move and turn with
        // the player.
        m_mainCamera.transform.parent = m_player.transform;
    }

}
