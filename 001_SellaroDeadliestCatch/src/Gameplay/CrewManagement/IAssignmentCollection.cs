/*
 * Internal contract that exposes a read-only view of Assignment objects.
 */
using System.Collections.ObjectModel;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    internal interface IAssignmentCollection
    {
        public ReadOnlyCollection<Assignment> Assignments { get; }
    }
}
