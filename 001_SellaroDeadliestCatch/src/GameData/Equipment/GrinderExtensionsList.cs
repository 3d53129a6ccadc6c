/*
 * Serializable wrapper around the list of grinder extensions, drawn expanded and without drag
 * reordering.
 */
using Sirenix.OdinInspector;
using System.Collections.Generic;

namespace Sellaro.DeadliestCatch.GameData.Equipment
{
    [System.Serializable]
    public sealed class GrinderExtensionsList
    {
        [ListDrawerSettings(DraggableItems = false, Expanded = true)]
        public List<GrinderPresetExtension> Extensions;
    }
}
