/*
 * Moves a thrown axe that spins on a random axis, climbs for m_UpTime seconds and then sinks
 * slowly while it keeps moving forward each physics step. Start aims the axe at m_EndPos, which
 * only Init sets. BeHitDown stops the scripted motion and hands the axe to gravity. Both that path
 * and OnDestroy remove the axe from AxeComing.m_AxeList.
 */
using UnityEngine;

public class AxeThrow : MonoBehaviour
{

    public float m_UpSpeed = 0.02f;
    public float m_Speed = 0.05f;
    public float m_UpTime = 0.5f;

    private Vector3 m_StartPos;
    private Vector3 m_EndPos;
    private Vector3 m_RoationSpeed = new Vector3(1, 0, 0);
    public Transform m_tran;
    private float m_roateSpeed = 10;
    private int m_Damage ;
    private bool b_RightRotation;
    private bool bDown;
    // Use this for initialization
    void Start()
    {
        name = "Axe";
        transform.LookAt(m_EndPos);
        m_tran.localRotation = Quaternion.Euler(new Vector3(Random.Range(0f, 360f), Random.Range(0f, 360f), Random.Range(0f, 360f)));

        // The random roll decides the spin direction: if the local right axis points upward, the
        // axe spins one way, otherwise the other.
        if (Vector3.Dot(m_tran.transform.right, Vector3.up) > 0)
        {
            b_RightRotation = true;
        }
        else
        {
            b_RightRotation = false;
        }
        bDown = false;
        // Without a hit, the axe is removed after 10 seconds.
        Destroy(gameObject, 10);
        AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/gun/revolve");
    }

    void FixedUpdate()
    {
        if (bDown)
        {
            return;
        }
        if (b_RightRotation)
        {
            m_tran.Rotate(Vector3.left * m_roateSpeed);
        }
        else
        {
            m_tran.Rotate(Vector3.right * m_roateSpeed);
        }
        // Moves are per fixed step, not per second; once m_UpTime reaches zero, the descent is a
        // tenth of the climb, e.g. 0.002 units per step against 0.02.
        if (m_UpTime > 0)
        {
            m_UpTime -= Time.fixedDeltaTime;
            transform.Translate(Vector3.up * m_UpSpeed);
        }
        else
        {
            transform.Translate(Vector3.down * m_UpSpeed*0.1f);
        }
        transform.Translate(Vector3.forward * m_Speed);
    }

    public void Init(Vector3 _startPos,Vector3 endPos,int _damage)
    {
        m_StartPos = _startPos;
        m_EndPos = endPos;
        m_Damage = _damage; 
    }

    public int GetDamage()
    {
        return m_Damage;
    }

    public void BeHitDown()
    {
        bDown = true;
        // With the trigger off, the collider collides physically, so the falling axe can land
        // instead of passing through.
        GetComponent<BoxCollider>().isTrigger = false;
        rigidbody.useGravity = true;
        Destroy(gameObject, 2);
        AxeComing.m_AxeList.Remove(gameObject);
    }

    void OnDestroy()
    {
        AxeComing.m_AxeList.Remove(gameObject);
    }
}
