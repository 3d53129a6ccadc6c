/*
 * Serialized list of storage presets, with a getter for the whole list and a lookup by
 * StorageTypes that throws ArgumentException when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Serialization;

namespace Sellaro.DeadliestCatch.GameData.Equipment
{
    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Equipment/Storages Database")]
    public sealed class StoragesDatabase : ScriptableObject
    {
        [SerializeField]
        private List<StoragePreset> _StoragePresets;
        
        [SerializeField]
        private List<StoragePreset> _DemoStoragePresets;

        public List<StoragePreset> QueryAllStorages()
        {
            // Returns the serialized list itself rather than a copy, so a caller that adds or
            // removes entries changes the asset's list.
            return _StoragePresets;
        }
        
        public StoragePreset QueryPresetWithType(StorageTypes type)
        {
            // Check if list contains said preset.
            if (_StoragePresets.Exists(x => x.Type == type))
            {
                // Single throws if more than one preset has this Type, so each StorageTypes value
                // may appear at most once.
                return _StoragePresets.Single(x => x.Type == type);
            }
            
            throw new ArgumentException("Database does not contain elements that match the condition!");
        }
    }
}
