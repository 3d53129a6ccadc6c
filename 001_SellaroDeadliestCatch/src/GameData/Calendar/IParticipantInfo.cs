/*
 * Separates read-only participant results from the writable entry and from the saved memento,
 * which adds an identifier. It also defines a collection indexed by identifier.
 */
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;

namespace Sellaro.DeadliestCatch.GameData.Calendar
{
    public interface IParticipantInfo
    {
        string Captain { get; }
        string Vessel { get; }
        Mass CaughtCrabsMass { get; }
        Currency EarnedMoney { get; }
        float NormalizedIncorrectCrabs { get; }
        Currency Fines { get; }
    }

    /// <summary>
    /// Adds setters for the four season results, while captain and vessel stay read-only.
    /// </summary>
    public interface IParticipantEntry : IParticipantInfo
    {
        new Mass CaughtCrabsMass { get; set; }
        new Currency EarnedMoney { get; set; }
        new float NormalizedIncorrectCrabs { get; set; }
        new Currency Fines { get; set; }
    }

    public interface IParticipantMemento : IParticipantInfo
    {
        int Identifier { get; }
    }

    public interface IParticipants
    {
        int Count { get; }
        /// <summary>
        /// The indexer takes an identifier, the same value that RegisterParticipant receives.
        /// </summary>
        IParticipantEntry this[int identifier] { get; }
    }
}
