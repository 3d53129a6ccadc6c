/*
 * A grindable item component that exposes its Transform and can be destroyed.
 */
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    public interface IGrindableItemComponent
    {
        public Transform Transform { get; }
        public void Destroy();
    }
}
