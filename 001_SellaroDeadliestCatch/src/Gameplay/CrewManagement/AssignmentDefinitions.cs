/*
 * Maps each assignment type to its definition asset. The dictionary is built from the serialized
 * list on the first lookup and reused for every later lookup.
 */
using System;
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Gameplay/Crew Management/Assignments Definition")]
    public sealed class AssignmentDefinitions : ScriptableObject
    {
        [SerializeField]
        [ReadOnly, ListDrawerSettings(IsReadOnly = true, Expanded = true)]
        private List<AssignmentDefinition> _AssignmentDefinitions;

        /// <summary>
        /// Not serialized, so it stays null until the first indexer read after the asset is loaded.
        /// </summary>
        private Dictionary<Assignments, AssignmentDefinition> _LookUpTable;

        public AssignmentDefinition this[Assignments type]
        {
            get
            {
                if (_LookUpTable != null)
                    return _LookUpTable[type];
                else
                {
                    _LookUpTable = new Dictionary<Assignments, AssignmentDefinition>();

                    foreach (AssignmentDefinition assignmentDefinition in _AssignmentDefinitions)
                    {
                        // Two definitions with the same type make Add throw ArgumentException.
                        _LookUpTable.Add(assignmentDefinition.Type, assignmentDefinition);
                    }

                    return _LookUpTable[type];
                }
            }
        }
    }
}
