/*
 * An asset listing the entity types for one inventory filter, and ContainsType answers whether an
 * entity type is in that list.
 */
using Sellaro.DeadliestCatch.Gameplay;
using Sirenix.OdinInspector;
using System.Collections.Generic;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/User Interface/Tablet/Inventory/Filter")]
    public class InventoryFilter : ScriptableObject
    {
        [InfoBox("Add entity types you want to be filtered with this filter. When filter is active, inventory'll display entities with types matching to this list entries.", InfoMessageType.Info)]
        [SerializeField]
        private List<EntityType> _FilteredEntities = new List<EntityType>();

        public bool ContainsType(EntityType type)
        {
            // Matching uses the type's default equality, so a filter with an empty list matches no
            // entity type at all.
            return _FilteredEntities.Contains(type);
        }
    }
}
