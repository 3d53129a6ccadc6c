/*
 * Installs NavigationSystem through the shared PreviewInstaller base and adds nothing of its own.
 */
#region Usings

using Zenject;

#endregion

namespace Sellaro.DeadliestCatch.Gameplay.Navigation
{
    public sealed class NavigationSystemInstaller : Shared.PreviewInstaller<NavigationSystem>
    {
    }
}
