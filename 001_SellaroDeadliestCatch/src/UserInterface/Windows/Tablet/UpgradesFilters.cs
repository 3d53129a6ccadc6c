/*
 * Declares non-generic filter component and filter controller types by closing the generic bases
 * over UpgradesFilter and EnhancementStatus, adding no members.
 */
using Sellaro.DeadliestCatch.GameData;
using Sellaro.DeadliestCatch.Gameplay.Enhancements;

namespace Sellaro.DeadliestCatch.UserInterface.Windows.Tablet
{
    public class UpgradesFilterComponent : FilterComponent<UpgradesFilter>
    {
    }

    public class UpgradesFiltersController : GenericFiltersController<UpgradesFilterComponent, UpgradesFilter, EnhancementStatus>
    {
    }
}
