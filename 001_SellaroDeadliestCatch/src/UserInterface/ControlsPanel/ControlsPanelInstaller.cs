/*
 * An empty Zenject MonoInstaller that adds no bindings to its context.
 */
using Zenject;

namespace Sellaro.DeadliestCatch.UserInterface.ControlsPanel
{
    public sealed class ControlsPanelInstaller : MonoInstaller
    {
    }
}
