/*
 * Holds emergency assignments and drives their lifecycle through Zenject: Initialize activates
 * each one, Tick forwards to each, and Dispose deactivates them. The list is exposed read-only
 * through IAssignmentCollection, so CrewManagement also scans and subscribes to these assignments.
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
    public sealed class EmergencyManagement : IAssignmentCollection, IInitializable, ITickable, IDisposable
    {
        /// <summary>
        /// Starts empty in the constructor; whatever it holds at Initialize is activated.
        /// </summary>
        [ShowInInspector] internal readonly List<Assignment> _Assignments;

        internal EmergencyManagement()
        {
            _Assignments = new List<Assignment>();
        }
        
        void IInitializable.Initialize()
        {
            Debug.Log("Emergency assignments were activated!");
            foreach (Assignment assignment in _Assignments)
            {
                assignment.Activate();
            }
        }

        void IDisposable.Dispose()
        {
            Debug.Log("Emergency assignments were deactivated!");
            foreach (Assignment assignment in _Assignments)
            {
                assignment.Deactivate();
            }
        }

        /// <summary>
        /// Unlike the other-assignments manager, ticking here has no active-flag check.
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
