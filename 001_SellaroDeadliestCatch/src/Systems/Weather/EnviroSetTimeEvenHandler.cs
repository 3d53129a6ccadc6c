/*
 * Forwards each time sent by WeatherSystem's OnSetCurrentTimeFromCalendarToEnviro event, which
 * fires on every WeatherSystem Tick, to EnviroSkyMgr.SetTime. It subscribes in Start and
 * unsubscribes in OnDestroy.
 */
using System;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Systems.Weather
{
	public sealed class EnviroSetTimeEvenHandler : MonoBehaviour
	{
		[Inject] private WeatherSystem _WeatherSystem;
		
		private void Start() => 
			_WeatherSystem.OnSetCurrentTimeFromCalendarToEnviro += SetTime;

		private void OnDestroy() => 
			_WeatherSystem.OnSetCurrentTimeFromCalendarToEnviro -= SetTime;

		private void SetTime(DateTime time) => 
			EnviroSkyMgr.instance.SetTime(time);
	}
}
