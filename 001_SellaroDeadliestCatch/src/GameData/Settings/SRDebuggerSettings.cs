/*
 * Debug options container shown in SRDebugger's options panel. Its int properties become editable
 * fields and its methods become buttons, labelled, grouped and stepped by the DisplayName,
 * Category, Sort and Increment attributes. A button only raises its matching event, passing the
 * current field value or a weather preset from the inspector Settings. The objects that inject
 * this instance and subscribe do the actual work. A button whose event has no subscriber does
 * nothing. The installer creates the instance through the internal constructor with its serialized
 * Settings.
 */
namespace Sellaro.DeadliestCatch.GameData.Settings
{
    using System;
    using Gameplay.GameEvents;
    using JetBrains.Annotations;
    using Sirenix.OdinInspector;
    using static SROptions;
    using UnityEngine;
    using CategoryAttribute = System.ComponentModel.CategoryAttribute;
    using static SRDebuggerSettings.Settings;

    public sealed class SRDebuggerSettings
    {
        /// <summary>
        /// Inspector-assigned weather presets read by the weather buttons.
        /// </summary>
        private readonly Settings _Settings;
        
        public event EventHandler<SpawnCrabOnSortingTableArgs> SpawnCrabOnSortingTable;
        public event EventHandler<ChangeWeatherArgs> ChangeWeather;
        public event EventHandler CrewLogFileCreated;
        public event EventHandler TutorialStepSkipped;
        /// <summary>
        /// Carries the Money field value as entered, not an amount computed here.
        /// </summary>
        public event EventHandler<int> GetMoney;
        public event EventHandler<int> GoodCrabsAdd;
        public event EventHandler<int> BadCrabsAdd;
        public event EventHandler<int> SeasonsPlayedChanged;
        public event EventHandler LogSteamStats;
        public event EventHandler UnlockCrabsAchi;
        public event EventHandler AllDevicesDamaged;
        public event EventHandler AllDevicesRepaired;
        public event EventHandler UnlockedAllSkills;
        public event EventHandler UnlockedAllUpgrades;

        [DisplayName("Spawn Crab"), Sort(4), Category("Sorting Table"), UsedImplicitly]
        public void SpawnCrab()
        {
            SpawnCrabOnSortingTable?.Invoke(this, new SpawnCrabOnSortingTableArgs());
        }
        
        [DisplayName("Spawn 100 Crab"), Sort(4), Category("Sorting Table"), UsedImplicitly]
        public void Spawn100Crabs()
        {
            for (var i = 0; i < 100; i++)
            {
                SpawnCrabOnSortingTable?.Invoke(this, new SpawnCrabOnSortingTableArgs());
            }
        }

        [DisplayName("Money"), Sort(3), Increment(1000), Category("Currency"), UsedImplicitly]
        public int Money { get; set; } = 1000;

        [DisplayName("Get Money"), Sort(3), Category("Currency"), UsedImplicitly]
        public void IncreaseMoney()
        {
            GetMoney?.Invoke(this, Money);
        }

        [DisplayName("Seasons Played"), Sort(5), Increment(1), Category("Seasons"), UsedImplicitly]
        public int SeasonsPlayed { get; set; } = 1;

        [DisplayName("Set Seasons Played"), Sort(5), Category("Seasons"), UsedImplicitly]
        public void SetSeasonsPlayed()
        {
            SeasonsPlayedChanged?.Invoke(this, SeasonsPlayed);
        }

        [DisplayName("Log Stats"), Sort(5), Category("Seasons"), UsedImplicitly]
        public void LogStats()
        {
            LogSteamStats?.Invoke(this, EventArgs.Empty);
        }

        [DisplayName("Unlock Crabs Achi"), Sort(5), Category("Seasons"), UsedImplicitly]
        public void UnlockCrabs()
        {
            UnlockCrabsAchi?.Invoke(this, EventArgs.Empty);
        }

        [DisplayName("Damage All"), Sort(6), Category("Devices"), UsedImplicitly]
        public void DamageAllDevices()
        {
            AllDevicesDamaged?.Invoke(this, EventArgs.Empty);
        }

        [DisplayName("Repair All"), Sort(6), Category("Devices"), UsedImplicitly]
        public void RepairAllDevices()
        {
            AllDevicesRepaired?.Invoke(this, EventArgs.Empty);
        }

        [DisplayName("Good Crabs"), Sort(4), Increment(1), Category("Crabs"), UsedImplicitly]
        public int GoodCrabs { get; set; } = 1;

        [DisplayName("Bad Crabs"), Sort(4), Increment(1), Category("Crabs"), UsedImplicitly]
        public int BadCrabs { get; set; } = 1;

