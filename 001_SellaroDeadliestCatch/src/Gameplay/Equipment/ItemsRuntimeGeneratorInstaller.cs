/*
 * Installs ItemsRuntimeGenerator through the shared PreviewInstaller base and adds nothing of its
 * own.
 */
using Sellaro.DeadliestCatch.Shared;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    public sealed class ItemsRuntimeGeneratorInstaller: PreviewInstaller<ItemsRuntimeGenerator>
    {
        
    }
}
