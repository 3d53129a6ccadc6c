/*
 * Manages the chores outside the workflows (crab sorting, deck cleaning, repairs, cooking and
 * bait) inside its own sub-container. Activate and Deactivate switch every assignment and the
 * IsActive flag together, and Tick forwards to the assignments only while that flag is set.
 * ClearAssignments removes crewmen from these chores, either all of them or one; CrewManagement
 * uses the one-crewman form when a crewman leaves the crew.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using JetBrains.Annotations;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    [Serializable]
    public sealed class OtherAssignmentsManagement : IAssignmentCollection, ITickable
    {
        [Inject, UsedImplicitly] internal CrabsSorting _CrabsSorting;
        [Inject, UsedImplicitly] internal DeckCleaning _DeckCleaning;
        [Inject, UsedImplicitly] internal EquipmentRepairing _EquipmentRepairing;
        [Inject, UsedImplicitly] internal Cooking _Cooking;
        [Inject, UsedImplicitly] internal BaitPreparation _BaitPreparation;
        
        /// <summary>
        /// Every Assignment in this sub-container. These are the same five single instances as the
        /// fields above, because each is bound once under both contracts.
        /// </summary>
        [Inject, ShowInInspector]
        internal List<Assignment> _Assignments;
        
        public bool IsActive { get; private set; }
        public void Activate()
        {
            Debug.Log("Other assignments were activated!");
            foreach (Assignment assignment in _Assignments)
            {
                assignment.Activate();
            }

            IsActive = true;
        }

        public void Deactivate()
        {
            Debug.Log("Other assignments were deactivated!");
            foreach (Assignment assignment in _Assignments)
            {
                assignment.Deactivate();
            }

            IsActive = false;
        }

        /// <summary>
        /// Unassigns every chore, whoever holds it.
        /// </summary>
        public void ClearAssignments()
        {
            foreach (Assignment assignment in _Assignments)
            {
                assignment.UnassignCrewman();
            }
        }

        /// <summary>
        /// Compares by reference; chores held by others are untouched, and a crewman holding none
        /// changes nothing.
        /// </summary>
        public void ClearAssignments(Crewman crewman)
        {
            foreach (Assignment assignment in _Assignments)
            {
                if (assignment.AssignedCrewman == crewman)
                {
                    assignment.UnassignCrewman();
                }
            }
        }

        /// <summary>
        /// Driven by the sub-container's kernel, but assignments get no ticks until Activate has
        /// set IsActive.
        /// </summary>
        public void Tick()
        {
            if (!IsActive)
            {
                return;
            }
            
            foreach (Assignment assignment in _Assignments)
            {
                assignment.Tick();
            }
        }
        
        /// <summary>
        /// AsReadOnly wraps the live list, so callers see later changes but cannot modify the list.
        /// </summary>
        ReadOnlyCollection<Assignment> IAssignmentCollection.Assignments => _Assignments.AsReadOnly();
    }
}
