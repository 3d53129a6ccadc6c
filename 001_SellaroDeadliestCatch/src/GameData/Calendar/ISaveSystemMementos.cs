/*
 * Snapshots of a season and its participants, in forms that MessagePack can store and read back.
 * SeasonMemento is built either from the live participant dictionary, copying each entry into a
 * ParticipantMemento, or by MessagePack's serialization constructor from stored strings and a
 * list. Dates are kept as round-trip strings and parsed again on every property read. Every member
 * is read-only once the memento is built, so it records state at one moment.
 */
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using MessagePack;
using Sirenix.OdinInspector;
using System;
using System.Collections.Generic;

namespace Sellaro.DeadliestCatch.GameData.Calendar
{
    /// <summary>
    /// Immutable record of one participant's season totals; its string keys match the constructor
    /// parameters so MessagePack can rebuild it.
    /// </summary>
    [Serializable, MessagePackObject]
    public sealed class ParticipantMemento : IParticipantMemento
    {
        [ShowInInspector, Key("Identifier")]
        public int Identifier { get; }

        [ShowInInspector, Key("Captain")]
        public string Captain { get; }

        [ShowInInspector, Key("Vessel")]
        public string Vessel { get; }

        [ShowInInspector, Key("CaughtCrabsMass")]
        public Mass CaughtCrabsMass { get; }

        [ShowInInspector, Key("EarnedMoney")]
        public Currency EarnedMoney { get; }

        [ShowInInspector, Key("Fines")]
        public Currency Fines { get; }

        [ShowInInspector, Key("NormalizedIncorrectCrabs")]
        public float NormalizedIncorrectCrabs { get; }

        [SerializationConstructor]
        public ParticipantMemento(int identifier, string captain, string vessel, Mass caughtCrabsMass, Currency earnedMoney, Currency fines, float normalizedIncorrectCrabs)
        {
            Identifier = identifier;
            Captain = captain;
            Vessel = vessel;
            CaughtCrabsMass = caughtCrabsMass;
            EarnedMoney = earnedMoney;
            NormalizedIncorrectCrabs = normalizedIncorrectCrabs;
            Fines = fines;
        }
    }

    [Serializable, MessagePackObject]
    public sealed class SeasonMemento : ISeasonMemento
    {
        /// <summary>
        /// Dates are kept as "O" (round-trip) strings rather than DateTime values; the Start and
        /// End properties parse them back.
        /// </summary>
        [ShowInInspector, Key(0)] private readonly string _StartDateTime;
        [ShowInInspector, Key(1)] private readonly string _EndDateTime;
        [ShowInInspector, Key(2)] private readonly List<ParticipantMemento> _Participants;

        /// <summary>
        /// RoundtripKind makes Parse restore the original Kind (Utc, Local or Unspecified) written
        /// by the "O" format.
        /// </summary>
        [IgnoreMember] private const System.Globalization.DateTimeStyles _DateTimeStyle = System.Globalization.DateTimeStyles.RoundtripKind;
        [IgnoreMember] public DateTime StartDateTime => DateTime.Parse(_StartDateTime, System.Globalization.CultureInfo.CurrentCulture, _DateTimeStyle);
        [IgnoreMember] public DateTime EndDateTime => DateTime.Parse(_EndDateTime, System.Globalization.CultureInfo.CurrentCulture, _DateTimeStyle);
        /// <summary>
        /// Returned as-is; IReadOnlyList is covariant, so the list of ParticipantMemento can be
        /// exposed as its interface type without copying.
        /// </summary>
        [IgnoreMember] public IReadOnlyList<IParticipantMemento> Participants => _Participants;

        /// <summary>
        /// Builds a snapshot from the live dictionary: the identifier comes from each key, the
        /// totals are read from the entry at call time, and list order follows the dictionary's
        /// enumeration order.
        /// </summary>
        public SeasonMemento(DateTime start, DateTime end, Dictionary<int, ParticipantSeasonalEntry> participants)
        {
            _StartDateTime = start.ToString("O");
            _EndDateTime = end.ToString("O");

            _Participants = new List<ParticipantMemento>();
            foreach (var entryPair in participants)
            {
                var identifier = entryPair.Key;
                var entry = entryPair.Value;
                _Participants.Add(new ParticipantMemento(identifier, entry.Captain, entry.Vessel, entry.CaughtCrabsMass, entry.EarnedMoney, entry.Fines, entry.NormalizedIncorrectCrabs));
            }
        }

        /// <summary>
        /// Used by MessagePack on load; the strings are taken as stored and only parsed when
        /// StartDateTime or EndDateTime is read.
        /// </summary>
        [SerializationConstructor]
        public SeasonMemento(string start, string end, List<ParticipantMemento> participants)
        {
            _StartDateTime = start;
            _EndDateTime = end;
            _Participants = participants;
        }
    }
}
