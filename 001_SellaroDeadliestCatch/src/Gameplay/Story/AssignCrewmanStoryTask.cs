/*
 * Story task that completes when a crewman-assigned event carries the assignment chosen in the
 * inspector; assignments to anything else leave the task open.
 */
using System;
using UnityEngine;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using static Sellaro.DeadliestCatch.Gameplay.CrewManagement.Assignment;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [Serializable]
    public sealed class AssignCrewmanStoryTask : StoryTask<AssignedArgs>
    {
        [SerializeField] private Assignments _Assignment;

        internal override void Notify(AssignedArgs args)
        {
            if (args.Assignment == _Assignment)
                Complete();
        }
    }
}
