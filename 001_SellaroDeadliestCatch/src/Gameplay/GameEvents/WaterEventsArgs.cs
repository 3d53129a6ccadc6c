/*
 * Holds the payload raised when an entity's submersion changes, pairing the UltimateWater
 * WaterSampler.SubmersionState with the IEntity it applies to.
 */
using Sellaro.DeadliestCatch.Systems.Entities;
using UltimateWater;

namespace Sellaro.DeadliestCatch.Gameplay.GameEvents
{
    public sealed class WaterEventsArgs
    {
        public sealed class SubmersionStateChanged : GameEventArgs
        {
            public WaterSampler.SubmersionState State { get; }
            public IEntity Item { get; }

            public SubmersionStateChanged(WaterSampler.SubmersionState state, IEntity item)
            {
                State = state;
                Item = item;
            }
        }
    }
}
