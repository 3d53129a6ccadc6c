/*
 * A shop asset that holds a shop name, vessel equipment constraints and a dictionary of item
 * prices in US dollars, all serialized through Odin. On enable it copies every price into a second
 * dictionary that is shown in the inspector, keeping the same keys and unchanged prices.
 */
using System.Collections.Generic;
using Sellaro.DeadliestCatch.GameData.Ship;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.ShopData
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Shops/Shop Preset")]
    public sealed class ShopPreset : SerializedScriptableObject
    {
        [SerializeField]
        [InfoBox("Specify prices in United States dollars")]
        private Dictionary<ShopItemEntry, float> _SellItemsPrices;
        [SerializeField]
        private VesselEquipmentConstraints _VesselEquipmentConstraints;
        [SerializeField]
        private string _ShopName;

        [ShowInInspector]
        private Dictionary<ShopItemEntry, float> _SellItemToPriceMapDiscounted;

        public Dictionary<ShopItemEntry, float> SellItemToPriceMap => _SellItemsPrices;
        public VesselEquipmentConstraints VesselEquipmentConstraints => _VesselEquipmentConstraints;
        public string ShopName => _ShopName;

        private void OnEnable()
        {
            // A fresh dictionary is built on each enable, so nothing from an earlier copy carries
            // over.
            _SellItemToPriceMapDiscounted = new Dictionary<ShopItemEntry, float>();
            foreach (var kvp in SellItemToPriceMap)
            {
                var price = kvp.Value;
                _SellItemToPriceMapDiscounted.Add(kvp.Key, price);
            }
        }
    }
}
