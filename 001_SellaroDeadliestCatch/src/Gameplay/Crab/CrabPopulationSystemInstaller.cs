/*
 * Adds no members, so all binding behaviour for CrabPopulationSystem comes from PreviewInstaller.
 */
using Sellaro.DeadliestCatch.Shared;

namespace Sellaro.DeadliestCatch.Gameplay.Crab
{

    public sealed class CrabPopulationSystemInstaller : PreviewInstaller<CrabPopulationSystem>
    {

    }
}
