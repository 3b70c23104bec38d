/*
 * Counts frames, and once more than updateInterval seconds of real time have passed, turns the
 * count into frames per second. The result is drawn as an integer label.
 */
using UnityEngine;


public class ShowFPS : MonoBehaviour
{
    public float updateInterval = 0.5F;

    private float fps = 0.0F;

    private float lastInterval;

    private int frames = 0;

    void Start()
    {
        lastInterval = Time.realtimeSinceStartup;
        frames = 0;
    }

    void Update()
    {
        ++frames;

        float timeNow = Time.realtimeSinceStartup;

        if (timeNow > lastInterval + updateInterval)
        {
            // For example, 30 frames over 0.52 s gives about 57.7. realtimeSinceStartup is not
            // affected by timeScale.
            fps = frames / (timeNow - lastInterval);
            frames = 0;
            lastInterval = timeNow;
        }
    }


    void OnGUI()
    {
        int showFps = (int)fps;
        // The value is truncated, not rounded, and drawn in a fixed pixel rectangle.
        GUI.Label(new Rect(50, 400, 100, 20), showFps.ToString());
    }
} 
