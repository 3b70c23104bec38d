/*
 * Flies a thrown weapon from a fixed start point in the camera's direction. It spins, rises for
 * its first two seconds and slows as it goes, and this code resolves what happens when it lands or
 * hits. Start and the hit handlers read the weapon record set by Init or InitLow, mostly through
 * mId. Ids 1 and 2 hurt an enemy on contact, and id 2 sticks in it via Stop; other ids explode
 * through Boom. StopMove hands a landed weapon back to physics, and b_Adsorbent, set by Stop,
 * halts flight, further hits and StopMove.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class ThrowMove :MonoBehaviour
{
    /// <summary>
    /// Forward speed, falling by 1 per second of flight; FixedUpdate moves the weapon at 1.5 times
    /// this value.
    /// </summary>
    float mSpeed        =  15;
    /// <summary>
    /// Seconds of climb; mCurrentTime counts from 0 to 1 over this span.
    /// </summary>
    float mTotalTime    =   2;
    float mCurrentTime  =   0;
    float mReduceCurrentTime=0;
    float mReduceTotalTime = 1;
    /// <summary>
    /// Climb speed in world units per second, reduced in Start for downward throws.
    /// </summary>
    float mUpSpeed      =   2;

    Vector3 mThrowEnd;
    Quaternion mRotation;
    bool bMove = true ;
    int mId;
    bool bBoom = false;
    float turningSpeed = 1.0f; // Speed of turn.
    Quaternion m_rot;
    Vector3 m_dir;
    Vector3 m_euler;
    Quaternion m_toTarget;

    float mCurrentSpeed = 12;
    float mMaxSpeed;

    DB_ThrowWeapon mThrowWeapon;

    public float m_MinEularX = 0;
    public float m_MaxEularX = 30;

    public float m_MaxUpSpeed = 0;
    public float m_MinUpSpeed = 0;

    bool b_protect = false;
    bool b_Low = false;
    float m_LowTotalMoveTime;

    /// <summary>
    /// Set by Stop once the weapon sticks in a target; it blocks flight, collisions and StopMove.
    /// </summary>
    bool b_Adsorbent = false;

    /// <summary>
    /// World direction captured at launch; the flight keeps it even though the object spins.
    /// </summary>
    Vector3 m_ForwardDicetion;

    public void Init(Vector3 _endPos, DB_ThrowWeapon _weapon)
    {
        mThrowWeapon = _weapon;
        mId = mThrowWeapon.Id;
        
    }

    void Init()
    {
        transform.rotation = Camera.main.transform.rotation;
    }

    public void InitLow(Vector3 _endPos, DB_ThrowWeapon _weapon)
    {
        mThrowEnd = _endPos;
        mThrowWeapon = _weapon;
        mId = mThrowWeapon.Id;
    }
        
    /// <summary>
    /// Signed angle: 350 becomes -10.
    /// </summary>
    float Engle(float _x)
    {
        if (_x > 180)
        {
            _x -= 360F;
        }
        return _x;
    }

	// Use this for initialization
	void Start () 
    {
        // The launch point is the position of the ThrowStartPosition/Cube object, and the rotation
        // is the camera's.
        transform.position = GameObject.Find("ThrowStartPosition/Cube").transform.position;
        transform.rotation = Camera.main.transform.rotation;

        m_ForwardDicetion = transform.forward;

        gameObject.layer = 0;
        Transform[] _transform = GetComponentsInChildren<Transform>();
        foreach (Transform _temp in _transform)
        {
            _temp.gameObject.layer = 0;
        }

        BoxCollider _boxCollider = GetComponent<BoxCollider>();
        if (_boxCollider)
        {
            _boxCollider.enabled = true;
        }

        BoxCollider[] _boxColliders = GetComponentsInChildren<BoxCollider>();
        foreach (BoxCollider _temp in _boxColliders)
        {
            _temp.enabled = true;
        }

        mCurrentTime = 0f;
        bMove = true;
        // Removed after 50 s if nothing else ends it first.
        Destroy(gameObject, 50);
        if (mId == 2)
        {
            transform.GetComponentInChildren<KnifeRotation>().StartRotation();
        }

        // A downward pitch (positive) slows the climb. The divisor is half the pitch, clamped to
        // 1..10, so 10 degrees gives 2 / 5 = 0.4, and 30 degrees hits the cap at 0.2; pitches up
        // to 2 degrees change nothing.
        float _pitch = Engle(Camera.main.transform.eulerAngles.x);
        if (_pitch > 0)
        {
            mUpSpeed /= Mathf.Clamp(_pitch / 2, 1, 10);
        }

        Init();
        // Clears all freeze constraints so the body can turn and fall freely once physics takes
        // over.
        rigidbody.constraints = RigidbodyConstraints.None;
        AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/gun/throw");
    }

    void FixedUpdate()
    {
        if (!bMove||b_Adsorbent) return;
        // Spins 50 degrees about the local x axis every physics step.
        transform.Rotate(Vector3.right * 50);
        // Below a world height of 0.1 the weapon counts as landed; this step's motion still runs
        // after StopMove.
        if(transform.position.y < 0.1f)
        {
            StopMove();
        }
            
        // Climb phase: mCurrentTime gains fixedDeltaTime / 2 per step, so the rise lasts about 2
        // seconds.
        if(mCurrentTime<=1)
        {
            mCurrentTime += Time.fixedDeltaTime / mTotalTime;
            transform.Translate(Vector3.up * mUpSpeed*Time.fixedDeltaTime, Space.World);
        }

         // Forward drive starts at 15 * 1.5 = 22.5 units per second and stops once mSpeed reaches
         // 0, after about 15 seconds.
         if (mSpeed > 0)
        {
            mSpeed -= Time.fixedDeltaTime * 1;
            
            transform.Translate(m_ForwardDicetion * mSpeed * 1.5f * Time.fixedDeltaTime, Space.World);
        }

    }

    /// <summary>
    /// Ids 1 and 2 do not explode; they are only scheduled for removal after 3 s. Other ids spawn
    /// the weapon's effect at this position with its damage, then vanish.
    /// </summary>
    void Boom()
    {
        if (bBoom) return;
        bBoom = true;
        if (mId != 1&&mId!=2)
        {
            GameObject boom = AssetManager.Instantiate(mThrowWeapon.EffectPath);
            boom.transform.position = transform.position;
            boom.GetComponent<ThrowBoom>().SetDamage(mThrowWeapon.Damage);
            boom.name = "Boom";
            Destroy(boom, 5);
            Destroy(gameObject);
        }
        else
        {
            Destroy(gameObject, 3);
        }

    }

    /// <summary>
    /// Variant called after an enemy hit; for ids 1 and 2 it only sets bBoom, which blocks later
    /// enemy hits and explosions.
    /// </summary>
    void Boom( Vector3 pos )
    {
        if (bBoom) return;
        bBoom = true;
        if (mId != 1&&mId!=2)
        {
            GameObject boom = AssetManager.Instantiate(mThrowWeapon.EffectPath);
            boom.GetComponent<ThrowBoom>().SetDamage(mThrowWeapon.Damage);
            boom.name = "Boom";
            boom.transform.position = transform.position;
            Destroy(boom, 5);
            Destroy(gameObject);
        }

    }

    /// <summary>
    /// Hitting an enemy with id 1 or 2 deals damage directly. The layer check below runs as well,
    /// so an enemy on one of those layers also triggers StopMove, which leaves a knife stuck in it
    /// (id 2) where it is, and Boom.
    /// </summary>
    void OnCollisionEnter(Collision collisionInfo)
    {
        // Collisions are ignored while protected or once the weapon is stuck.
        if (b_protect)
        {
            return;
        }

        if (b_Adsorbent)
        {
            return;
        }

        if (collisionInfo.gameObject.tag == "Enemy")
        {
            // An exploded or spent weapon damages no further enemies.
            if (bBoom) return;
            if (mId == 1)
            {
                collisionInfo.transform.GetComponent<ZombieBase>().ThrowBeAttack(mThrowWeapon.Damage, transform, AttackType.Throw);

                UIMessageBox.Instance.ShowText_NumWhite(collisionInfo.transform.GetComponent<ZombieBase>().mBloodTranPos.position, mThrowWeapon.Damage);
                AssetManager.Instantiate("Prefab/Effect/CFXM2_BloodHeavy", collisionInfo.transform.position);

                AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/hurt_sound/gun_hurt01");
            }
            else if (mId == 2)
            {
                collisionInfo.transform.GetComponent<ZombieBase>().ThrowBeAttack(mThrowWeapon.Damage, transform, AttackType.Throw);
                UIMessageBox.Instance.ShowText_NumWhite(collisionInfo.transform.GetComponent<ZombieBase>().mBloodTranPos.position, mThrowWeapon.Damage);
                AssetManager.Instantiate("Prefab/Effect/CFXM2_BloodHeavy", collisionInfo.transform.position);
                Stop();
                // Parenting to the enemy makes the stuck knife follow it.
                transform.SetParent(collisionInfo.transform);

                AudioManager.Instance.PlayeSoundByPath(gameObject, "Audio/hurt_sound/gun_hurt01");
            }
            Boom(collisionInfo.transform.position);
        }
        // Layers 0, 9, 10 and 11 end the flight.
        if(collisionInfo.gameObject.layer == 0
              || collisionInfo.gameObject.layer == 10
              || collisionInfo.gameObject.layer == 9
              || collisionInfo.gameObject.layer == 11)
        {
            StopMove();
            Boom();

            StopRotation();
        }
    }

    /// <summary>
    /// Only the id 2 weapon has a spinning child to stop.
    /// </summary>
    void StopRotation()
    {
        if (mId == 2)
        {
            transform.GetComponentInChildren<KnifeRotation>().StopRotation();
        }
    }

    /// <summary>
    /// Freezes the weapon in place: it becomes kinematic and gravity-free, is flagged stuck, and
    /// its first BoxCollider, on itself or a child, is disabled.
    /// </summary>
    public void Stop()
    {
        bMove = false;

        rigidbody.useGravity = false;
        b_Adsorbent = true;
        rigidbody.isKinematic = true;

        transform.GetComponentInChildren<BoxCollider>().enabled = false;

    }

    /// <summary>
    /// Drops the weapon into ordinary physics with gravity; ids 1 and 2 are removed after 2 s, and
    /// other ids explode at once. Does nothing once the weapon is stuck.
    /// </summary>
    void StopMove()
    {
        if (b_Adsorbent) return;
        bMove = false;
        rigidbody.useGravity = true;
        rigidbody.isKinematic = false;
        
        if (mId == 1 || mId == 2)
        {
            Destroy(gameObject, 2);
        }
        else
        {
            Boom();
        }
    }
}
