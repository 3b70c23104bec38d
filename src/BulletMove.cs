/*
 * Drives a slow kill shot: the bullet flies toward a fixed point while one camera from m_camera,
 * picked at random, drifts alongside it. A helper object "fuzhu" flies the same way toward the
 * enemy's transform. InitPosition starts StartMove and MoveCamera every 0.01 s and AddSpeed once
 * after 3 s. On arrival the bullet spawns blood, starts the zombie's death and runs the caller's
 * callback. It then resets the animator speed, disables the camera and destroys itself and the
 * helper.
 */
using UnityEngine;

public class BulletMove : MonoBehaviour
{
    private Vector3 m_EnemyPosition;
    private Transform m_Enemy;
    public Camera[] m_camera;
    private Camera m_Camerat;
    private float m_camerax;
    private float m_cameraz;
    private float m_count;
    private bool bInit;
    private float m_speed = 0.001f;
    private GameObject m_fuzhu;
    private System.Action m_deathAnimation;
    private float m_lastDistance;
    private float m_currentDistance;
    private ZombieBase m_ZombieBase;
    private Animator m_Animator;
    public void InitPosition(Vector3 _enemyPosition, Transform _enemy, System.Action _deathAnimation, ZombieBase _ZombieBase, Animator _animator)
    {
        renderer.enabled = true;
        int index = Random.Range(0, m_camera.Length);
        m_Camerat = m_camera[index];
        m_Camerat.enabled = true;
        InitMoveCamera(index);
        TweenPosition cameraTween = m_Camerat.gameObject.GetComponent<TweenPosition>();
        if (cameraTween)
        {
            cameraTween.Play();
        }

        m_EnemyPosition = _enemyPosition;
        transform.LookAt(m_EnemyPosition);
        m_Enemy = _enemy;
        Invoke("AddSpeed", 3);
        InvokeRepeating("StartMove", 0.01f, 0.01f);
        InvokeRepeating("MoveCamera", 0.01f, 0.01f);
        bInit = true;
        m_fuzhu = new GameObject("fuzhu");
        m_fuzhu.transform.position = m_Enemy.transform.position;
        m_deathAnimation = _deathAnimation;
        m_ZombieBase = _ZombieBase;
        m_Animator = _animator;
    }


    /// <summary>
    /// Sets the per-tick drift for cameras 0, 2, 3 and 4; camera 1 keeps both drifts at zero and
    /// stays still.
    /// </summary>
    private void InitMoveCamera(int index)
    {
        if (index == 0)
        {
            m_cameraz = -0.02f;
        }
        else if (index == 2)
        {
            m_camerax = 0.02f;
        }
        else if (index == 3)
        {
            m_camerax = -0.02f;
        }
        if (index == 4)
        {
            m_cameraz = -0.02f;
        }
    }
    private void MoveCamera()
    {
        // m_count grows by 0.01 per call, so the drift stops after about 900 calls.
        m_count += 0.01f;
        if (m_count < 9)
        {
            m_Camerat.transform.localPosition += new Vector3(m_camerax, 0, m_cameraz);
        }
    }

    private void AddSpeed()
    {
        // Speed jumps from 0.001 to 0.5 units per tick, giving a slow start and a fast finish.
        m_speed = 0.5f;
    }

    private void StartMove()
    {
        transform.LookAt(m_EnemyPosition);
        m_fuzhu.transform.LookAt(m_Enemy.transform);
        transform.Translate(Vector3.forward * m_speed);
        m_fuzhu.transform.Translate(Vector3.forward * m_speed);
        m_currentDistance = Vector3.Distance(transform.position, m_Enemy.position);
        // && binds tighter than ||. The bullet hits when it is within 2 units of the helper, or
        // when the distance to the enemy stops shrinking; a zero m_lastDistance marks the first
        // tick and blocks the second test.
        if (Vector3.Distance(transform.position, m_fuzhu.transform.position) < 2 || m_currentDistance>=m_lastDistance && m_lastDistance!=0)
        {
            CancelInvoke("StartMove");
            transform.renderer.enabled = false;
            CancelInvoke("StartMove");
            AssetManager.Instantiate("Prefab/Effect/CFXM2_BloodHeavy", m_EnemyPosition);
            m_Enemy.GetComponent<ZombieBase>().StartDeath();
            ShowWin();
            m_ZombieBase.ShowWin();
            m_deathAnimation();
            m_Animator.speed = 1;
        }
        // Stored after the test, so the next tick compares against this one.
        m_lastDistance = m_currentDistance;
    }

    private void ShowWin()
    {
        m_Camerat.enabled = false;
        Destroy(m_fuzhu);
        Destroy(gameObject);
    }
}
