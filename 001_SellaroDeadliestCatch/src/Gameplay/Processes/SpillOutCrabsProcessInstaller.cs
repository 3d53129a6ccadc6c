/*
 * Binds SpillOutCrabsProcess with a launcher and a sorting table assigned in the inspector.
 */
using Sellaro.DeadliestCatch.Gameplay.CrabsSorting;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Shared;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Processes
{
    public sealed class SpillOutCrabsProcessInstaller : PreviewInstaller<SpillOutCrabsProcess>
    {
        //    Private members
        [SerializeField] private LauncherComponent _LauncherComponent;
        [SerializeField] private SortingTableComponent _SortingTableComponent;

        public override void Install()
        {
            // Bound as a non-lazy singleton, so Zenject creates it at startup and calls its
            // Initialize, which subscribes to the launcher.
            Container
                .BindInterfacesAndSelfTo<SpillOutCrabsProcess>()
                .AsSingle()
                .WithArguments(_LauncherComponent, _SortingTableComponent)
                .NonLazy();
        }
    }
}
