/*
 * Pushes graphics settings into the engine: water quality, Unity quality level, display mode,
 * vsync, resolution and volumetric clouds. Initialize subscribes a handler to each stored value
 * and then calls Refresh, which applies all current values in one pass, and Dispose unsubscribes
 * them. Display mode and resolution changes both end in a MEC coroutine that waits three frames
 * before calling Screen.SetResolution, and each display mode change re-applies the stored
 * resolution. The cloud handlers do nothing while no EnviroSkyMgr instance exists, and Refresh can
 * be called again later to re-apply everything.
 */
using System;
using System.Collections.Generic;
using MEC;
using UltimateWater;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.GameData.Settings
{
    public sealed class GraphicsSettingsController : IInitializable, IDisposable
    {
        /// <summary>
        /// The handlers also read other values from this instance, such as Resolution and
        /// VolumetricCloudsQualityList.
        /// </summary>
        private readonly GraphicsSettings _Settings;

        public GraphicsSettingsController(GraphicsSettings settings)
        {
            _Settings = settings;
        }

        public void Refresh()
        {
            // Cloud quality is applied before the clouds toggle, and the toggle then applies a
            // quality index of its own.
            OnWaterQualityChange(_Settings.WaterQuality.Value);
            OnUnityQualityChange(_Settings.UnityQuality.Value);
            OnDisplayModeValueChanged(_Settings.DisplayMode.Value);
            OnVSyncChange(_Settings.VSync.Value);
            // The display mode call above already scheduled a resolution change, so this schedules
            // a second one with the same value.
            OnResolutionChange(_Settings.Resolution.Value);
            OnVolumetricCloudsQualityChange(_Settings.VolumetricCloudsQuality.Value);
            OnVolumetricCloudsChange(_Settings.VolumetricClouds.Value);
        }

        void IInitializable.Initialize()
        {
            _Settings.WaterQuality.OnValueChanged += OnWaterQualityChange;
            _Settings.UnityQuality.OnValueChanged += OnUnityQualityChange;
            _Settings.DisplayMode.OnValueChanged += OnDisplayModeValueChanged;
            _Settings.VSync.OnValueChanged += OnVSyncChange;
            _Settings.Resolution.OnValueChanged += OnResolutionChange;
            _Settings.VolumetricClouds.OnValueChanged += OnVolumetricCloudsChange;
            _Settings.VolumetricCloudsQuality.OnValueChanged += OnVolumetricCloudsQualityChange;

            Refresh();
        }

        void IDisposable.Dispose()
        {
            _Settings.WaterQuality.OnValueChanged -= OnWaterQualityChange;
            _Settings.UnityQuality.OnValueChanged -= OnUnityQualityChange;
            _Settings.DisplayMode.OnValueChanged -= OnDisplayModeValueChanged;
            _Settings.VSync.OnValueChanged -= OnVSyncChange;
            _Settings.Resolution.OnValueChanged -= OnResolutionChange;
            _Settings.VolumetricClouds.OnValueChanged -= OnVolumetricCloudsChange;
            _Settings.VolumetricCloudsQuality.OnValueChanged -= OnVolumetricCloudsQualityChange;
        }

        private static void OnWaterQualityChange(int level)
        {
            WaterQualitySettings.Instance.SetQualityLevel(level);
        }

        private static void OnUnityQualityChange(int level)
        {
            // Passing true also applies expensive changes, such as anti-aliasing, at once.
            QualitySettings.SetQualityLevel(level, true);
        }

        private void OnDisplayModeValueChanged(int state)
        {
            // enable correct screen mode
            switch (state)
            {
                // The stored int is compared against DisplayMode enum values, so it must follow
                // the enum's numbering; a value matching no case changes nothing here but still
                // re-applies the resolution below.
                case (int)DisplayMode.FullScreen:
                    Screen.fullScreen = true;

                    // Only an operating system string that begins with Windows 10 gets exclusive
                    // full screen; every other system gets a full-screen window.
                    if (SystemInfo.operatingSystem.StartsWith("Windows 10"))
                    {
                        Screen.fullScreenMode = FullScreenMode.ExclusiveFullScreen;
                    }
                    else
                    {
                        Screen.fullScreenMode = FullScreenMode.FullScreenWindow;
                    }
                    break;
                case (int)DisplayMode.BorderlessFullscreen:
                    Screen.fullScreen = true;
                    Screen.fullScreenMode = FullScreenMode.FullScreenWindow;
                    break;
                case (int)DisplayMode.Windowed:
                    Screen.fullScreen = false;
                    Screen.fullScreenMode = FullScreenMode.Windowed;
                    break;
            }

            // apply current resolution because it requires changing when new screen mode is applied
            Timing.RunCoroutine(ChangeScreen(_Settings.Resolution.Value));
        }

        private static void OnVSyncChange(bool state)
        {
            // A vSyncCount of 1 syncs each frame to the display refresh, and 0 turns vsync off.
            QualitySettings.vSyncCount = state ? 1 : 0;
        }

        private void OnResolutionChange(Resolution value)
        {
            Timing.RunCoroutine(ChangeScreen(value));
        }

        private void OnVolumetricCloudsQualityChange(int qualityType)
        {
            if (EnviroSkyMgr.instance == null)
            {
                return;
            }

            // An index past the end of the list falls back to the first entry; for example, with 3
            // entries, index 3 becomes 0.
            if (qualityType >= _Settings.VolumetricCloudsQualityList.Count)
            {
                qualityType = 0;
            }

            EnviroSkyMgr.instance.CloudSettings.cloudsQualitySettings = _Settings.VolumetricCloudsQualityList[qualityType].Value;
        }

        private void OnVolumetricCloudsChange(bool value)
        {
            if (EnviroSkyMgr.instance == null)
            {
                return;
            }

            // useVolumeClouds is set to true either way; turning the option off only drops the
            // cloud quality to index 0.
            EnviroSkyMgr.instance.useVolumeClouds = true;
            if (!value)
            {
                OnVolumetricCloudsQualityChange(0);
            }
            else
            {
                OnVolumetricCloudsQualityChange(_Settings.VolumetricCloudsQuality.Value);
            }
        }

        /// <summary>
        /// Sets fullScreen from the stored display mode, where both full-screen variants count as
        /// full screen, then waits three frames before applying the resolution.
        /// </summary>
        private IEnumerator<float> ChangeScreen(Resolution value)
        {
            // hacky way, I know
            Screen.fullScreen = _Settings.DisplayMode.Value == (int)DisplayMode.FullScreen ||
                                _Settings.DisplayMode.Value == (int)DisplayMode.BorderlessFullscreen;

            yield return Timing.WaitForOneFrame;
            yield return Timing.WaitForOneFrame;
            yield return Timing.WaitForOneFrame;

            // Uses Screen.fullScreenMode as it stands after the wait, together with the requested
            // width, height and refresh rate.
            Screen.SetResolution(value.width, value.height, Screen.fullScreenMode, value.refreshRate);
        }
    }
}
