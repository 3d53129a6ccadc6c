/*
 * Forwards each workflow change from WorkflowManagement to the story journal as an
 * ActivateWorkflow event. The handler is attached in the constructor and removed in Dispose.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public sealed class WorkflowChangedEventListener : StoryEventListener<WorkflowManagement.WorkflowChangedArgs>, IDisposable
    {
        private readonly WorkflowManagement _WorkflowManagement;

        public WorkflowChangedEventListener(WorkflowManagement workflowManagement)
        {
            _WorkflowManagement = workflowManagement;
            _WorkflowManagement.WorkflowChanged += OnWorkflowChanged;
        }

        #region IDisposable
        void IDisposable.Dispose()
        {
            _WorkflowManagement.WorkflowChanged -= OnWorkflowChanged;
        }
        #endregion

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.ActivateWorkflow;

        /// <summary>
        /// Reports this listener rather than the workflow manager as sender, passing the
        /// workflow-change arguments through unchanged.
        /// </summary>
        private void OnWorkflowChanged(object sender, WorkflowManagement.WorkflowChangedArgs args)
        {
            NotifyStoryJournal(this, args);
        }
    }
}
