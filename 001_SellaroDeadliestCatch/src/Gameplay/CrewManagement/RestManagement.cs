/*
 * Follows the same lifecycle pattern as the emergency manager, for rest assignments. Zenject
 * Initialize activates each assignment, every frame's Tick forwards to each, and Dispose
 * deactivates them. IAssignmentCollection exposes the list read-only, so CrewManagement includes
 * these assignments in its scans.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    [Serializable]
    public sealed class RestManagement : IAssignmentCollection, IInitializable, ITickable, IDisposable
    {
        [ShowInInspector] internal readonly List<Assignment> _Assignments;

        /// <summary>
        /// The assignment list starts empty here.
        /// </summary>
        internal RestManagement(Crew crew)
        {
            _Assignments = new List<Assignment>();
        }

        void IInitializable.Initialize()
        {
            Debug.Log("Rest assignments were activated!");
            foreach (Assignment assignment in _Assignments)
            {
                assignment.Activate();
            }
        }

        void IDisposable.Dispose()
        {
            Debug.Log("Rest assignments were deactivated!");
            foreach (Assignment assignment in _Assignments)
            {
                assignment.Deactivate();
            }
        }

        /// <summary>
        /// Ticks on every call; there is no active flag.
        /// </summary>
        void ITickable.Tick()
        {
            foreach (Assignment assignment in _Assignments)
            {
                assignment.Tick();
            }
        }

        ReadOnlyCollection<Assignment> IAssignmentCollection.Assignments => _Assignments.AsReadOnly();
    }
}
