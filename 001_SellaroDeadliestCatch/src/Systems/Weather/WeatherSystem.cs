/*
 * Chooses the current weather preset and drives changes over game time. Initialize registers with
 * the save system, picks a priority-weighted preset and schedules a calendar task that repeats the
 * pick after a random number of game minutes. Each preset change raises OnWeatherChanged with a
 * blend time, and every Tick raises the current game time. Saves store the preset index, and the
 * debugger hook sets presets instantly.
 */
using System;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.GameData.Calendar;
using Sellaro.DeadliestCatch.GameData.Settings;
using Sellaro.DeadliestCatch.GameData.Weather;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Sirenix.OdinInspector;
using System.Linq;
using UnityEngine;
using Zenject;
using ISaveable = Sellaro.DeadliestCatch.Systems.SaveSystem.ISaveable;
using Random = UnityEngine.Random;

namespace Sellaro.DeadliestCatch.Systems.Weather
{
	public sealed class WeatherSystem : IInitializable, IDisposable, ITickable, ISaveable
	{
		public event Action<DateTime> OnSetCurrentTimeFromCalendarToEnviro;
		public event Action<WeatherPreset, float> OnWeatherChanged;

		[ShowInInspector]
		public WeatherPreset CurrentWeather { get; private set; }

		public Settings WeatherSettings { get; }

		private readonly CalendarFacade _CalendarFacade;
		private readonly IGameDateTimeInfo _GameDateTime;
		private readonly SRDebuggerSettings _SRDebuggerSettings;

		/// <summary>
		/// Game minutes until the next weather pick. The value is rerolled on every
		/// SetWeatherPreset call.
		/// </summary>
		private float _WeatherPresetTime;

		[UsedImplicitly]
		internal WeatherSystem(
			Settings settings,
			CalendarFacade calendar,
			IGameDateTimeInfo gameDateTime,
			SRDebuggerSettings srDebuggerSettings)
		{
			WeatherSettings = settings;
			_CalendarFacade = calendar;
			_GameDateTime = gameDateTime;
			_SRDebuggerSettings = srDebuggerSettings;
		}

		public void ChangeWeather() => SetWeatherPreset();

		public void SetWeatherPreset(WeatherPreset weatherPreset, bool instant)
		{
			// Listeners hear only real changes, with blend time 0 when instant. The ocean playlist
			// and the duration roll happen even when the preset is unchanged.
			if (CurrentWeather != weatherPreset)
			{
				CurrentWeather = weatherPreset;

				OnWeatherChanged?.Invoke(CurrentWeather, instant ? 0.0f : WeatherSettings.WeatherSystemSettings.WaterBlendTime);
			}
			
			CurrentWeather.OceanEffectsPlaylist.PlayPlaylist();

			_WeatherPresetTime = GetTimeForWeatherPreset();
		}
		
		/// <summary>
		/// The true argument keys the fields by name in MessagePack.
		/// </summary>
		[Serializable, MessagePack.MessagePackObject(true)]
		private class State
		{
			public int PresetIndex;
			public float PresetTime;
		}

		
		public void Initialize()
		{
			SaveSystem.SaveSystem.Register(this);
			
			_WeatherPresetTime = GetTimeForWeatherPreset();

			ChangeWeatherAndCreateChangeWeatherTask(_GameDateTime.Current);

			_SRDebuggerSettings.ChangeWeather += SrDebuggerSettingsOnChangeWeather;
		}

		public void Dispose()
		{
			SaveSystem.SaveSystem.Unregister(this);
			
			_SRDebuggerSettings.ChangeWeather -= SrDebuggerSettingsOnChangeWeather;
		}

		public void Tick() => OnSetCurrentTimeFromCalendarToEnviro?.Invoke(_GameDateTime.Current);

		Type ISaveable.SerializationType => typeof(State);

		/// <summary>
		/// FindIndex gives −1 when the current preset is not in the list. On load, that index makes
		/// SetWeatherPreset pick a random preset.
		/// </summary>
		byte[] ISaveable.Serialize() => SaveSystem.SaveSystem.Serialize(new State
		{
			PresetIndex = WeatherSettings.WeatherSystemSettings.WeatherPresets.FindIndex(x => x == CurrentWeather)
		});

		void ISaveable.Deserialize(byte[] data)
		{
			State state = SaveSystem.SaveSystem.Deserialize<State>(data);

			_WeatherPresetTime = state.PresetTime;
			
			SetWeatherPreset(state.PresetIndex);
		}

		private void SrDebuggerSettingsOnChangeWeather(object sender, SRDebuggerSettings.ChangeWeatherArgs e) => 
			SetWeatherPreset(e.WeatherPreset, true);

		private void ChangeWeatherAndCreateChangeWeatherTask(DateTime invocationTime)
		{
			// ChangeWeather rerolls _WeatherPresetTime before the task is scheduled, so each delay
			// uses the new roll. The task's action is this same method, which forms a
			// self-renewing chain.
			ChangeWeather();

			_CalendarFacade
				.GameTaskManager
				.CreateTask()
				.SetName("GetNextWeather")
				.AddAction(ChangeWeatherAndCreateChangeWeatherTask)
				.SetStartDateTime(_GameDateTime.Current.AddMinutes(_WeatherPresetTime))
				.Schedule();
		}

		/// <summary>
		/// Unity's float Random.Range includes both ends, and the result is used as game minutes.
		/// </summary>
		private float GetTimeForWeatherPreset() => Random.Range(
			WeatherSettings.WeatherSystemSettings.WeatherPresetMinTimeDuration,
			WeatherSettings.WeatherSystemSettings.WeatherPresetMaxTimeDuration);

		/// <summary>
		/// Sets the weather preset. Default weather preset chosen by priority.
		/// </summary>
		private void SetWeatherPreset(int index = -1)
		{
			// Any index above −1 must fall inside WeatherPresets.
			WeatherPreset preset =
				index > -1 ? WeatherSettings.WeatherSystemSettings.WeatherPresets[index] : GetWeatherPreset();
			
			SetWeatherPreset(preset, false);
		}

		private WeatherPreset GetWeatherPreset()
		{
			// Each preset index appears Priority times, then one entry is drawn uniformly.
			// Priorities 3 and 1 give [0,0,0,1], so preset 0 wins three times in four. At least
			// one positive priority is needed, or the list is empty.
			var weatherPriorities = new System.Collections.Generic.List<int>();

			for (int i = 0; i < WeatherSettings.WeatherSystemSettings.WeatherPresets.Count; i++)
			{
				for (int j = 0; j < WeatherSettings.WeatherSystemSettings.WeatherPresets[i].Priority; j++)
				{
					weatherPriorities.Add(i);
				}
			}

			weatherPriorities = weatherPriorities.OrderBy(x => x).ToList();

			int index = weatherPriorities[Mathf.FloorToInt(Random.value * weatherPriorities.Count)];
			
			return WeatherSettings.WeatherSystemSettings.WeatherPresets[index];
		}
		
		public enum WeatherMode
		{
			CrabVessel,
			DutchHarbor
		}

		[Serializable]
		public sealed class Settings
		{
			public WeatherSystemSettings WeatherSystemSettings;
		}
	}
}
