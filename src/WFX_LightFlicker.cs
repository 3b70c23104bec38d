/*
 * Toggles the attached light forever, holding each state until `time` seconds have been counted
 * down frame by frame. The timer then resets to `time`, so any overshoot is dropped.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Light))]
public class WFX_LightFlicker : MonoBehaviour
{
    public float time = 0.05f;
    private float timer;

    void Start()
    {
        timer = time;
        StartCoroutine("Flicker");
    }

    IEnumerator Flicker()
    {
        while(true) {
            light.enabled = !light.enabled;
            while(true) {
                timer -= Time.deltaTime;
                yield return null;
                if(timer<= 0) {
                    timer= time;
                    break;
                }
            }
        }
    }
}
