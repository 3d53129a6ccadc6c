/*
 * Odin-serialized asset that maps each EntityType to the most of that item a vessel can carry.
 */
using System.Collections.Generic;
using Sellaro.DeadliestCatch.Gameplay;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.Ship
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Ship/VesselEquipmentConstraints")]
    public sealed class VesselEquipmentConstraints : SerializedScriptableObject
    {
        [SerializeField, InfoBox("Specify what is max amount of item type, that you can keep on vessel.", InfoMessageType.Info)]
        private Dictionary<EntityType, int> _MaxAmountOfItemType;

        /// <summary>
        /// Every type queried needs an entry in the asset: a missing type throws
        /// InvalidDataException instead of returning zero.
        /// </summary>
        public int GetMaxAmountOfItem(EntityType itemType)
        {
            if (_MaxAmountOfItemType.TryGetValue(itemType, out var value))
            {
                return value;
            }

            throw new System.IO.InvalidDataException();
        }
    }
}
