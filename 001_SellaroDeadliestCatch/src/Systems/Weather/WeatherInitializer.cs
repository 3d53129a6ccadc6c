/*
 * Applies WeatherSystem weather changes to the scene. Each change turns the Enviro wind zone by a
 * random yaw, switches the Enviro preset for the selected mode, and blends the UltimateWater
 * profile weights toward the preset's ocean values. Start waits a frame, caches the wind transform
 * and applies the current weather instantly. Until then, and for presets without ocean values,
 * changes are ignored.
 */
using MEC;
using Sellaro.DeadliestCatch.GameData.Weather;
using System.Collections.Generic;
using UltimateWater;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Systems.Weather
{
	public sealed class WeatherInitializer : MonoBehaviour
	{
		[SerializeField]
		private WaterProfileBlend _WaterProfileBlend;
		
		[SerializeField]
		private WeatherSystem.WeatherMode _Mode;

		[Inject]
		private WeatherSystem _WeatherSystem;

		private CoroutineHandle _BlendHandle;

		private Transform _WindTransform;

		private bool _IsInitialized => _WindTransform != null;
		
		private void Start() => Timing.RunCoroutine(Begin());

		private IEnumerator<float> Begin()
		{
			// In MEC, yielding NegativeInfinity waits one frame before the Enviro wind zone is
			// read.
			yield return float.NegativeInfinity;
			
			_WindTransform = EnviroSkyMgr.instance.Components.windZone.transform;
			
			ChangeWeather(_WeatherSystem.CurrentWeather, 0.0f);
		}

		private void OnEnable() => 
			_WeatherSystem.OnWeatherChanged += ChangeWeather;

		private void OnDisable()
		{
			StopBlendWater();
			
			_WeatherSystem.OnWeatherChanged -= ChangeWeather;
		}

		private void ChangeWeather(WeatherPreset preset, float blendTime)
		{
			if(preset.OceanValues.Count == 0 || !_IsInitialized) return;

			bool isPositive = Random.value > 0.5f;
			float maxChange = _WeatherSystem.WeatherSettings.WeatherSystemSettings.WindMaxDirectionChange;
			
			// Yaw changes by Random.value × maxChange with a random sign. For example, maxChange
			// 30, value 0.4 and a negative sign give −12 degrees.
			_WindTransform.eulerAngles += new Vector3(0.0f, Random.value * maxChange * (isPositive ? 1 : -1), 0.0f);
			
			EnviroWeatherPreset enviroPreset = _Mode == WeatherSystem.WeatherMode.CrabVessel ?
				preset.EnviroWeatherPreset : preset.DutchHarborEnviroWeatherPreset;
			
			
			if(blendTime == 0.0f) 
				EnviroSkyMgr.instance.ChangeWeatherInstant(enviroPreset);
			else EnviroSkyMgr.instance.ChangeWeather(enviroPreset);
			
			// Killing any running blend keeps two coroutines from writing the weights at once.
			if(_BlendHandle.IsRunning) Timing.KillCoroutines(_BlendHandle);

			_BlendHandle = Timing.RunCoroutine(
				BlendWeights(_WaterProfileBlend.Weights, preset.OceanValues, blendTime));
		}

		private IEnumerator<float> BlendWeights(List<float> from, List<float> to, float time)
		{
			// Copies are taken because from is the live Weights list that the loop overwrites in
			// place. The to list needs at least as many entries as Weights.
			List<float> begin = new List<float>(from);
			List<float> end = new List<float>(to);
			
			int count = _WaterProfileBlend.Weights.Count;

			for (float counter = 0; counter < time; counter += Time.deltaTime)
			{
				// For example, time 4 and counter 1 give weight 0.25. With time 0 the loop is
				// skipped and the end values are set at once.
				float weight = counter / time;
				
				for (int i = 0; i < count; i++)
				{
					_WaterProfileBlend.Weights[i] = Mathf.Lerp(begin[i], end[i], weight);
				}
				
				// Assigning the list back through the Weights property makes its setter run after
				// the in-place edits.
				_WaterProfileBlend.Weights = _WaterProfileBlend.Weights;
				
				yield return float.NegativeInfinity;
			}

			for (int i = 0; i < count; i++)
			{
				_WaterProfileBlend.Weights[i] = end[i];
			}
			
			_WaterProfileBlend.Weights = _WaterProfileBlend.Weights;
		}
		
		internal void StopBlendWater()
		{
			if(_BlendHandle.IsRunning) Timing.KillCoroutines(_BlendHandle);
		}
	}
}
