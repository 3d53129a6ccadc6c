/*
 * Keeps ten achievement counters and flags in memory and loads them from PlayerPrefs in
 * Initialize, under keys built from the current Steam user id. Every property setter goes through
 * Set, which marks the stats dirty only when the value really changes. Tick writes all ten values
 * and saves once the store interval has passed, and Dispose writes any change still pending.
 * Render only draws the current values for debugging.
 */
using System;
using Steamworks;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Systems.Steam
{
    /// <summary>
    /// The platform stats fed by SteamStatsAndAchievementsTracker. Flags are stored as 1 or 0, like
    /// platform stats. There is no stats service here, so the values are kept locally per Steam user
    /// in PlayerPrefs: read at start, written back when changed (at most every few seconds) and on
    /// dispose.
    /// </summary>
    public sealed class SteamStatsAndAchievements : IInitializable, ITickable, IDisposable
    {
        /// <summary>
        /// Seconds of unscaled time between writes, so pausing or slowing the game does not delay
        /// saving.
        /// </summary>
        private const float _StoreInterval = 5f;

        private int _TotalCatchedCrabs;
        private float _TotalEarnedMoney;
        private float _TotalDistanceTraveled;
        private int _TotalFixedDevices;
        private int _CurrentSeasonsPlayed;
        private int _CurrentCrewSize;
        private int _HasSoldOnlyCorrectCrabs;
        private int _WasFirstInAnySeason;
        private int _AllSkillsUnlocked;
        private int _AllUpgradesUnlocked;

        /// <summary>
        /// Set by any changed value and cleared by Store; Tick and Dispose write only while it is
        /// set.
        /// </summary>
        private bool _IsDirty;
        private float _LastStoreTime;

        public int TotalCatchedCrabs { get => _TotalCatchedCrabs; set => Set(ref _TotalCatchedCrabs, value); }
        public float TotalEarnedMoney { get => _TotalEarnedMoney; set => Set(ref _TotalEarnedMoney, value); }
        public float TotalDistanceTraveled { get => _TotalDistanceTraveled; set => Set(ref _TotalDistanceTraveled, value); }
        public int TotalFixedDevices { get => _TotalFixedDevices; set => Set(ref _TotalFixedDevices, value); }
        public int CurrentSeasonsPlayed { get => _CurrentSeasonsPlayed; set => Set(ref _CurrentSeasonsPlayed, value); }
        public int CurrentCrewSize { get => _CurrentCrewSize; set => Set(ref _CurrentCrewSize, value); }
        public int HasSoldOnlyCorrectCrabs { get => _HasSoldOnlyCorrectCrabs; set => Set(ref _HasSoldOnlyCorrectCrabs, value); }
        public int WasFirstInAnySeason { get => _WasFirstInAnySeason; set => Set(ref _WasFirstInAnySeason, value); }
        public int AllSkillsUnlocked { get => _AllSkillsUnlocked; set => Set(ref _AllSkillsUnlocked, value); }
        public int AllUpgradesUnlocked { get => _AllUpgradesUnlocked; set => Set(ref _AllUpgradesUnlocked, value); }

        void IInitializable.Initialize()
        {
            // PlayerPrefs returns 0 for a key that was never written, so a new user starts with
            // every stat at zero.
            _TotalCatchedCrabs = PlayerPrefs.GetInt(Key(nameof(TotalCatchedCrabs)));
            _TotalEarnedMoney = PlayerPrefs.GetFloat(Key(nameof(TotalEarnedMoney)));
            _TotalDistanceTraveled = PlayerPrefs.GetFloat(Key(nameof(TotalDistanceTraveled)));
            _TotalFixedDevices = PlayerPrefs.GetInt(Key(nameof(TotalFixedDevices)));
            _CurrentSeasonsPlayed = PlayerPrefs.GetInt(Key(nameof(CurrentSeasonsPlayed)));
            _CurrentCrewSize = PlayerPrefs.GetInt(Key(nameof(CurrentCrewSize)));
            _HasSoldOnlyCorrectCrabs = PlayerPrefs.GetInt(Key(nameof(HasSoldOnlyCorrectCrabs)));
            _WasFirstInAnySeason = PlayerPrefs.GetInt(Key(nameof(WasFirstInAnySeason)));
            _AllSkillsUnlocked = PlayerPrefs.GetInt(Key(nameof(AllSkillsUnlocked)));
            _AllUpgradesUnlocked = PlayerPrefs.GetInt(Key(nameof(AllUpgradesUnlocked)));
            // Starting the interval here means a change made right after start waits the full five
            // seconds before its first write.
            _LastStoreTime = Time.unscaledTime;
        }

        void ITickable.Tick()
        {
            // Example: the last write was at 10.0 and a value changed at 11.0. Ticks skip until
            // unscaled time reaches 15.0, and that tick writes.
            if (_IsDirty && Time.unscaledTime - _LastStoreTime >= _StoreInterval)
            {
                Store();
            }
        }

        void IDisposable.Dispose()
        {
            // Writes changes made within the last interval, which Tick has not yet stored.
            if (_IsDirty)
            {
                Store();
            }
        }

        /// <summary>
        /// Debug view of every stat, drawn from SteamStatsDebug.OnGUI.
        /// </summary>
        public void Render()
        {
            GUILayout.Label($"Total Catched Crabs: {TotalCatchedCrabs}");
            GUILayout.Label($"Total Earned Money: {TotalEarnedMoney}");
            GUILayout.Label($"Total Distance Traveled: {TotalDistanceTraveled}");
            GUILayout.Label($"Total Fixed Devices: {TotalFixedDevices}");
            GUILayout.Label($"Current Seasons Played: {CurrentSeasonsPlayed}");
            GUILayout.Label($"Current Crew Size: {CurrentCrewSize}");
            GUILayout.Label($"Has Sold Only Correct Crabs: {HasSoldOnlyCorrectCrabs}");
            GUILayout.Label($"Was First In Any Season: {WasFirstInAnySeason}");
            GUILayout.Label($"All Skills Unlocked: {AllSkillsUnlocked}");
            GUILayout.Label($"All Upgrades Unlocked: {AllUpgradesUnlocked}");
        }

        private void Set(ref int field, int value)
        {
            // Assigning the same value does not mark the stats dirty, so repeating an assignment
            // every frame causes no extra saves.
            if (field == value)
            {
                return;
            }

            field = value;
            _IsDirty = true;
        }

        private void Set(ref float field, float value)
        {
            // The float comparison is exact, so any difference counts as a change, e.g. money
            // growing by 0.01.
            if (field == value)
            {
                return;
            }

            field = value;
            _IsDirty = true;
        }

        private void Store()
        {
            // All ten stats are written together, not only the changed ones, under the same keys
            // that Initialize reads.
            PlayerPrefs.SetInt(Key(nameof(TotalCatchedCrabs)), _TotalCatchedCrabs);
            PlayerPrefs.SetFloat(Key(nameof(TotalEarnedMoney)), _TotalEarnedMoney);
            PlayerPrefs.SetFloat(Key(nameof(TotalDistanceTraveled)), _TotalDistanceTraveled);
            PlayerPrefs.SetInt(Key(nameof(TotalFixedDevices)), _TotalFixedDevices);
            PlayerPrefs.SetInt(Key(nameof(CurrentSeasonsPlayed)), _CurrentSeasonsPlayed);
            PlayerPrefs.SetInt(Key(nameof(CurrentCrewSize)), _CurrentCrewSize);
            PlayerPrefs.SetInt(Key(nameof(HasSoldOnlyCorrectCrabs)), _HasSoldOnlyCorrectCrabs);
            PlayerPrefs.SetInt(Key(nameof(WasFirstInAnySeason)), _WasFirstInAnySeason);
            PlayerPrefs.SetInt(Key(nameof(AllSkillsUnlocked)), _AllSkillsUnlocked);
            PlayerPrefs.SetInt(Key(nameof(AllUpgradesUnlocked)), _AllUpgradesUnlocked);
            // Save flushes PlayerPrefs to disk at once instead of leaving the values for Unity to
            // write later.
            PlayerPrefs.Save();

            _IsDirty = false;
            // Restarts the interval, so the next write is at least five seconds away.
            _LastStoreTime = Time.unscaledTime;
        }

        /// <summary>
        /// Stats belong to the signed-in user, as platform stats do.
        /// </summary>
        private static string Key(string stat) => $"SteamStats/{SteamUser.GetSteamID()}/{stat}";
    }
}
