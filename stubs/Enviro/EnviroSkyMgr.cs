// Stand-in for Enviro's sky manager, weather presets, cloud quality and reflection probe (global namespace); they store what is set and log the weather preset given, nothing renders.
using System;
using UnityEngine;

public class EnviroSkyMgr : MonoBehaviour
{
    public static EnviroSkyMgr instance;

    public bool useVolumeClouds;

    public EnviroCloudSettings CloudSettings = new EnviroCloudSettings();

    public EnviroComponents Components = new EnviroComponents();

    public GameObject Player { get; private set; }

    public Camera PlayerCamera { get; private set; }

    public EnviroWeatherPreset CurrentWeatherPreset { get; private set; }

    public DateTime CurrentTime { get; private set; }

    private void Awake()
    {
        instance = this;
        if (Components.windZone == null)
        {
            var windZone = new GameObject("Enviro Wind Zone");
            windZone.transform.SetParent(transform, false);
            Components.windZone = windZone.AddComponent<WindZone>();
        }
    }

    private void OnDestroy()
    {
        if (instance == this) instance = null;
    }

    /// <summary>
    /// This only stores the two references, while Enviro also starts its sky systems here.
    /// </summary>
    public void AssignAndStart(GameObject player, Camera camera)
    {
        Player = player;
        PlayerCamera = camera;
    }

    /// <summary>
    /// Unlike Enviro, which blends to the new weather over time, this switches the current preset
    /// at once and only logs it.
    /// </summary>
    public void ChangeWeather(EnviroWeatherPreset preset) => Show(preset, "");

    public void ChangeWeatherInstant(EnviroWeatherPreset preset) => Show(preset, " (instant)");

    // The sky the screen would show.
    private void Show(EnviroWeatherPreset preset, string how)
    {
        CurrentWeatherPreset = preset;
        Debug.Log("[sky] weather " + (preset != null ? preset.name : "none") + how);
    }

    public void SetTime(DateTime date) => CurrentTime = date;
}

[Serializable]
public class EnviroCloudSettings
{
    public EnviroVolumeCloudsQualitySettings cloudsQualitySettings = new EnviroVolumeCloudsQualitySettings();
}

[Serializable]
public class EnviroComponents
{
    public WindZone windZone;
}

[Serializable]
public class EnviroVolumeCloudsQualitySettings
{
}

public class EnviroWeatherPreset : ScriptableObject
{
}

public class EnviroReflectionProbe : MonoBehaviour
{
}
