/*
 * Objects the coiler can hold are items, entities and saveable all at once. Each is paired with a
 * component that holds its position and rotation and an OnDetach callback, and the component
 * points back to its object through Object.
 */
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    public interface ICoilerAttachable : IItem, IEntity, ISaveable
    {
        public bool Attachable { get; }
        public ICoilerAttachableComponent Component { get; }
        public void Attach();
        public void Detach();
    }

    public interface ICoilerAttachableComponent
    {
        public ICoilerAttachable Object { get; }
        public Vector3 Position { get; set; }
        public Quaternion Rotation { get; set; }
        public void OnDetach();
    }
}
