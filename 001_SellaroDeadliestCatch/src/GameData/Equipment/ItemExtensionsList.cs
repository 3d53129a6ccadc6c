/*
 * Serializable wrapper around an item preset's extension list, drawn expanded and without drag
 * reordering.
 */
using Sirenix.OdinInspector;
using System.Collections.Generic;

namespace Sellaro.DeadliestCatch.GameData.Equipment
{
    [System.Serializable]
    public sealed class ItemExtensionsList
    {
        [ListDrawerSettings(DraggableItems = false, Expanded = true)]
        public List<ItemPresetExtension> Extensions;
    }
}
