/*
 * Carries the Coiler world state that was current when OnStateChanged was raised.
 */
using Sellaro.DeadliestCatch.Gameplay.Equipment;

namespace Sellaro.DeadliestCatch.Gameplay.GameEvents
{
    public sealed class CoilerArgs
    {
        public sealed class StateChange : GameEventArgs
        {
            public Coiler.WorldStateEnum State { get; }

            public StateChange(Coiler.WorldStateEnum state)
            {
                State = state;
            }
        }
    }
}
