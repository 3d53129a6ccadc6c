/*
 * Installs WinchHook through PreviewInstaller with no bindings of its own.
 */
using Sellaro.DeadliestCatch.Shared;
using Sellaro.DeadliestCatch.Gameplay.Equipment;

namespace Sellaro.DeadliestCatch.Gameplay
{
    public sealed class WinchHookInstaller : PreviewInstaller<WinchHook>
    {
    }
}
