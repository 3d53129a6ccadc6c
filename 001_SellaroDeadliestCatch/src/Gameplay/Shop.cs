/*
 * Holds shop state: the preset from settings, the injected basket, a discount and extra-capacity
 * counters. CalculateDiscountedPrice multiplies a price by one minus Discount.GetMax(), so if that
 * yields 0.2 a price of 50 becomes 40. SetDiscountRate replaces the whole ModifiedValue with a new
 * one built from the rate.
 */
using System;
using static Sellaro.DeadliestCatch.Gameplay.GameEvents.ShopArgs;
using Sellaro.DeadliestCatch.GameData.ShopData;

namespace Sellaro.DeadliestCatch.Gameplay
{
	public sealed class Shop
	{
	    [Serializable]
		public sealed class Settings
		{
			public ShopPreset Shop;
		}

		public ShopPreset ShopPreset => this._Settings.Shop;

		public EventHandler<ItemBought> OnItemBought;

		public ShopBasket Basket { get; }

        public ModifiedValue<float> Discount = new ModifiedValue<float>(0);

        public int ExtraBuoysSpace;
        public int ExtraFridgeSpace;
        public int ExtraCrabPots;

        private readonly Shop.Settings _Settings;

		public Shop(Settings settings, ShopBasket basket)
		{
			this._Settings = settings;
			Basket = basket;
		}

		public void SetDiscountRate(float rate)
		{
			this.Discount = new ModifiedValue<float>(rate);
		}

        public float CalculateDiscountedPrice(float currentPrice)
        {
			return currentPrice * (1 - Discount.GetMax());
        }
    }
}
