/*
 * Applies per-minute wear to deteriorable entities on the vessel, covering both the grinder's
 * grouped content and the items system's vessel list. Entities whose type has no rate in the
 * context are skipped, so only the types listed there decay.
 */
using Sellaro.DeadliestCatch.Systems.Entities;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    public sealed class VesselDeterioration : IDeteriorationSystem
    {
        private readonly DeteriorationPresets.Context _Context;
        private readonly Grinder _Grinder;
        private readonly ItemsSystem _ItemsSystem;

        void IDeteriorationSystem.DeteriorationTick()
        {
            foreach (var group in _Grinder.Content)
            {
                foreach (var entity in group.Value)
                {
                    // The null check filters out types the context does not list. Deteriorate then
                    // performs the same lookup again to read the rate.
                    if (entity is IDeteriorable deteriorable && _Context[deteriorable.Type] != null)
                    {
                        Deteriorate(deteriorable);
                    }
                }
            }

            foreach (var entity in _ItemsSystem.Vessel)
            {
                // The same filter applies to entities held directly in the vessel list.
                if (entity is IDeteriorable deteriorable && _Context[deteriorable.Type] != null)
                {
                    Deteriorate(deteriorable);
                }
            }
        }

        internal VesselDeterioration(DeteriorationPresets.Context context, Grinder grinder, ItemsSystem itemsSystem)
        {
            _Context = context;
            _Grinder = grinder;
            _ItemsSystem = itemsSystem;
        }

        private void Deteriorate(IDeteriorable deteriorable)
        {
            deteriorable.Deteriorate(_Context[deteriorable.Type].DeteriorationPerGameMinute);
        }
    }
}
