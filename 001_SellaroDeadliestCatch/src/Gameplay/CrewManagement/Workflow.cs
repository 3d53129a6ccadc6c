/*
 * Base crew workflow that passes activation, deactivation, ticks and crewman unassignment on to
 * each assignment in an injected list. Cleanup is asynchronous. StartCleanUp marks each assignment
 * unfinished, subscribes to its CleanedUp and then starts it. The workflow raises its own
 * CleanedUp once every tracked assignment has reported.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    public abstract class Workflow : IAssignmentCollection
    {
        [Inject, ShowInInspector]
        internal List<Assignment> _WorkflowAssignments;

        /// <summary>
        /// Tracks whether each assignment has finished the current cleanup. Entries stay between
        /// cleanups and are reset to false rather than removed.
        /// </summary>
        private readonly Dictionary<Assignment, bool> _CleaningStatus = new Dictionary<Assignment, bool>();

        public abstract Workflows Type { get; }

        public event EventHandler CleanedUp;

        ReadOnlyCollection<Assignment> IAssignmentCollection.Assignments => _WorkflowAssignments.AsReadOnly();

        internal void Activate()
        {
            Debug.Log($"{Type} was activated!");

            foreach (Assignment assignment in _WorkflowAssignments)
                assignment.Activate();
        }

        internal void Deactivate()
        {
            Debug.Log($"{Type} was deactivated!");

            foreach (Assignment assignment in _WorkflowAssignments)
                assignment.Deactivate();
        }

        internal void StartCleanUp()
        {
            Debug.Log(Type + " cleaning up started!");

            // With no assignments, no callback would ever arrive, so completion is raised at once.
            if (_WorkflowAssignments.Count == 0)
            {
                CleanedUp?.Invoke(this, EventArgs.Empty);

                return;
            }

            // All entries are reset and all handlers attached before any assignment starts. An
            // assignment that finishes synchronously therefore cannot meet a stale true entry and
            // complete the workflow early.
            foreach (Assignment assignment in _WorkflowAssignments)
            {
                if (_CleaningStatus.ContainsKey(assignment))
                    _CleaningStatus[assignment] = false;
                else
                    _CleaningStatus.Add(assignment, false);

                assignment.CleanedUp += AssignmentOnCleanedUp;
            }

            foreach (Assignment assignment in _WorkflowAssignments)
                assignment.StartCleanUp();
        }

        internal void Tick()
        {
            foreach (Assignment assignment in _WorkflowAssignments)
                assignment.Tick();
        }

        internal void ClearAssignments()
        {
            foreach (Assignment assignment in _WorkflowAssignments)
                assignment.UnassignCrewman();
        }

        internal void ClearAssignments(Crewman crewman)
        {
            foreach (Assignment assignment in _WorkflowAssignments)
            {
                if (assignment.AssignedCrewman == crewman)
                    assignment.UnassignCrewman();
            }
        }

        private void AssignmentOnCleanedUp(object sender, Assignment.CleanedUpArgs args)
        {
            var assignment = (Assignment) sender;
            // Detaching makes the handler fire once per cleanup, so the next StartCleanUp can
            // subscribe again without a double call.
            assignment.CleanedUp -= AssignmentOnCleanedUp;
            _CleaningStatus[assignment] = true;

            // With three assignments, the first two reports still leave one false, so only the
            // third raises CleanedUp.
            if (_CleaningStatus.All(kvp => kvp.Value))
                CleanedUp?.Invoke(this, EventArgs.Empty);
        }
    }
}
