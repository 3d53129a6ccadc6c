/*
 * An item that can be held: reports whether it is in hand and whether it can be dropped from an
 * origin point, and can be grabbed or dropped.
 */
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Interaction
{
    public interface IPickableItem : IItem, IEntity, ISaveable
    {
        public bool IsInHand { get; }
        public bool IsDropPossibleFromOrigin(Vector3 origin);
        public void Grab();
        public void Drop();
    }
}
