/*
 * Asset mapping entity types to the position and rotation offsets of items placed on a winch.
 * Callers pass a list of candidate types and get the offset of the first one that has an entry.
 */
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sirenix.OdinInspector;
using System.Collections.Generic;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.Equipment
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Equipment/ItemsOnWinchOffsetsDictionary")]
    public sealed class ItemsOnWinchOffsetsDictionary : SerializedScriptableObject
    {
        [SerializeField] private Dictionary<EntityType, ItemOffset> _ItemsOffsetsDictionary = new();

        /// <summary>
        /// Checks the descriptors in list order and returns on the first hit. For descriptors [A,
        /// B] where only B has an entry, it returns B's offset. With no match it logs a warning and
        /// returns null.
        /// </summary>
        public ItemOffset GetItemOffsetByEquipmentType(EntityTypeList equipmentTypeList)
        {
            foreach (EntityType equipmentType in equipmentTypeList.Descriptors)
                if (_ItemsOffsetsDictionary.ContainsKey(equipmentType))
                {
                    return _ItemsOffsetsDictionary[equipmentType];
                }

            Debug.LogWarning($"Dictionary doesn't contains types: {equipmentTypeList.Descriptors}");
            return null;
        }
        
        [System.Serializable]
        public sealed class ItemOffset
        {
            public Vector3 PositionOffset;
            public Vector3 RotationOffset;
        }
    }
}
