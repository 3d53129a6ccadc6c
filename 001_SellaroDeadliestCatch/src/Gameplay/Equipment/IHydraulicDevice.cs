/*
 * Hydraulic equipment combines the repairable, durable and deteriorable contracts with a float
 * efficiency, a QualityLevel and an event for level changes.
 */
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using System;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    #region Interface : IHydraulicDevice
    public interface IHydraulicDevice : IRepairable, IDurableEquipment, IEntity, ISaveable, IDeteriorable
    {
        public float Efficiency { get; }
        public QualityLevel QualityLevel { get; }
        public event EventHandler<Quality.LevelChangedArgs> QualityLevelChanged;
    }
    #endregion
}
