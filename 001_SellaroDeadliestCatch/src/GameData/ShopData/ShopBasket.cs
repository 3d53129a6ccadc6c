/*
 * Holds the items a player is about to buy: an amount per entity type, the unit price each type
 * was first added at, and a running Currency total. When the purchase is confirmed, that total is
 * taken from the game's money. Add and remove calls change the running total step by step from the
 * prices passed in each call. They do not recompute it from the maps. The maps and the total are
 * shared state, and only BuyConfirmed and RemoveAll reset all three together.
 */
using System;
using System.Collections.Generic;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Structure;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.ShopData
{
    [Serializable]
    public sealed class ShopBasket
    {
        [ShowInInspector] private Dictionary<EntityType, int> _InBasketItemsToAmountMap = new();
        private readonly Dictionary<EntityType, float> _TypeToPriceMap = new();

        private readonly Structure.Game _Game;

        [SerializeField] private Currency _ShopBasketCurrency;

        public Currency TotalCash => _Game.Money;
        public Currency TotalCost => _ShopBasketCurrency;

        public event Action OnItemRemoved;

        public bool IsCostGreaterThanMoneyInWallet =>
            _ShopBasketCurrency.TotalUnitedStatesDollars > _Game.Money.TotalUnitedStatesDollars;

        public Dictionary<EntityType, int> InBasketItemsToAmountMap => _InBasketItemsToAmountMap;
        
        internal ShopBasket(Structure.Game game)
        {
            _Game = game;
        }

        /// <summary>
        /// Takes the basket total from the game's money without checking the balance first. Callers
        /// can read IsCostGreaterThanMoneyInWallet beforehand. The basket is then emptied so the
        /// next purchase starts from zero.
        /// </summary>
        public void BuyConfirmed()
        {
            _Game.Money -= _ShopBasketCurrency;
            _ShopBasketCurrency = new Currency(0);
            _InBasketItemsToAmountMap.Clear();
            _TypeToPriceMap.Clear();
        }

        /// <summary>
        /// A new type is accepted only if the money is not below the basket total as it stood
        /// before this item. An existing type has its amount replaced, and the total moves by the
        /// difference. For example, at price 2, changing the amount from 3 to 5 adds 4.
        /// </summary>
        public void AddItemToBasket(EntityType itemType, int amount, float itemPrice)
        {
            if (!_InBasketItemsToAmountMap.ContainsKey(itemType))
            {
                if (_Game.Money.TotalUnitedStatesDollars < _ShopBasketCurrency.TotalUnitedStatesDollars)
                    return;
                
                _InBasketItemsToAmountMap.Add(itemType, amount);
                _TypeToPriceMap.Add(itemType, itemPrice);
                _ShopBasketCurrency += new Currency(itemPrice * amount);
            }
            else
            {
                _ShopBasketCurrency +=
                    new Currency((itemPrice * amount) - (itemPrice * _InBasketItemsToAmountMap[itemType]));
                _InBasketItemsToAmountMap[itemType] = amount;
            }
            
        }

        /// <summary>
        /// Subtracts amount from the stored count but subtracts itemPrice only once from the total,
        /// so the price passed is the whole sum to remove. Unknown types and negative inputs are
        /// ignored. The entry is dropped once its count reaches zero or below.
        /// </summary>
        public void RemoveFromBasket(EntityType itemType, int amount, float itemPrice)
        {
            if (!_InBasketItemsToAmountMap.ContainsKey(itemType)) return;
            
            if (amount < 0 || itemPrice < 0)
            {
                return;
            }

            _InBasketItemsToAmountMap[itemType] -= amount;
            _ShopBasketCurrency -= new Currency(itemPrice);

            if (_InBasketItemsToAmountMap[itemType] <= 0)
            {
                _InBasketItemsToAmountMap.Remove(itemType);
                _TypeToPriceMap.Remove(itemType);
            }
            
            OnItemRemoved?.Invoke();
        }

        public void RemoveAllItemsOfType(EntityType itemType)
        {
            if (!_TypeToPriceMap.ContainsKey(itemType) || !_InBasketItemsToAmountMap.ContainsKey(itemType))
            {
                Debug.LogError("Trying to remove all items of type that is not present in basket dictionary.");
                return;
            }
            
            // Passes the whole stored amount, with the unit price times that amount as the sum to
            // remove. For example, 3 items at 2.5 take 7.5 off the total.
            RemoveFromBasket(itemType, _InBasketItemsToAmountMap[itemType], 
                _TypeToPriceMap[itemType] * _InBasketItemsToAmountMap[itemType]);
        }

        /// <summary>
        /// Empties the basket without touching the game's money and without raising OnItemRemoved.
        /// </summary>
        public void RemoveAll()
        {
            _InBasketItemsToAmountMap.Clear();
            _TypeToPriceMap.Clear();
            _ShopBasketCurrency = new Currency(0);
        }
    }

}
