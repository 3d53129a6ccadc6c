/*
 * Grinder extension asset that maps an input entity type to an output entity type and a count.
 * Designers edit the mapping as an Odin table, and Convert looks up the row for a given input.
 */
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using System.Collections.Generic;
using Sellaro.DeadliestCatch.Gameplay;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.Equipment
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Equipment/Grinder Conversion")]
    [HideMonoScript, InlineEditor(Expanded = true, ObjectFieldMode = InlineEditorObjectFieldModes.Hidden)]
    public sealed class GrinderConversionPreset : GrinderPresetExtension
    {
        /// <summary>
        /// One table row, read as "an item of InType becomes OutCount items of OutType".
        /// </summary>
        [System.Serializable]
        public sealed class Conversion
        {
            [TableColumnWidth(128, Resizable = true)]
            public EntityType InType;
            [TableColumnWidth(24, Resizable = true)]
            public int OutCount;
            [TableColumnWidth(128, Resizable = true)]
            public EntityType OutType;
        }

        [FoldoutGroup("Grinder Conversion")]
        [OdinSerialize, TableList(AlwaysExpanded = true)]
        [SerializeField] private List<Conversion> _ConversionTypes;

        /// <summary>
        /// List.Find scans the rows in order and returns the first one whose InType matches, or
        /// null when no row matches, so duplicate InType rows after the first are never reached.
        /// </summary>
        public Conversion Convert(EntityType itemType)
        {
            return _ConversionTypes.Find(x=>x.InType == itemType);
        }
    }
}
