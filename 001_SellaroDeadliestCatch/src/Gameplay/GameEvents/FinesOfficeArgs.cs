/*
 * Holds the payloads for fine events: FinesPaid carries no data, while FineRegistered carries the
 * violation and its type in readonly fields set by the constructor.
 */
using Sellaro.DeadliestCatch.GameData.Violations;

namespace Sellaro.DeadliestCatch.Gameplay.GameEvents
{
    public class FinesOfficeArgs
    {
        public sealed class FinesPaid : GameEventArgs
        {
        }

        public sealed class FineRegistered : GameEventArgs
        {
            public readonly Violation Fine;
            public readonly ViolationType Type;

            public FineRegistered(Violation fine, ViolationType type)
            {
                Fine = fine;
                Type = type;
            }
        }
    }
}
