/*
 * Keeps bVisible true while any camera renders this object's renderer, updated by Unity's
 * visibility callbacks.
 */
using UnityEngine;

public class ObjVisible : MonoBehaviour
{

    public bool bVisible = false;

    void Start()
    {

    }


    void OnBecameVisible()
    {
        bVisible = true;
    }

    void OnBecameInvisible()
    {
        bVisible = false;
    }

}
