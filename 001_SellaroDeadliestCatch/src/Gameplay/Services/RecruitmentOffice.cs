/*
 * Keeps the season's pool of recruitable crewmen, each pairing a preset with a name. At each
 * season start it clears the pool and draws CrewmenPerSeason distinct presets at random, each with
 * a freshly drawn name. A save stores only list indices, and a load rebuilds the pool from those
 * indices. Initialize registers with the save system and rolls the first pool unless a load has
 * already supplied one. Dispose undoes the registration and the season subscription.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using MessagePack;
using Sellaro.DeadliestCatch.GameData.Calendar;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Services
{
    public sealed class RecruitmentOffice : IInitializable, IDisposable, ISaveable
    {
        /// <summary>
        /// The two lists are parallel: the same position in each describes one recruit.
        /// MessagePackObject(true) keys the members by their names.
        /// </summary>
        [Serializable, MessagePackObject(true)]
        internal sealed class State
        {
            /// <summary> Indices of <see cref="CrewmenOverview.AvailableCrewmen"/>. </summary>
            public List<int> CrewmenIndices = new();
            /// <summary> Indices of <see cref="CrewmenNamesCollection.SourceCollection"/>. </summary>
            public List<int> NamesIndices = new();
        }
        
        private readonly CrewmenOverview _Crewmen;
        private readonly ISeasonInfo _SeasonInfo;
        private readonly CrewmenNamesCollection _NamesCollection;
        private readonly List<CrewmanRuntimePreset> _AvailableCrewmen = new();
        /// <summary>
        /// Set by Deserialize so the next Initialize or season start keeps the loaded recruits
        /// instead of rolling new ones; the flag is cleared once it has been used.
        /// </summary>
        private bool _WasDeserialized;

        // ReSharper disable once MemberCanBePrivate.Global
        public List<CrewmanRuntimePreset> GetAvailableCrewmen() => _AvailableCrewmen;

        internal RecruitmentOffice(PlayerCrewState.Settings crewSettings, ISeasonInfo seasonInfo, CrewmenNamesCollection namesCollection)
        {
            _Crewmen = crewSettings.Crewmen;
            _SeasonInfo = seasonInfo;
            _NamesCollection = namesCollection;
        }

        void IInitializable.Initialize()
        {
            // Registration happens before the deserialize check, so a loaded office still takes
            // part in later saves.
            SaveSystem.Register(this);
            _SeasonInfo.SeasonStarted += OnSeasonStarted;
            if (_WasDeserialized)
            {
                _WasDeserialized = false;
                return;
            }
            // Runs the season handler directly with arguments built from the current season, so a
            // fresh game gets a pool without waiting for the next SeasonStarted.
            OnSeasonStarted(this, new(_SeasonInfo.StartDateTime, _SeasonInfo.Duration));
        }

        void IDisposable.Dispose()
        {
            SaveSystem.Unregister(this);
            _SeasonInfo.SeasonStarted -= OnSeasonStarted;
        }

        private void OnSeasonStarted(object sender, Season.StartedArgs args)
        {
            // A load restarts the season after Deserialize; that start keeps the loaded roster and
            // clears the flag, so later seasons roll again.
            if (_WasDeserialized)
            {
                _WasDeserialized = false;
                return;
            }
            _AvailableCrewmen.Clear();
            // Names are reset along with the pool, so each season draws its names from a fresh
            // sequence.
            _NamesCollection.ResetCollections();

            // Requires CrewmenPerSeason to be no larger than the number of available presets;
            // otherwise the retry loop below can never find an unused preset.
            for (var i = 0; i < _Crewmen.CrewmenPerSeason; i++)
            {
                int randomIndex;
                do
                {
                    // The integer overload of Random.Range excludes the maximum, so the index
                    // stays within Count. A draw repeats while the chosen preset is already in the
                    // pool; for example, 3 recruits drawn from 5 presets keeps re-drawing until 3
                    // distinct presets are found.
                    randomIndex = UnityEngine.Random.Range(0, _Crewmen.AvailableCrewmen.Count);
                } while (_AvailableCrewmen.Exists(x => x.Preset == _Crewmen.AvailableCrewmen[randomIndex]));
                _AvailableCrewmen.Add(new(_Crewmen.AvailableCrewmen[randomIndex], _NamesCollection.NextItem()));
            }
        }

        #region ISaveable implementation

        /// <inheritdoc/>
        Type ISaveable.SerializationType => typeof(State);

        /// <inheritdoc/>
        byte[] ISaveable.Serialize()
        {
            var state = new State();
            foreach (var runtimePreset in _AvailableCrewmen)
            {
                // The indices depend on the order of the settings lists, so reordering those
                // assets between a save and a load maps saved recruits to other presets and names.
                state.CrewmenIndices.Add(_Crewmen.AvailableCrewmen.IndexOf(runtimePreset.Preset));
                state.NamesIndices.Add(_NamesCollection.SourceCollection.IndexOf(runtimePreset.NamePreset));
            }
            return SaveSystem.Serialize(state);
        }

        /// <inheritdoc/>
        void ISaveable.Deserialize(byte[] data)
        {
            // The pool is replaced, not merged. The loop is driven by CrewmenIndices, so
            // NamesIndices must be at least as long.
            _AvailableCrewmen.Clear();
            var state = SaveSystem.Deserialize<State>(data);
            for (var i = 0; i < state.CrewmenIndices.Count; i++)
            {
                var crewmanPreset = _Crewmen.AvailableCrewmen[state.CrewmenIndices[i]];
                var crewmanName = _NamesCollection.SourceCollection[state.NamesIndices[i]];
                _AvailableCrewmen.Add(new(crewmanPreset, crewmanName));
            }
            // Whichever comes first, Initialize or the next season start, consumes this flag and
            // keeps the loaded pool.
            _WasDeserialized = true;
        }

        #endregion
    }
}
