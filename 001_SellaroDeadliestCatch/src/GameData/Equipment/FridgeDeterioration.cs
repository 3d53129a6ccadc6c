/*
 * Ages items kept in the fridge storage. Each DeteriorationTick walks every item of every entry in
 * the storage injected with the Fridge id and skips items that do not implement IDeteriorable. The
 * rest are deteriorated by the per-game-minute rate set for the item's type times
 * DeteriorationMultiplier.GetMin(). For example, a rate of 0.5 with GetMin() returning 2
 * deteriorates an item by 1 per tick.
 */
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.GameData.Equipment
{
    public sealed class FridgeDeterioration : IDeteriorationSystem
    {
        public ModifiedValue<float> DeteriorationMultiplier { get; set; } = new(1);

        private readonly ItemsStorage _Storage;
        private readonly DeteriorationPresets.Context _Context;

        internal FridgeDeterioration(DeteriorationPresets.Context context, [Inject(Id = StorageTypes.Fridge)] ItemsStorage storage)
        {
            _Context = context;
            _Storage = storage;
        }
        
        void IDeteriorationSystem.DeteriorationTick()
        {
            foreach ((var _, var content) in _Storage.Content)
            {
                foreach (var item in content)
                {
                    if(item is IDeteriorable deteriorable) Deteriorate(deteriorable);
                }
            }
        }

        private void Deteriorate(IDeteriorable deteriorable) => deteriorable.Deteriorate(_Context[deteriorable.Type].DeteriorationPerGameMinute * DeteriorationMultiplier.GetMin());
    }
}
