/*
 * Holds the payload raised after a repair, carrying the IRepairable that was repaired.
 */
using Sellaro.DeadliestCatch.Gameplay.Equipment;

namespace Sellaro.DeadliestCatch.Gameplay.GameEvents
{
    public sealed class RepairableToolEventsArgs
    {
        public sealed class ToolRepaired : GameEventArgs
        {
            public IRepairable Repaired { get; }

            public ToolRepaired(IRepairable repairable)
            {
                Repaired = repairable;
            }
        }
    }
}
