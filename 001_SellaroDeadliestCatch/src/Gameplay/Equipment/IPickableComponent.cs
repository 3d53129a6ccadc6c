/*
 * Pickable component that exposes its EntityType and Transform, with Pickup and Drop calls.
 */
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    public interface IPickableComponent
    {
        public EntityType EquipmentType { get; }
        public Transform Transform { get; }
        public void Pickup();
        public void Drop();
    }
}
