/*
 * Reports how many gears the vessel has. The forward count is the base setting plus the largest
 * IncreasedForwardGearCount modifier, recomputed on each read. The backward count comes straight
 * from settings.
 */
using Sellaro.DeadliestCatch.GameData.Ship;

namespace Sellaro.DeadliestCatch.Gameplay.Vessel
{
    public sealed class VesselGearbox
    {
        public VesselControllerGearBoxSettings _GearboxSettings;

        public int ForwardGearCount => _GearboxSettings.ForwardGearCount + IncreasedForwardGearCount.GetMax();
        public int BackwardGearCount => _GearboxSettings.BackwardGearCount;
        public ModifiedValue<int> IncreasedForwardGearCount { get; set; } = new ModifiedValue<int>(0);
        
        public VesselGearbox(VesselControllerGearBoxSettings gearboxSettings)
        {
            _GearboxSettings = gearboxSettings;
        }
    }
}
