/*
 * Holds the graphics options as observable stored values and keeps them consistent with named
 * quality presets. Choosing a preset through ActiveQuality writes its Unity, water and cloud
 * values. Editing the water or cloud values afterwards marks the selection as custom, index -1.
 * Serialize snapshots the values into Data, embedding the custom values only when no preset is
 * active, and Deserialize reapplies them. Initialize, called by Zenject after binding, must run
 * before these links between values exist.
 */
#region Header

using System;
using System.Collections.Generic;
using System.Linq;
using Sellaro.DeadliestCatch.Systems.Settings;
using Sirenix.OdinInspector;
using UltimateWater;
using UnityEngine;
using Zenject;

#endregion

namespace Sellaro.DeadliestCatch.GameData.Settings
{
    [Serializable]
    public sealed class GraphicsSettings : IInitializable, ISettings
    {
        #region Public Properties

        /// <summary>
        /// Source of the cloud quality names returned by QualityVolumetricCloudsLevelNames.
        /// </summary>
        public List<stored_volumetricCloudsQuality> VolumetricCloudsQualityList = new List<stored_volumetricCloudsQuality>();
        
        [InlineEditor(InlineEditorModes.GUIOnly)]
        public stored_int ActiveQuality;

        [InlineEditor(InlineEditorModes.GUIOnly)]
        public stored_int UnityQuality;

        [InlineEditor(InlineEditorModes.GUIOnly)]
        public stored_int WaterQuality;

        [InlineEditor(InlineEditorModes.GUIOnly)]
        public stored_resolution Resolution;

        [InlineEditor(InlineEditorModes.GUIOnly)]
        public stored_int DisplayMode;

        [InlineEditor(InlineEditorModes.GUIOnly)]
        public stored_bool VSync;

        [InlineEditor(InlineEditorModes.GUIOnly)]
        public stored_float Gamma;

        [InlineEditor(InlineEditorModes.GUIOnly)]
        public stored_float Brightness;

        [InlineEditor(InlineEditorModes.GUIOnly)]
        public stored_bool VolumetricClouds;

        [InlineEditor(InlineEditorModes.GUIOnly)]
        public stored_int VolumetricCloudsQuality;
        #endregion

        #region Fields

        [SerializeField, HideReferenceObjectPicker]
        private List<Quality> _QualityLevels = new List<Quality>();
        
        /// <summary>
        /// Set only while Apply(Quality) writes preset values, so that SwitchToCustom ignores those
        /// writes.
        /// </summary>
        private bool _ActiveQualityChanging;

        #endregion


        #region ISettings implementation
        public List<string> QualityVolumetricCloudsLevelNames
        {
            get { return VolumetricCloudsQualityList.Select(x => x.Name).ToList(); }
        }
        public List<string> QualityLevelNames
        {
            get
            {
                return _QualityLevels.Select(x => x.Name).ToList();
            }
        }

        public List<string> WaterLevelNames
        {
            // Names come from UltimateWater's global quality settings rather than from this class.
            get { return WaterQualitySettings.Instance.Names.ToList(); }
        }

        public void Initialize()
        {
            // Only water and cloud edits switch the selection to custom. UnityQuality, resolution,
            // VSync, gamma and brightness do not.
            ActiveQuality.OnValueChanged += Apply;
            VolumetricClouds.OnValueChanged += _ => SwitchToCustom();
            VolumetricCloudsQuality.OnValueChanged += _ => SwitchToCustom();
            WaterQuality.OnValueChanged += _ => SwitchToCustom();
        }

        /// <summary>
        /// -1 is skipped because it means custom. Any other index must lie within _QualityLevels,
        /// or the list indexer throws ArgumentOutOfRangeException.
        /// </summary>
        public void Apply(int qualityIndex)
        {
            if (qualityIndex == -1)
            {
                return;
            }

            Apply(_QualityLevels[qualityIndex]);
        }

        public object Serialize()
        {
            var data = new Data
            {
                ActiveQuality = ActiveQuality.Value,
                ScreenWidth = Resolution.Value.width,
                ScreenHeight = Resolution.Value.height,
                DisplayMode = DisplayMode.Value,
                VSync = VSync.Value,
                Gamma = Gamma.Value,
                Brightness = Brightness.Value,
                Custom = null,
            };

            // Custom values are stored only with index -1. With a preset, the index alone rebuilds
            // them on load.
            if (data.ActiveQuality == -1)
            {
                data.Custom = new Quality
                {
                    Name = "Custom",
                    UnityQuality = UnityQuality.Value,
                    VolumetricClouds = VolumetricClouds.Value,
                    VolumetricCloudsQuality = VolumetricCloudsQuality.Value,
                    WaterQuality = WaterQuality.Value,
                };
            }

            return data;
        }

        public void Deserialize(object obj)
        {
            // The cast throws InvalidCastException if the stored object is not Data.
            var data = (Data) obj;

            // The quality values are applied before ActiveQuality is set, so they are already in
            // place when its change is published.
            if (data.ActiveQuality == -1)
            {
                Apply(data.Custom);
            }
            else
            {
                Apply(data.ActiveQuality);
            }

            ActiveQuality.Notify = data.ActiveQuality;
            VSync.Notify = data.VSync;
            DisplayMode.Notify = data.DisplayMode;
            Gamma.Notify = data.Gamma;
            Brightness.Notify = data.Brightness;

            // A stored width or height of 0 falls back, per dimension, to the current screen
            // resolution. For example, 0 by 1080 on a 2560 by 1440 screen gives 2560 by 1080.
            Resolution.Notify = new Resolution
            {
                width = (data.ScreenWidth == 0) ? Screen.currentResolution.width : data.ScreenWidth,
                height = (data.ScreenHeight == 0) ? Screen.currentResolution.height : data.ScreenHeight,
            };
        }

        #endregion

        #region Methods

        private void Apply(Quality quality)
        {
            // The flag brackets the preset writes so that any change handler reaching
            // SwitchToCustom returns early instead of setting ActiveQuality to -1.
            _ActiveQualityChanging = true;

            WaterQuality.Notify = quality.WaterQuality;
            VolumetricClouds.Notify = quality.VolumetricClouds;
            VolumetricCloudsQuality.Notify = quality.VolumetricCloudsQuality;
            UnityQuality.Notify = quality.UnityQuality;

            VSync.Notify = VSync.Value;

            _ActiveQualityChanging = false;
        }
        private void SwitchToCustom()
        {
            if (ActiveQuality.Value == -1 || _ActiveQualityChanging)
            {
                return;
            }

            // Apply(int) ignores -1, so marking the selection custom does not push any preset
            // values.
            ActiveQuality.Value = -1;
        }

        #endregion

        #region Nested Type: Quality

        [Serializable]
        public sealed class Quality
        {
            [ReadOnly]
            public string Name;
            public int UnityQuality;
            public int WaterQuality;
            public bool VolumetricClouds;
            public int VolumetricCloudsQuality;
        }

        #endregion

        #region Nested Type: Data

        [Serializable]
        public sealed class Data
        {
            public int ActiveQuality;
            public int ScreenWidth;
            public int ScreenHeight;
            public int DisplayMode;
            public bool VSync;
            public float Gamma;
            public float Brightness;
            public Quality Custom;
        }

        #endregion
    }
}
