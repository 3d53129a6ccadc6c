/*
 * Declares a concrete PreviewInstaller for PointsOfInterestSystem, with no members of its own.
 */
using Sellaro.DeadliestCatch.Shared;

namespace Sellaro.DeadliestCatch.Gameplay.PointsOfInterest
{
    public sealed class PointsOfInterestSystemInstaller : PreviewInstaller<PointsOfInterestSystem>
    {
    }
}
