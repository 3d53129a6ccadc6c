/*
 * Asset listing violation presets and answering lookups by ViolationType through a dictionary
 * built on the first indexer call.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.Violations
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Violations/Violations Database")]
    public sealed class ViolationsDatabase : ScriptableObject
    {
        [SerializeField, ListDrawerSettings(IsReadOnly = true, Expanded = true)]
        private List<ViolationPreset> _ViolationPresets;

        private Dictionary<ViolationType, ViolationPreset> _LookUpTable;

        public ViolationPreset this[ViolationType type]
        {
            get
            {
                // After the first call the table is reused and the list is not read again, so
                // later list edits on the same instance go unseen.
                if (_LookUpTable is not null) return _LookUpTable[type];
                
                _LookUpTable = new Dictionary<ViolationType, ViolationPreset>();
                foreach (var preset in _ViolationPresets)
                {
                    // Add throws ArgumentException when two presets share a Type, and a type with
                    // no preset makes the indexer throw KeyNotFoundException.
                    _LookUpTable.Add(preset.Type, preset);
                }

                return _LookUpTable[type];
            }
        }
    }
}
