/*
 * At start it records the position, sets the NGUI reference size and its limits, and shows the
 * start menu. Each frame it checks for F12 and Escape. It also resets and plays the position and
 * rotation tweens, and drives an accelerating forward move scheduled with InvokeRepeating.
 */
using UnityEngine;

public class MainLogic : MonoBehaviour {
    float m_CurrentMoveTime = 0.0f;

    public float m_Speed = 0.2f;
    Vector3 m_oldPos;

    public float m_MoveTotal = 1f;

    public TweenPosition m_twPos;
    public TweenRotation m_twRotation;

    float m_speedRate = 0.1f; //每秒加数值.

    void Start()
    {
        m_oldPos = this.transform.position;

        //设置NGUI 尺寸.
        UIScreenToNGUI.SetScreenAndLimit(668f, 376f, 1f, 0.75f);

        UIStartMenu.Instance.Show();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F12))
        {
            DayData.SetOpenAllUnLock();
            UIPlayerData.Test();//测试.
           
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            UIQuit.Instance.Show();
        }
    }

    public void ShowMove()
    {
        m_twRotation.ResetToBeginning();
        m_twPos.ResetToBeginning();
        m_twPos.PlayForward();
        m_twRotation.PlayForward();
    }

    public void ResetPostion()
    {
        m_twRotation.ResetToBeginning();
        m_twPos.ResetToBeginning();
    }

    public void OpenForwardMove()
    {
        // ForwardMove first runs after 0.02 s and then every 0.02 s until it cancels itself.
        InvokeRepeating("ForwardMove", 0.02f, 0.02f);
    }

    private void ForwardMove()
    {
        // Elapsed time is counted in fixedDeltaTime steps, not real time. With fixedDeltaTime at
        // 0.02 and m_MoveTotal at 1, that is about 50 calls.
        m_CurrentMoveTime += Time.fixedDeltaTime;

        // The call that reaches the limit still moves the object, because CancelInvoke only stops
        // later calls.
        if (m_CurrentMoveTime >= m_MoveTotal)
        {
            CancelInvoke("ForwardMove");
        }

        // Speed grows by fixedDeltaTime * 0.1 per call, for example from 0.2 to 0.202. Neither
        // value is reset here, so a later OpenForwardMove carries on from the stored values.
        m_Speed += Time.fixedDeltaTime * m_speedRate;


        // Translate works in local space by default, so the object moves m_Speed units along its
        // own forward axis on each call.
        this.transform.Translate(Vector3.forward * m_Speed);
    }



}
