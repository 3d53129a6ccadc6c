/*
 * Applies per-minute wear, on each deterioration tick, to crab pots that are in the water and to
 * their buoy and bait. Pots in any other world state, and everything attached to them, are left
 * unchanged.
 */
using Sellaro.DeadliestCatch.Systems.Entities;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    public sealed class WaterDeterioration: IDeteriorationSystem
    {
        private readonly DeteriorationPresets.Context _Context;
        private readonly Structure.CrabPotSystem _CrabPotSystem;

        void IDeteriorationSystem.DeteriorationTick()
        {
            foreach (var crabPot in _CrabPotSystem.All)
            {
                if (crabPot.WorldState != Gameplay.CrabPot.CrabPot.WorldStateEnum.InWater)
                {
                    continue;
                }

                // Pot, buoy and bait are each tested for IDeteriorable separately. A null or
                // non-deteriorable buoy or bait simply fails its test and is skipped.
                if (crabPot is IDeteriorable crabPotDeteriorable)
                {
                    Deteriorate(crabPotDeteriorable);
                }

                if (crabPot.Buoy is IDeteriorable buoyDeteriorable)
                {
                    Deteriorate(buoyDeteriorable);
                }

                if (crabPot.Bait is IDeteriorable baitDeteriorable)
                {
                    Deteriorate(baitDeteriorable);
                }
            }
        }

        internal WaterDeterioration(DeteriorationPresets.Context context, Structure.CrabPotSystem crabPotSystem)
        {
            _Context = context;
            _CrabPotSystem = crabPotSystem;
        }

        private void Deteriorate(IDeteriorable deteriorable)
        {
            // There is no null check on the looked-up rate, so every type that reaches this method
            // must be listed in the water context.
            deteriorable.Deteriorate(_Context[deteriorable.Type].DeteriorationPerGameMinute);
        }
    }
}
