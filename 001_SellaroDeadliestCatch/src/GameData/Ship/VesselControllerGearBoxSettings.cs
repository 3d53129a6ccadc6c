/*
 * Asset storing how many forward and backward gears a vessel controller gets; the counts are plain
 * integers with no range or sign checks.
 */
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.Ship
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Ship/GearBoxSettings")]
    public sealed class VesselControllerGearBoxSettings : ScriptableObject
    {
        [SerializeField] private int _ForwardGearCount;
        [SerializeField] private int _BackwardGearCount;

        public int ForwardGearCount => _ForwardGearCount;
        public int BackwardGearCount => _BackwardGearCount;
    }
}
