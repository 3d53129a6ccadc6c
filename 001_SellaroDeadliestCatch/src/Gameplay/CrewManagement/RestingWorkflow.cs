/*
 * Workflow reported as Workflows.Resting, with no step fields of its own.
 */
using System;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    [Serializable]
    public sealed class RestingWorkflow : Workflow
    {
        public override Workflows Type => Workflows.Resting;
    }
}
