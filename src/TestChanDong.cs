/*
 * Gives the object a brief jolt and eases it back. Start records the resting position. Dong or
 * DongBoss then move the transform to that position plus a random offset of up to shake_intensity
 * in x and z, with y set to m_down.y. Update pulls it back toward the rest point every frame. Dong
 * ignores calls for m_downTime seconds after each accepted jolt. DongBoss always applies and
 * restarts that timer.
 */
using UnityEngine;

public class TestChanDong : MonoBehaviour {

    public float m_MaxHeight = 1.25f;
    public float m_MinHeight = 1.23f;
    private bool bUp;
    private Vector3 originPosition;
    private Quaternion originRotation;
    public float shake_decay;
    public float shake_intensity = 0.2f;
    public Vector3 m_down = new Vector3(0.2f, 0.4f, 0.2f);
    private float m_Rate = 0.2f;
    public float m_time = 10;
    private float m_currentDownTime;
    private float m_downTime = 3;
    private bool bLock = false;
	// Use this for initialization
	void Start () {
        originPosition = transform.position;
        m_downTime = m_time;
	}
    public void Dong() {
        if (bLock) {
            return;
        }
        m_currentDownTime = Time.time;
        bLock = true;
        Vector3 shakeOffset = Random.insideUnitSphere * shake_intensity;
        shakeOffset.y = m_down.y;
        transform.position = originPosition + shakeOffset;
    }
    public void DongBoss() {
        m_currentDownTime = Time.time;
        Vector3 shakeOffset = Random.insideUnitSphere * shake_intensity;
        shakeOffset.y = m_down.y;
        transform.position = originPosition + shakeOffset;
    }
	// Update is called once per frame
	void Update () {
        if (bLock)
        {
			if(Time.time - m_currentDownTime > m_downTime)
			{
				bLock = false;
			}
		}
		// Each frame covers fixedDeltaTime * m_time of the remaining distance. With a 0.02 step
		// and m_time 10, that is 20% per frame, so the return slows as it nears the origin.
		transform.position = Vector3.Lerp(transform.position, originPosition, Time.fixedDeltaTime * m_time);
        if (shake_intensity > 0)
        {
        }
	}
    private void Shake() {
        originPosition = transform.position;
    }
}
