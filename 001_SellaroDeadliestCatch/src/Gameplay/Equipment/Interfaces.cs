/*
 * Repair pair: a repairable takes a float repair amount, and a repair tool checks and then repairs
 * a given IRepairable.
 */
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.SaveSystem;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    public interface IRepairable : IDurableEquipment, IEntity, ISaveable
    {
        public void Repair(float value);
    }

    public interface IRepairTool : IDurableEquipment, IEntity, ISaveable
    {
        /// <summary>
        /// Checking is separate from Repair, so callers can test before they repair.
        /// </summary>
        public bool IsAbleToRepair (IRepairable repairableItem);
        public void Repair (IRepairable repairableItem);
    }
}
