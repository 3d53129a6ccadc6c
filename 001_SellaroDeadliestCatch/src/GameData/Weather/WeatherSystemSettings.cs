/*
 * Asset for the weather system's global tuning: the range of how long a weather preset lasts, a
 * maximum wind direction change, a water blend time, and the list of available WeatherPreset
 * assets, each read through a get-only property.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.Weather
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Weather/WeatherSystemSettings")]
    public sealed class WeatherSystemSettings : ScriptableObject
    {
        public float WeatherPresetMinTimeDuration => _WeatherPresetMinTimeDuration;
        public float WeatherPresetMaxTimeDuration => _WeatherPresetMaxTimeDuration;
        public float WindMaxDirectionChange => _WindMaxDirectionChange;
        public float WaterBlendTime => _WaterBlendTime;
        public List<WeatherPreset> WeatherPresets => _WeatherPresets;
        
        /// <summary>
        /// Both duration fields are in in-game minutes per their tooltips; nothing here checks that
        /// the minimum stays at or below the maximum.
        /// </summary>
        [Tooltip("Time Duration in minutes (in game time)")]
        [SerializeField] private float _WeatherPresetMinTimeDuration;
        [PropertyTooltip("Time Duration in minutes (in game time)")]
        [SerializeField] private float _WeatherPresetMaxTimeDuration;
        [SerializeField] private float _WindMaxDirectionChange;
        [SerializeField] private float _WaterBlendTime;
        
        [SerializeField] 
        private List<WeatherPreset> _WeatherPresets = new List<WeatherPreset>();
    }
}
