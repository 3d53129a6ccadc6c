/*
 * Holds the participants registered for a season, keyed by integer identifier, along with each
 * one's running totals. Participants wraps the dictionary: it is added to and cleared only from
 * inside the assembly, and it exposes read-only, keyed access. ParticipantSeasonalEntry holds the
 * fixed captain and vessel names together with totals that start at zero and are changed through
 * setters.
 */
using System;
using System.Collections.Generic;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.Calendar
{
    [Serializable]
    public sealed class Participants: IParticipants
    {
        [ShowInInspector]
        internal Dictionary<int, ParticipantSeasonalEntry> Collection { get; }

        public int Count => Collection.Count;

        /// <summary>
        /// Returns null for an unknown identifier instead of throwing, so callers must check the
        /// result.
        /// </summary>
        public IParticipantEntry this[int identifier]
        {
            get
            {
                if (Collection.ContainsKey(identifier))
                {
                    return Collection[identifier];
                }

                return null;
            }
        }

        internal Participants() 
        { 
            Collection = new Dictionary<int, ParticipantSeasonalEntry>();
        }

        /// <summary>
        /// When an identifier is registered twice, the error is logged and the first entry is kept
        /// unchanged.
        /// </summary>
        internal void Add(int identifier, string captain, string vessel)
        {
            if (Collection.ContainsKey(identifier))
            {
                Debug.LogError($"Could not register participant with existing identifier! - {identifier}");
                return;
            }

            Collection.Add(identifier, new ParticipantSeasonalEntry(captain, vessel));
        }

        internal void Clear()
        {
            Collection.Clear();
        }
    }

    [Serializable]
    public sealed class ParticipantSeasonalEntry : IParticipantEntry
    {
        [ShowInInspector]
        public string Captain { get; }

        [ShowInInspector]
        public string Vessel { get; }

        [ShowInInspector]
        public Mass CaughtCrabsMass { get; set; } 

        [ShowInInspector]
        public Currency EarnedMoney { get; set; } 

        [ShowInInspector]
        public Currency Fines { get; set; }

        [ShowInInspector]
        public float NormalizedIncorrectCrabs { get; set; }

        /// <summary>
        /// Totals start at 0 kg and 0 USD; NormalizedIncorrectCrabs keeps the float default of 0.
        /// </summary>
        public ParticipantSeasonalEntry(string captain, string vessel)
        {
            Captain = captain;
            Vessel = vessel;

            CaughtCrabsMass = Mass.FromKilograms(0.0d);
            EarnedMoney = Currency.FromUnitedStatesDollars(0.0d);
            Fines = Currency.FromUnitedStatesDollars(0.0d);
        }
    }
}
