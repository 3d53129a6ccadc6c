/*
 * Holds every workflow and runs switches in two phases. The previous workflow is asked to clean
 * up; when any workflow raises CleanedUp, the previous one is deactivated, the new one activated,
 * and WorkflowChanged raised. Between the two phases _SwitchingInProgress pauses ticking and makes
 * SwitchWorkflow throw. Activate and Deactivate act on the previous workflow during a switch and
 * on the current one otherwise. Initialize must subscribe to CleanedUp before any switch with a
 * previous workflow can complete.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    [Serializable]
    public sealed class WorkflowManagement : IInitializable, ITickable, IDisposable
    {
        public sealed class WorkflowChangedArgs : GameEventArgs
        {
            public Workflow PreviousWorkflow { get; }
            public Workflow CurrentWorkflow { get; }

            public WorkflowChangedArgs(Workflow previousWorkflow, Workflow currentWorkflow)
            {
                PreviousWorkflow = previousWorkflow;
                CurrentWorkflow = currentWorkflow;
            }
        }

        public sealed class ActivatedArgs : GameEventArgs {}
        public sealed class DeactivatedArgs : GameEventArgs { }

        [Inject]
        [UsedImplicitly]
        internal PotCatchingFlow _PotCatchingFlow;

        [Inject]
        [UsedImplicitly]
        internal PotThrowingFlow _PotThrowingFlow;

        [Inject]
        [UsedImplicitly]
        internal RestingWorkflow _RestingFlow;

        [Inject]
        [ShowInInspector]
        internal List<Workflow> _Workflows;

        /// <summary>
        /// Non-null only after a switch from an existing workflow; it is still set after the switch
        /// finishes.
        /// </summary>
        private Workflow _PreviousWorkflow;
        private Workflow _CurrentWorkflow;
        private bool _SwitchingInProgress;

        public bool IsWorkflowActive { get; set; }
        public bool IsSwitchingInProgress => _SwitchingInProgress;
        /// <summary>
        /// Undefined until a workflow has been chosen.
        /// </summary>
        public Workflows CurrentWorkflow => _CurrentWorkflow?.Type ?? Workflows.Undefined;

        public event EventHandler<WorkflowChangedArgs> WorkflowChanged;
        public event EventHandler<ActivatedArgs> Activated;
        public event EventHandler<DeactivatedArgs> Deactivated;

        public void SwitchWorkflow(Workflows newWorkflow)
        {
            // Asking for the current type does nothing and raises no event.
            if (CurrentWorkflow == newWorkflow)
                return;

            if (_SwitchingInProgress)
                throw new InvalidOperationException("Could not switch workflow while switching is in progress!");

            _PreviousWorkflow = _CurrentWorkflow;
            // The type must be present in _Workflows, because OnWorkflowChanged reads the chosen
            // workflow's Type.
            _CurrentWorkflow = _Workflows.Find(x => x.Type == newWorkflow);

            OnWorkflowChanged();
        }

        /// <summary>
        /// Skips the cleanup phase and the in-progress check: it runs the completion step at once,
        /// deactivating the previous workflow and activating the new one.
        /// </summary>
        public void ForceWorkflow(Workflows newWorkflow)
        {
            if (CurrentWorkflow == newWorkflow)
                return;

            _PreviousWorkflow = _CurrentWorkflow;
            _CurrentWorkflow = _Workflows.Find(x => x.Type == newWorkflow);
            WorkflowOnCleanedUp(this, EventArgs.Empty);
        }

        public void Activate()
        {
            IsWorkflowActive = true;

            // During a switch the previous workflow is the one still running until its cleanup
            // ends.
            if (_SwitchingInProgress)
                _PreviousWorkflow?.Activate();
            else
                _CurrentWorkflow?.Activate();

            Activated?.Invoke(this, new ActivatedArgs());
        }

        public void Deactivate()
        {
            IsWorkflowActive = false;

            if (_SwitchingInProgress)
                _PreviousWorkflow?.Deactivate();
            else
                _CurrentWorkflow?.Deactivate();

            Deactivated?.Invoke(this, new DeactivatedArgs());
        }

        public void ClearAssignments()
        {
            foreach (Workflow workflow in _Workflows)
            {
                workflow.ClearAssignments();
            }
        }

        public void ClearAssignments(Crewman crewman)
        {
            foreach (Workflow workflow in _Workflows)
            {
                workflow.ClearAssignments(crewman);
            }
        }

        /// <summary>
        /// For Zenject
        /// </summary>
        public void Initialize()
        {
            // Any workflow's CleanedUp completes whatever switch is pending.
            foreach (Workflow workflow in _Workflows)
            {
                workflow.CleanedUp += WorkflowOnCleanedUp;
            }
        }

        /// <summary>
        /// For Zenject
        /// </summary>
        public void Tick()
        {
            // No ticking between cleanup start and completion. When active, a current workflow
            // must exist.
            if (_SwitchingInProgress)
                return;

            if (IsWorkflowActive)
                _CurrentWorkflow.Tick();
        }

        /// <summary>
        /// For Zenject
        /// </summary>
        public void Dispose()
        {
            foreach (Workflow workflow in _Workflows)
            {
                workflow.CleanedUp -= WorkflowOnCleanedUp;
            }
        }

        /// <summary>
        /// Drops any pending switch and clears the previous workflow, so OnWorkflowChanged takes
        /// the immediate path. For example, resetting from PotCatching to Resting deactivates
        /// PotCatching, activates Resting, and raises WorkflowChanged with a null previous
        /// workflow.
        /// </summary>
        internal void ResetWorkflow(Workflows newWorkflow)
        {
            _SwitchingInProgress = false;
            _CurrentWorkflow?.Deactivate();
            _PreviousWorkflow = null;
            _CurrentWorkflow = _CurrentWorkflow = _Workflows.Find(x => x.Type == newWorkflow);

            OnWorkflowChanged();
        }

        private void OnWorkflowChanged()
        {
            // With a previous workflow, the flag stays set until CleanedUp arrives. Without one,
            // the new workflow starts at once and the flag is cleared.
            _SwitchingInProgress = true;

            if (_PreviousWorkflow != null)
            {
                Debug.Log($"Switching workflow from [{_PreviousWorkflow.Type}] to [{_CurrentWorkflow.Type}]!");
                _PreviousWorkflow.StartCleanUp();
            }
            else
            {
                Debug.Log($"Workflow was changed to [{_CurrentWorkflow.Type}]!");
                _CurrentWorkflow.Activate();
                WorkflowChanged?.Invoke(this, new WorkflowChangedArgs(_PreviousWorkflow, _CurrentWorkflow));
                _SwitchingInProgress = false;
            }
        }

        private void WorkflowOnCleanedUp(object sender, EventArgs args)
        {
            // On a first switch there is no previous workflow to deactivate.
            _PreviousWorkflow?.Deactivate();
            _CurrentWorkflow.Activate();
            WorkflowChanged?.Invoke(this, new WorkflowChangedArgs(_PreviousWorkflow, _CurrentWorkflow));
            _SwitchingInProgress = false;
        }
    }
}
