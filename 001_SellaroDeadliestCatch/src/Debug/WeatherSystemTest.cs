/*
 * Applies a weather preset from the inspector, and asks the weather system to change weather when
 * W is pressed.
 */
using Sellaro.Core;
using Sellaro.DeadliestCatch.GameData.Weather;
using Sellaro.DeadliestCatch.Systems.Weather;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Debug
{
    public class WeatherSystemTest : MonoBehaviour
    {
        [Inject] private WeatherSystem _WeatherSystem;

        [UsedInInspector]
        public void ChangeWeather(WeatherPreset weatherPreset)
        {
            _WeatherSystem.SetWeatherPreset(weatherPreset, true);
        }

        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.W))
            {
                _WeatherSystem.ChangeWeather();
            }
        }
    }
}
