/*
 * Flies a rocket along the camera's line of aim and explodes it on contact or after 60 seconds.
 * Start creates a helper object facing the camera's way. Each physics step the helper advances and
 * the rocket is eased toward it. Init supplies the damage and effect path that Boom hands to the
 * spawned explosion.
 */
using UnityEngine;

public class RocketMove : MonoBehaviour {

    float mCurrentSpeed = 12;

    float turningSpeed = 1.0f; // Speed of turn.

    Quaternion m_rot;
    Vector3 m_dir;
    Vector3 m_euler;
    Quaternion m_toTarget;
    int m_Damage;
    bool bBoom = false;
    string m_EffectPath = string.Empty;

    void Start()
    {
        AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/Boom/ROCKET1");
        // Fallback explosion if nothing is hit within 60 s; Boom's bBoom guard keeps a trigger and
        // this timer from exploding twice.
        Invoke("Boom", 60);
        m_Fuzhu = new GameObject("Fuzhu");
        m_Fuzhu.transform.rotation = Camera.main.transform.rotation;
        // The helper starts at the screen-centre point at the rocket's depth in front of the camera,
        // so the rocket is pulled toward the line of aim.
        m_Fuzhu.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2f, Screen.height / 2f, Camera.main.WorldToScreenPoint(this.transform.position).z));
    }

    void Update()
    {
    }

    public void Init(Vector3 _dir, int _damage)
    {
        m_dir = _dir;
        m_Damage = _damage;
        m_EffectPath = "Prefab/Effect/Boom/CFXM_Wave";
    }

    public void Init(Vector3 _dir, int _damage, string _EffectPath)
    {
        m_dir = _dir;
        m_Damage = _damage;
        m_EffectPath = _EffectPath;
    }

    GameObject m_Fuzhu;

    void FixedUpdate()
    {
        // Translate moves along the helper's own forward, which is the camera's direction at
        // launch, at 12 units per second.
        m_Fuzhu.transform.Translate(Vector3.forward * Time.deltaTime * mCurrentSpeed);

        // The lerp factor is 12 * deltaTime; with a 0.02 s step that is 0.24, so the rocket closes
        // about a quarter of its gap to the helper each step.
        transform.position = Vector3.Lerp(transform.position, m_Fuzhu.transform.position, mCurrentSpeed * Time.deltaTime);
    }

    void OnTriggerEnter(Collider other)
    {
        // Layers 0, 9, 10 and 11 detonate the rocket; contacts on other layers pass through.
        if (other.gameObject.layer == 0
              || other.gameObject.layer == 10
              || other.gameObject.layer == 9
              || other.gameObject.layer == 11)
        {
            Boom();
        }
    }

    void Boom()
    {
        if (bBoom) return;
        bBoom = true;
        GameObject boom = AssetManager.Instantiate(m_EffectPath);
        boom.GetComponent<ThrowBoom>().SetDamage(m_Damage);
        boom.name = "Boom";
        boom.transform.position = transform.position;
        Destroy(boom, 5);
        Destroy(gameObject);
        // The helper is a separate scene object, so it is destroyed as well.
        Destroy(m_Fuzhu);
    }
}
