/*
 * Reports each crewman assignment to the story journal as the AssignCrewman event. The constructor
 * hooks OnAssigned onto every assignment in every injected collection, and Dispose walks the same
 * collections to unhook it.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public sealed class AssignCrewmanEventListener
        : StoryEventListener<Assignment.AssignedArgs>, IDisposable
    {
        private readonly List<IAssignmentCollection> _AssignmentCollections;

        /// <summary>
        /// Only assignments already in the collections at construction time are subscribed, and the
        /// list is kept so Dispose can reach the same ones.
        /// </summary>
        internal AssignCrewmanEventListener(List<IAssignmentCollection> assignmentCollections)
        {
            _AssignmentCollections = assignmentCollections;
            foreach (var assignmentCollection in _AssignmentCollections)
            foreach (var assignment in assignmentCollection.Assignments)
                assignment.Assigned += OnAssigned;
        }

        void IDisposable.Dispose()
        {
            foreach (var assignmentCollection in _AssignmentCollections)
            foreach (var assignment in assignmentCollection.Assignments)
                assignment.Assigned -= OnAssigned;
        }

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.AssignCrewman;

        private void OnAssigned(object sender, Assignment.AssignedArgs args)
        {
            NotifyStoryJournal(this, args);
        }
    }
}
