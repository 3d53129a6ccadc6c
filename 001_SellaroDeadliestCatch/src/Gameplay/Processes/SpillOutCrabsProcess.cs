/*
 * Moves crabs from a crab pot to the sorting table when the launcher throws its content. On that
 * event it takes the launcher's current launchable as a crab pot and turns on collision detection
 * for each logic crab. It then passes each stored crab component to the sorting table and finally
 * removes the logic crabs from the pot.
 */
using System;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.Crab;
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using Sellaro.DeadliestCatch.Gameplay.CrabsSorting;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Processes
{
    public sealed class SpillOutCrabsProcess : IInitializable, IDisposable
    {
        //    Private members
        private readonly LauncherComponent _LauncherComponent;
        private readonly SortingTableComponent _SortingTableComponent;

        void IInitializable.Initialize()
        {
            _LauncherComponent.Entity.LaunchableThrowContent += OnLaunchableThrowContent;
        }

        void IDisposable.Dispose()
        {
            _LauncherComponent.Entity.LaunchableThrowContent -= OnLaunchableThrowContent;
        }

        //    Constructor
        [UsedImplicitly]
        internal SpillOutCrabsProcess(LauncherComponent launcherComponent, 
            SortingTableComponent sortingTableComponent)
        {
            //    Instance prpoerties
            _SortingTableComponent = sortingTableComponent;
            _LauncherComponent = launcherComponent;
        }

        private void OnLaunchableThrowContent(object sender, Launcher.LaunchableThrowContentArgs args)
        {
            // The hard cast throws InvalidCastException if the current launchable is not a
            // CrabPot, and the component cast below likewise requires a CrabPotComponent.
            var crabPot = (CrabPot.CrabPot)_LauncherComponent.Entity.CurrentLaunchable;

            foreach (Crab.Crab crab in crabPot.Crabs)
            {
                // Collision detection is switched on for every logic crab before the components
                // are handed to the sorting table.
                crab.InvokeDetectCollisionValueChanged(true);
            }

            // The pot's crabs are removed only after every stored component has been given to the
            // table.
            foreach (CrabComponent crab in ((CrabPotComponent) crabPot.Component).StoredCrabs)
            {
                _SortingTableComponent.AddCrab(component: crab);
            }

            //    Remove logic crabs from crab pot
            crabPot.RemoveCrabs(false);
        }
    }
}
