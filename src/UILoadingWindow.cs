/*
 * A loading screen that starts an asynchronous scene load and shows its progress every frame in a
 * slider and a percent label.
 */
using System.Collections;
using System.Collections.Generic;


using UnityEngine;

public class UILoadingWindow : MonoBehaviour
{


    public UISlider slider;

    public UILabel m_label;
    private float m_process;
    private AsyncOperation m_Async;

    // Use this for initialization
    void Start()
    {

    }

    public void LoadPlay()
    {
        StartCoroutine(LoadSencePlay());
    }
    public void LoadMenu()
    {
        // Hides the joystick, found by name, before the menu scene loads.
        GameObject joystick = GameObject.Find("Joystick");
        if (joystick)
        {
            joystick.SetActive(false);
        }
        StartCoroutine(LoadMenuSence());
    }

    /// <summary>
    /// Reads m_Async every frame, so LoadPlay or LoadMenu must be called straight after the window
    /// is created. The load call runs synchronously inside StartCoroutine, before the coroutine's
    /// first yield.
    /// </summary>
    void Update()
    {
        InitProcess();
    }

    IEnumerator LoadMenuSence()
    {
        m_Async = Application.LoadLevelAsync("MenuSence");
        yield return 0;
    }

    IEnumerator LoadSencePlay()
    { 
        m_Async = Application.LoadLevelAsync("ZombiePlay");
        yield return 0;
    }

    public void Close()
    {
        Destroy(gameObject);
    }
    public void InitProcess()
    {
            slider.value = m_Async.progress;
            if (slider.value >= 1)
            {
                slider.value = 1;
            }
       
        // The percentage is truncated, so a progress of 0.456 shows "45%".
        m_label.text =((int)(m_Async.progress*100)).ToString()+"%";
    }
}
