/*
 * Story task that completes when a workflow-changed event reports a current workflow whose Type
 * equals the workflow chosen in the inspector; other changes are ignored.
 */
using System;
using UnityEngine;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using static Sellaro.DeadliestCatch.Gameplay.CrewManagement.WorkflowManagement;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [Serializable]
    public sealed class ActivateWorkflowStoryTask : StoryTask<WorkflowChangedArgs>
    {
        [SerializeField] private Workflows _Workflow;

        internal override void Notify(WorkflowChangedArgs args)
        {
            if (args.CurrentWorkflow.Type == _Workflow)
                Complete();
        }
    }
}
