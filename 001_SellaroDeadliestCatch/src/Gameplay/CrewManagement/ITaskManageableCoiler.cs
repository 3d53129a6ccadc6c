/*
 * Coiler contract for crew tasks: exposes its Coiler.WorldStateEnum and attachment flag, raises
 * StateChanged, and offers pulling and detaching.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    public interface ITaskManageableCoiler
    {
        public Equipment.Coiler.WorldStateEnum CurrentState { get; }
        public bool IsAttached { get; }
        public event EventHandler<CoilerArgs.StateChange> StateChanged;
        public bool TryPull();
        /// <summary>
        /// Detach hands back the ICoilerAttachable it held, so the caller can keep working with it.
        /// </summary>
        Equipment.ICoilerAttachable Detach();
    }
}
