/*
 * Launcher contract for crew tasks: lowering, rising, a general action, and placing or taking an
 * ILaunchable, with events for placement, taking and state changes.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay.Equipment;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    public interface ITaskManageableLauncher
    {
        public event EventHandler<Equipment.Launcher.LaunchablePlacedArgs> LaunchablePlaced;
        public event EventHandler<Equipment.Launcher.LaunchableTakenArgs> LaunchableTaken;
        public event EventHandler<Equipment.Launcher.StateChangedArgs> StateChanged;
        public bool IsMoving { get; }
        public bool HasLaunchable { get; }
        /// <summary>
        /// These two members have no public modifier, but interface members are public by default
        /// in C#.
        /// </summary>
        ILaunchable CurrentLaunchable { get; }
        Equipment.Launcher.WorldState CurrentState { get; }
        public bool TryLower();
        public bool TryRise();
        public bool TryAction();
        public bool TryPlace(ILaunchable launchable);
        /// <summary>
        /// Gives the launchable through an out parameter; read it only when the call returns true.
        /// </summary>
        public bool TryTake(out ILaunchable launchable);
    }
}
