/*
 * Copies fog, ambient light, skybox, halo and flare values set in the inspector into Unity's
 * global RenderSettings when the object starts. While m_Test is on, it copies them again every
 * frame so edits show up live.
 */
using UnityEngine;

public class RenderSettingPrefab : MonoBehaviour
{
    public bool m_fog;
    public Color m_fogColor;
    public FogMode m_fogMode;
    public float m_fogDensity;
    public float m_fogStartDistance;
    public float m_fogEndDistance;
    public Color m_ambientLight;
    public Material m_skyboxMaterial;
    public float m_haloStrength;
    public float m_flareStrength;
    public float m_flareFadeSpeed;

    public bool m_Test;

    void Start()
    {
        SettingRender();
    }

    void Update()
    {
        // RenderSettings is global, so if several of these components run, the last one to apply
        // its values wins.
        if (m_Test)
        {
            SettingRender();
        }
    }

    /// <summary>
    /// Every setting is written here, so inspector values left unset, such as a null skybox
    /// material, still overwrite the current scene settings.
    /// </summary>
    void SettingRender()
    {
        RenderSettings.fog = m_fog;
        RenderSettings.fogColor = m_fogColor;
        RenderSettings.fogMode = m_fogMode;
        RenderSettings.fogDensity = m_fogDensity;
        RenderSettings.fogStartDistance = m_fogStartDistance;
        RenderSettings.fogEndDistance = m_fogEndDistance;
        RenderSettings.ambientLight = m_ambientLight;
        RenderSettings.skybox = m_skyboxMaterial;
        RenderSettings.haloStrength = m_haloStrength;
        RenderSettings.flareStrength = m_flareStrength;
        RenderSettings.flareFadeSpeed = m_flareFadeSpeed;
    }
}
