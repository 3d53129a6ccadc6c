/*
 * Base item contract: a saveable entity with settable position and rotation and a Use action.
 */
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Interaction
{
    public interface IItem : IEntity, ISaveable
    {
        public Vector3 Position { get; set; }
        public Quaternion Rotation { get; set; }
        public void Use();
    }
}
