/*
 * Keeps the stat fields on SteamStatsAndAchievements up to date from gameplay events. Initialize
 * registers with the save system and subscribes a handler to each source, and Dispose undoes the
 * same subscriptions. Counters such as distance, crabs caught, money earned and devices fixed grow
 * a little with each event. Crew size, seasons played and the unlock flags are recomputed by the
 * Refresh coroutine after a short delay. The flags are stored as 1 or 0, and
 * HasSoldOnlyCorrectCrabs and WasFirstInAnySeason stay at 1 once set, because their handlers
 * return early.
 */
using JetBrains.Annotations;
using MEC;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using Sellaro.DeadliestCatch.Gameplay.Enhancements;
using Sellaro.DeadliestCatch.Gameplay.Ship;
using Sellaro.DeadliestCatch.Gameplay.Vessel;
using Sellaro.DeadliestCatch.GameData.CareerMode;
using Sellaro.DeadliestCatch.Structure;
using Sellaro.DeadliestCatch.GameData.Calendar;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using System;
using System.Collections.Generic;
using System.Linq;
using Sellaro.DeadliestCatch.GameData.Settings;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Systems.Steam
{
    [ShowInInspector]
    public sealed class SteamStatsAndAchievementsTracker : IInitializable, IDisposable, ISaveable
    {
        /// <summary>
        /// Static, so code that raises it needs no reference to the tracker; each initialized
        /// tracker counts one fixed device per raise.
        /// </summary>
        public static EventHandler OnDeviceFullyRepaired;

        [Inject] [UsedImplicitly] private Crew _Crew;
        [Inject] [UsedImplicitly] private EnhancementsManager _Enhancements;
        [Inject] [UsedImplicitly] private Career _Career;
        [Inject] [UsedImplicitly] private Game _Game;
        [Inject] [UsedImplicitly] private ISeasonManagement _SeasonInfo;
        [Inject] [UsedImplicitly] private CargoHold _CargoHold;
        [Inject] [UsedImplicitly] private ProcessingFactory _ProcessingFactory;
        [Inject] [UsedImplicitly] [ShowInInspector] private SteamStatsAndAchievements _SteamStats;
        [Inject] [UsedImplicitly] private VesselDistanceTraveled _VesselDistanceTraveled;
        [Inject] [UsedImplicitly] private SRDebuggerSettings _DebuggerSettings;

        Type ISaveable.SerializationType { get { return typeof(SteamStatsAndAchievementsTracker); } }

        void IInitializable.Initialize()
        {
            SaveSystem.SaveSystem.Register(this);
            _VesselDistanceTraveled.DistanceTraveled += OnDistanceTraveled;
            _CargoHold.CrabAdded += OnCrabAdded;
            _ProcessingFactory.OnCrabsSold += OnCrabsSold;
            _Game.OnMoneyChanged += OnMoneyChanged;
            _SeasonInfo.SeasonCompleted += OnSeasonCompleted;
            _Crew.CrewmanAdded += OnCrewmanAdded;
            _Enhancements.Unlocked += OnEnhancementUnlocked;
            _DebuggerSettings.SeasonsPlayedChanged += DebuggerSettingsOnSeasonsPlayedChanged;
            _DebuggerSettings.UnlockCrabsAchi += DebuggerSettingsOnUnlockCrabsAchi;
            _DebuggerSettings.LogSteamStats += DebuggerSettingsOnLogSteamStats;
            OnDeviceFullyRepaired += OnDeviceFullyRepairedAction;
            // Schedules a first recomputation so the snapshot stats reflect the state at startup.
            Timing.RunCoroutine(Refresh());
        }

        void IDisposable.Dispose()
        {
            SaveSystem.SaveSystem.Unregister(this);
            _VesselDistanceTraveled.DistanceTraveled -= OnDistanceTraveled;
            _CargoHold.CrabAdded -= OnCrabAdded;
            _ProcessingFactory.OnCrabsSold -= OnCrabsSold;
            _Game.OnMoneyChanged -= OnMoneyChanged;
            _SeasonInfo.SeasonCompleted -= OnSeasonCompleted;
            _Crew.CrewmanAdded -= OnCrewmanAdded;
            _Enhancements.Unlocked -= OnEnhancementUnlocked;
            _DebuggerSettings.SeasonsPlayedChanged -= DebuggerSettingsOnSeasonsPlayedChanged;
            _DebuggerSettings.UnlockCrabsAchi -= DebuggerSettingsOnUnlockCrabsAchi;
            _DebuggerSettings.LogSteamStats -= DebuggerSettingsOnLogSteamStats;
            OnDeviceFullyRepaired -= OnDeviceFullyRepairedAction;
        }

        private void DebuggerSettingsOnSeasonsPlayedChanged(object sender, int value)
        {
            _SteamStats.CurrentSeasonsPlayed = value;
        }

        private void DebuggerSettingsOnLogSteamStats(object sender, EventArgs args)
        {
            Debug.Log("-------------Steam Stats-------------");
            Debug.Log($"Current Seasons Played: {_SteamStats.CurrentSeasonsPlayed}");
            Debug.Log($"Current Crew Size: {_SteamStats.CurrentCrewSize}");
            Debug.Log($"All Skills Unlocked: {_SteamStats.AllSkillsUnlocked}");
            Debug.Log($"All Upgrades Unlocked: {_SteamStats.AllUpgradesUnlocked}");
            Debug.Log($"Total Distance Traveled: {_SteamStats.TotalDistanceTraveled}");
            Debug.Log($"Total Catched Crabs: {_SteamStats.TotalCatchedCrabs}");
            Debug.Log($"Total Fixed Devices: {_SteamStats.TotalFixedDevices}");
            Debug.Log($"Total Earned Money: {_SteamStats.TotalEarnedMoney}");
            Debug.Log($"Has Sold Only Correct Crabs: {_SteamStats.HasSoldOnlyCorrectCrabs}");
            Debug.Log($"Wa sFirst In Any Season: {_SteamStats.WasFirstInAnySeason}");
            Debug.Log("-------------Steam Stats-------------");
        }

        private void DebuggerSettingsOnUnlockCrabsAchi(object sender, EventArgs args)
        {
            // Overwrites the counter instead of adding to it; later OnCrabAdded calls count up
            // from this value.
            _SteamStats.TotalCatchedCrabs = 2000000;
        }

        private void OnDistanceTraveled(object sender, VesselDistanceTraveled.DistanceDeltaArgs args)
        {
            // Each event carries only a distance delta, so the stat is a running kilometre total.
            _SteamStats.TotalDistanceTraveled += (float)args.Distance.TotalKilometers;
        }

        private void OnCrabAdded(object sender, CargoHold.CrabAddedArgs args)
        {
            _SteamStats.TotalCatchedCrabs++;
        }

        private void OnCrabsSold(object sender, ProcessingFactoryArgs.CrabsSold args)
        {
            if (_SteamStats.HasSoldOnlyCorrectCrabs == 1)
            {
                return;
            }

            // An empty sale is skipped because All returns true for an empty list and would
            // wrongly set the flag.
            if (args.Crabs.Count <= 0)
            {
                return;
            }

            // Example: a sale of [valid, valid] sets 1 and latches it; [valid, invalid] sets 0
            // until a later sale is fully valid.
            if (args.Crabs.All(x => x.IsValid))
            {
                _SteamStats.HasSoldOnlyCorrectCrabs = 1;
            }
            else
            {
                _SteamStats.HasSoldOnlyCorrectCrabs = 0;
            }
        }

        private void OnMoneyChanged(object sender, Game.MoneyChanged args)
        {
            // Only gains count, so spending never lowers the total: +500 adds 500 and -200 is
            // ignored.
            if (args.Money.TotalUnitedStatesDollars <= 0)
            {
                return;
            }

            _SteamStats.TotalEarnedMoney += (float)args.Money.TotalUnitedStatesDollars;
        }

        private void OnSeasonCompleted(object sender, Season.CompletedArgs args)
        {
            // Scheduled before the latch check, so seasons played and crew size are refreshed even
            // when the flag is already set.
            Timing.RunCoroutine(Refresh());

            if (_SteamStats.WasFirstInAnySeason == 1)
            {
                return;
            }

            // applying 'first' criteria
            if (_SeasonInfo.Participants.Count > 0)
            {
                IParticipants participants = _SeasonInfo.Participants;
                IParticipantEntry first = participants[0];
                // The first entry counts as first unless some other entry earned strictly more:
                // earnings [300, 300, 200] set the flag, while [300, 400] return without setting
                // it.
                for (int i = 1; i < participants.Count; i++)
                {
                    if (participants[i].EarnedMoney > first.EarnedMoney)
                    {
                        return;
                    }
                }
                _SteamStats.WasFirstInAnySeason = 1;
            }
            else
            {
                // With no live participants, the memento of the last played season is used
                // instead. OrderByDescending is stable, so on a tie the earlier entry is ranked
                // top, and the flag is set if the top Identifier is 0.
                if (_Career.GetMemento(_Career.SeasonsPlayed - 1)
                       .Participants.ToList()
                       .OrderByDescending(x => x.EarnedMoney)
                       .ToList()[0].Identifier == 0)
                {
                    _SteamStats.WasFirstInAnySeason = 1;
                }
            }
        }

        private void OnDeviceFullyRepairedAction(object sender, EventArgs args)
        {
            _SteamStats.TotalFixedDevices++;
        }

        private void OnCrewmanAdded(object sender, Crew.CrewmanAddedArgs args)
        {
            // Crew size is read in Refresh, so adding a crewman only schedules a recomputation.
            Timing.RunCoroutine(Refresh());
        }

        private void OnEnhancementUnlocked(object sender, EnhancementsManager.UnlockedArgs args)
        {
            Timing.RunCoroutine(Refresh());
        }

        byte[] ISaveable.Serialize()
        {
            // Returns a one-byte array and stores no tracker state; the stats themselves live on
            // SteamStatsAndAchievements.
            return new byte[1];
        }

        void ISaveable.Deserialize(byte[] data)
        {
            // Ignores the bytes and only schedules a Refresh, so the snapshot stats are recomputed
            // from the restored game state.
            Timing.RunCoroutine(Refresh());
        }

        /// <summary>
        /// Reads state half a second after being scheduled. Overlapping runs each rewrite the same
        /// fields from the current state, so multiple triggers only repeat the work. All returns
        /// true for an empty Skills or Upgrades collection, which gives 1.
        /// </summary>
        private IEnumerator<float> Refresh()
        {
            yield return Timing.WaitForSeconds(0.5f);

            _SteamStats.CurrentSeasonsPlayed = _Career.SeasonsPlayed;
            _SteamStats.CurrentCrewSize = _Crew.CurrentCrewSize;

            if (_Enhancements.Skills.All(x => x.IsUnlocked))
            {
                _SteamStats.AllSkillsUnlocked = 1;
            }
            else
            {
                _SteamStats.AllSkillsUnlocked = 0;
            }

            if (_Enhancements.Upgrades.All(x => x.IsUnlocked))
            {
                _SteamStats.AllUpgradesUnlocked = 1;
            }
            else
            {
                _SteamStats.AllUpgradesUnlocked = 0;
            }
        }
    }
}
