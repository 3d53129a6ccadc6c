/*
 * Asset holding one weather state's settings: a priority, two EnviroWeatherPreset references (a
 * general one and one for Dutch Harbor), ocean values with a blend time, and an ocean effects
 * playlist. Each serialized field is read through a get-only property.
 */
using System.Collections.Generic;
using Sellaro.DeadliestCatch.GameData.Audio;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Serialization;

namespace Sellaro.DeadliestCatch.GameData.Weather
{
    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Weather/WeatherPreset")]
    public sealed class WeatherPreset : ScriptableObject
    {
        public int Priority => _Priority;
        public EnviroWeatherPreset EnviroWeatherPreset => _EnviroWeatherPreset;
        public EnviroWeatherPreset DutchHarborEnviroWeatherPreset => _DutchHarborEnviroWeatherPreset;
        
        public List<float> OceanValues => _OceanValues;
        public float BlendTime => _BlendTime;
        public Playlist OceanEffectsPlaylist => _OceanEffectsPlaylist;
        
        [SerializeField] private int _Priority;
        [SerializeField] private EnviroWeatherPreset _EnviroWeatherPreset;
        [SerializeField] private EnviroWeatherPreset _DutchHarborEnviroWeatherPreset;
        
        /// <summary>
        /// Data serialized under the name "_OcenaValues" still loads into this field.
        /// </summary>
        [FormerlySerializedAs("_OcenaValues")]
        [FoldoutGroup("Water Settings")]
        [SerializeField] private List<float> _OceanValues = new List<float>(4);
        [FoldoutGroup("Water Settings")] 
        [SerializeField] private float _BlendTime;
        [FoldoutGroup("Water Settings")] 
        [SerializeField] private Playlist _OceanEffectsPlaylist;
    }
}
