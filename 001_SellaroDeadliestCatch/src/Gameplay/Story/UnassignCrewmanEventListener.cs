/*
 * Reports crew unassignments to the story journal as UnassignCrewman by hooking the
 * AfterUnassigned event of every Assignment in every collection passed to the constructor. Dispose
 * walks the same list and unhooks each one. Only assignments present when the constructor runs are
 * hooked; an assignment added to a collection later is not.
 */
using System;
using System.Collections.Generic;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public sealed class UnassignCrewmanEventListener : StoryEventListener<Assignment.UnassignedArgs>, IDisposable
    {
        /// <summary>
        /// The list passed to the constructor is kept so Dispose can reach the same assignments it
        /// subscribed to.
        /// </summary>
        private readonly List<IAssignmentCollection> _AssignmentCollections;

        // ReSharper disable once TooManyDependencies
        internal UnassignCrewmanEventListener(List<IAssignmentCollection> assignmentCollections)
        {
            _AssignmentCollections = assignmentCollections;

            foreach (IAssignmentCollection assignmentCollection in _AssignmentCollections)
            {
                foreach (Assignment assignment in assignmentCollection.Assignments)
                {
                    assignment.AfterUnassigned += OnAssigned;
                }
            }
        }

        #region IDisposable
        void IDisposable.Dispose()
        {
            foreach (IAssignmentCollection assignmentCollection in _AssignmentCollections)
            {
                foreach (Assignment assignment in assignmentCollection.Assignments)
                {
                    assignment.AfterUnassigned -= OnAssigned;
                }
            }
        }
        #endregion

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.UnassignCrewman;
        
        /// <summary>
        /// Despite its name this handles AfterUnassigned; it reports this listener as sender along
        /// with the unassignment arguments.
        /// </summary>
        private void OnAssigned(object sender, Assignment.UnassignedArgs args)
        {
            NotifyStoryJournal(this, args);
        }
    }
}
