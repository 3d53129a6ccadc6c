/*
 * Listens to the crane's attach event for as long as the container keeps this object alive. The
 * subscription is made in Initialize and removed in Dispose, and the handler reads the launcher's
 * state.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Processes
{
    public sealed class CollectingCrabPotFromLauncher : IInitializable, IDisposable
    {
        //    Private members
        private readonly Crane _Crane;
        private readonly Launcher _Launcher;

        void IInitializable.Initialize()
        {
            _Crane.OnObjectAttached += OnCranePickup;
        }

        void IDisposable.Dispose()
        {
            _Crane.OnObjectAttached -= OnCranePickup;
        }

        //    Constructor
        internal CollectingCrabPotFromLauncher(Crane crane, Launcher launcher)
        {
            //    Instance prpoerties
            _Crane = crane;
            _Launcher = launcher;
        }

        private void OnCranePickup(object sender, ICraneAttachable e)
        {
            // Returns at once when the launcher currently holds no launchable.
            if (_Launcher.HasLaunchable is false) return;
        }
    }
}
