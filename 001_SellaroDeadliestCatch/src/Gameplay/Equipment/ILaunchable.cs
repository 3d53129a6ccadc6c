/*
 * Something a launcher can hold: checks for ramp placement and throw-out, placing under a given
 * Transform, and throwing to water.
 */
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    public interface ILaunchable
    {
        bool CanThrowOut { get; }
        bool CanPlaceOnRamp { get; }
        void PlaceOnRamp(Transform launchableHolder);
        void ThrowToWater();
    }
}
