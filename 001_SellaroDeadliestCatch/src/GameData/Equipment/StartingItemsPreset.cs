/*
 * Storage extension asset listing the items a storage starts with, each row pairing an entity
 * state with a count, edited as an Odin table.
 */
using Sellaro.DeadliestCatch.Systems.Entities;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using System.Collections.Generic;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.Equipment
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Equipment/Starting Items")]
    [HideMonoScript, InlineEditor(Expanded = true, ObjectFieldMode = InlineEditorObjectFieldModes.Hidden)]
    public sealed class StartingItemsPreset : StoragePresetExtension
    {
        /// <summary>
        /// Returns the live list, not a copy.
        /// </summary>
        public List<Entry> Entries => _Entries;

        [FoldoutGroup("Starting Items")]
        [OdinSerialize, TableList(AlwaysExpanded = true), SerializeField] private List<Entry> _Entries;

        /// <summary>
        /// IEntityState is an interface, so the Odin serializer is needed to store the concrete
        /// state objects.
        /// </summary>
        [System.Serializable]
        public sealed class Entry
        {
            [TableColumnWidth(240, Resizable = true)]
            public IEntityState State;
            [TableColumnWidth(100, Resizable = true)]
            public int ItemCount;
        }
    }
}
