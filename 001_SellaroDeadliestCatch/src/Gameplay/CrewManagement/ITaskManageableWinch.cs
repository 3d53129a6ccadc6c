/*
 * Winch contract for crew tasks: lower, rise, read the current Winch.WorldStateEnum and listen to
 * StateChanged.
 */
using System;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    public interface ITaskManageableWinch
    {
        public event EventHandler<Winch.StateChanged> StateChanged;
        public Winch.WorldStateEnum CurrentState { get; }
        public bool TryLower();
        public bool TryRise();
    }
}
