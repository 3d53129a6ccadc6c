/*
 * Holds a serialized list of item presets and looks one up by its EntityType. A lookup returns
 * either the preset itself or its HandOffsetPreset extension. Both lookups throw ArgumentException
 * when no entry matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sellaro.DeadliestCatch.Gameplay;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Serialization;

namespace Sellaro.DeadliestCatch.GameData.Equipment
{
    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Equipment/Items Database")]
    public sealed class ItemsDatabase : ScriptableObject
    {
        [SerializeField]
        private List<ItemPreset> _EquipmentPresets;
        
        public ItemPreset QueryPresetWithType(EntityType descriptor)
        {
            // Check if list contains said preset.
            if (_EquipmentPresets.Exists(x => x.EntityType == descriptor))
            {
                // Single also throws if two presets share this EntityType, so each type may appear
                // at most once in the list.
                return _EquipmentPresets.Single(x => x.EntityType == descriptor);
            }
            
            throw new ArgumentException("Database does not contain elements that match the condition!");
        }
        
        public HandOffsetPreset QueryHandOffsetWithType(EntityType itemType)
        {
            // Check if list contains said preset.
            if (_EquipmentPresets.Exists(x => x.EntityType == itemType))
            {
                // The hand offset is read from the matched preset's extensions through
                // QueryExtension, using the same match as QueryPresetWithType.
                return _EquipmentPresets.Single(x => x.EntityType == itemType).QueryExtension<HandOffsetPreset>();
            }
            
            throw new ArgumentException("Database does not contain elements that match the condition!");
        }
    }
}
