/*
 * Settings asset for a repair tool: one usage rate, plus a table of per-entity-type repair rates.
 * Each rate is entered in the inspector from 0 to 100 percent per second and read back as a
 * fraction. The internal indexer finds the repair entry for an entity type.
 */
using Sellaro.DeadliestCatch.Gameplay;
using Sirenix.OdinInspector;
using System.Collections.Generic;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.Equipment
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Equipment/Repair Tool Settings")]
    [HideMonoScript]
    public sealed class RepairToolSettings : SerializedScriptableObject
    {
        /// <summary>
        /// Linear scan that returns the first entry whose type matches, or null when the type has
        /// no row, so callers must handle null.
        /// </summary>
        internal RepairedObjectEntry this[EntityType entityType]
        {
            get
            {
                foreach (var element in _RepairedObjects)
                {
                    if (element.EntityType == entityType)
                    {
                        return element;
                    }
                }

                return null;
            }
        }


        [BoxGroup("Settings")]
        [HideLabel]
        [BoxGroup("Settings/Usage rate")]
        [SerializeField] private ValuePerSecondField _UsageRate;
        public float UsageRatePerSecond => _UsageRate.ValuePerSecond;

        [BoxGroup("Settings")]
        [TableList(AlwaysExpanded = true)]
        [SerializeField] private List<RepairedObjectEntry> _RepairedObjects;


        /// <summary>
        /// One table row pairing an entity type with its repair rate per second.
        /// </summary>
        [System.Serializable]
        internal sealed class RepairedObjectEntry
        {
            [TableColumnWidth(25, Resizable = true)]
            [SerializeField] private EntityType _RepairedObject;
            [TableColumnWidth(100, Resizable = true)]
            [SerializeField] private ValuePerSecondField _RepairLevel;

            public float RepairLevelPerSecond => _RepairLevel.ValuePerSecond;

            public EntityType EntityType => _RepairedObject;
        }

        /// <summary>
        /// Shared by the usage rate and every repair entry so that all of them are range-limited
        /// and converted the same way.
        /// </summary>
        [System.Serializable]
        private sealed class ValuePerSecondField
        {
            [HideLabel]
            [PropertyRange(0.0f, 100.0f)]
            [SuffixLabel("percent per second")]
            [SerializeField] private float _ValuePerSecond;
            /// <summary>
            /// Multiplies by 0.01, so an inspector value of 40 reads as 0.4 per second.
            /// </summary>
            public float ValuePerSecond => _ValuePerSecond * 0.01f;
        }
    }
}
