/*
 * Story task that completes when a crewman is unassigned from the configured position.
 * Unassignments from other positions are ignored.
 */
using System;
using static Sellaro.DeadliestCatch.Gameplay.CrewManagement.Assignment;
using static Sellaro.DeadliestCatch.Gameplay.CrewManagement.CrewmenManagement;
using UnityEngine;
using CrewmenAssignment = Sellaro.DeadliestCatch.Gameplay.CrewManagement.Assignments;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    /// <summary>
    /// Тривиальный квест на снятие с позиции
    /// </summary>
    [Serializable]
    public sealed class UnassignCrewmanStoryTask : StoryTask<UnassignedArgs>
    {
        /// <summary>
        /// Необходимая позиция для снятия
        /// </summary>
        [SerializeField] private CrewmenAssignment _Assignment;

        internal override void Notify(UnassignedArgs args)
        {
            // Compares the event's position with the serialized one, which is typed through the
            // CrewmenAssignment alias for Assignments.
            if (args.Assignment == _Assignment)
                Complete();
        }
    }
}
