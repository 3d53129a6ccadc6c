/*
 * Exposes a subtask's current Subtask.Status and a StatusChanged event that carries
 * StatusChangedArgs.
 */
using System;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    public interface ISubtask
    {
        event EventHandler<Subtask.StatusChangedArgs> StatusChanged;
        Subtask.Status CurrentStatus { get; }
    }
}
