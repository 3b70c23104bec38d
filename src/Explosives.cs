using UnityEngine;

public class Explosives : MonoBehaviour
{

    public int mHealth;
    // Use this for initialization
    void Start()
    {
	
    }
	
    // Update is called once per frame
    void Update()
    {

    }

    void OnParticleCollision(GameObject other)
    {
        // Any particle hit from another object deals a fixed 100 damage.
        if (other != gameObject)
        {
            BeAttacked(100);
        }
    }
    public void BeAttacked(int _damage)
    {
        mHealth -= _damage;
        // Explodes only on the hit that uses the health up; Destroy takes effect later.
        if (mHealth <= 0 && mHealth + _damage > 0)
        {
            GameObject explosion = AssetManager.Instantiate("Prefab/Effect/TestEffect/Explosion 16");
            explosion.transform.position = transform.position;
            Destroy(gameObject);
        }
    }

    public void SetHealth(int _health)
    {
        mHealth = _health;
    }
}
