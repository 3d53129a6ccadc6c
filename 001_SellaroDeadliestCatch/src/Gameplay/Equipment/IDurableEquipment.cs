/*
 * Durable equipment exposes a float Durability; deteriorable equipment adds Deteriorate(float) on
 * top of that.
 */
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.SaveSystem;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    public interface IDeteriorable : IDurableEquipment, IEntity, ISaveable
    {
        public void Deteriorate(float value);
    }
    
    public interface IDurableEquipment : IEntity, ISaveable
    {
        public float Durability { get; }
    }
}