        [DisplayName("Add Good Crabs"), Sort(4), Category("Crabs"), UsedImplicitly]
        public void AddGoodCrabs()
        {
            GoodCrabsAdd?.Invoke(this, GoodCrabs);
        }

        [DisplayName("Add Bad Crabs"), Sort(4), Category("Crabs"), UsedImplicitly]
        public void AddBadCrabs()
        {
            BadCrabsAdd?.Invoke(this, BadCrabs);
        }

        [Category("Skills and upgrades"), UsedImplicitly]
        public void UnlockAllSkills()
        {
            UnlockedAllSkills?.Invoke(this, EventArgs.Empty);
        }

        [Category("Skills and upgrades"), UsedImplicitly]
        public void UnlockAllUpgrades()
        {
            UnlockedAllUpgrades?.Invoke(this, EventArgs.Empty);
        }

        [Category("Crew"), UsedImplicitly]
        public void CreateCrewLogFile()
        {
            CrewLogFileCreated?.Invoke(this, EventArgs.Empty);
        }

        [DisplayName("Clear Sky Weather"), Category("Weather"), UsedImplicitly]
        public void SetClearSkyWeather()
        {
            // The preset field is passed through as it is, without a check.
            ChangeWeather?.Invoke(this, new ChangeWeatherArgs(_Settings.ClearWeatherPreset));
        }

        [DisplayName("Cloudy Weather"), Category("Weather"), UsedImplicitly]
        public void SetCloudyWeather()
        {
            ChangeWeather?.Invoke(this, new ChangeWeatherArgs(_Settings.CloudyWeatherPreset));
        }

        [DisplayName("Foggy Weather"), Category("Weather"), UsedImplicitly]
        public void SetFoggyWeather()
        {
            ChangeWeather?.Invoke(this, new ChangeWeatherArgs(_Settings.FoggyWeatherPreset));
        }

        [DisplayName("Rain Weather"), Category("Weather"), UsedImplicitly]
        public void SetRainWeather()
        {
            ChangeWeather?.Invoke(this, new ChangeWeatherArgs(_Settings.RainWeatherPreset));
        }

        [DisplayName("Storm Weather"), Category("Weather"), UsedImplicitly]
        public void SetStormWeather()
        {
            ChangeWeather?.Invoke(this, new ChangeWeatherArgs(_Settings.StormWeatherPreset));
        }

        [DisplayName("Snow Weather"), Category("Weather"), UsedImplicitly]
        public void SetSnowWeather()
        {
            ChangeWeather?.Invoke(this, new ChangeWeatherArgs(_Settings.SnowWeatherPreset));
        }

        [DisplayName("Skip Current Step"), Category("Tutorial"), UsedImplicitly]
        public void SkipCurrentTutorialStep()
        {
            TutorialStepSkipped?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Internal, so only code in this assembly, such as the installer, can create it.
        /// </summary>
        internal SRDebuggerSettings(Settings settings)
        {
            _Settings = settings;
        }

        #region Nested Type: Settings

        [System.Serializable]
        internal class Settings
        {
            [BoxGroup("WeatherPreset")]
            public global::Sellaro.DeadliestCatch.GameData.Weather.WeatherPreset ClearWeatherPreset;
            
            [BoxGroup("WeatherPreset")]
            public global::Sellaro.DeadliestCatch.GameData.Weather.WeatherPreset CloudyWeatherPreset;
            
            [BoxGroup("WeatherPreset")]
            public global::Sellaro.DeadliestCatch.GameData.Weather.WeatherPreset FoggyWeatherPreset;
            
            [BoxGroup("WeatherPreset")]
            public global::Sellaro.DeadliestCatch.GameData.Weather.WeatherPreset RainWeatherPreset;
            
            [BoxGroup("WeatherPreset")]
            public global::Sellaro.DeadliestCatch.GameData.Weather.WeatherPreset StormWeatherPreset;
            
            [BoxGroup("WeatherPreset")]
            public global::Sellaro.DeadliestCatch.GameData.Weather.WeatherPreset SnowWeatherPreset;
        }

        #endregion
        
        #region Nested Type: SpawnCrabOnSortingTableArgs

        /// <summary>
        /// Carries no data; raising the event is the request itself.
        /// </summary>
        public sealed class SpawnCrabOnSortingTableArgs : GameEventArgs
        {

        }

        #endregion

        #region Nested Type: ChangeWeatherArgs

       /// <summary>
       /// Immutable carrier of the preset chosen by one of the weather buttons.
       /// </summary>
       public sealed class ChangeWeatherArgs : GameEventArgs
       {
           public Weather.WeatherPreset WeatherPreset { get; }

           public ChangeWeatherArgs(Weather.WeatherPreset weatherPreset)
           {
               WeatherPreset = weatherPreset;
           }
       }

       #endregion
    }
}
