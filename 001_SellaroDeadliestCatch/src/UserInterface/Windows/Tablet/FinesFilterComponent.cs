/*
 * Binds the generic filter toggle component to the fines filter type.
 */
using Sellaro.DeadliestCatch.GameData;

namespace Sellaro.DeadliestCatch.UserInterface.Windows.Tablet
{
    public class FinesFilterComponent : FilterComponent<FinesFilter>
    {
        
    }
}
