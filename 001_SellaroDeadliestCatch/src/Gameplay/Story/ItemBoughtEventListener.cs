/*
 * Relays shop purchases into the story system under the ItemBought identifier. It subscribes on
 * construction and unsubscribes on disposal.
 */
using System;
using JetBrains.Annotations;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [UsedImplicitly]
    public sealed class ItemBoughtEventListener: StoryEventListener<GameEvents.ShopArgs.ItemBought>, IDisposable
    {
        private readonly Shop _Shop;

        [UsedImplicitly]
        public ItemBoughtEventListener(Shop shop)
        {
            _Shop = shop;
            _Shop.OnItemBought += OnItemBought;
        }

        void IDisposable.Dispose()
        {
            _Shop.OnItemBought -= OnItemBought;
        }

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.ItemBought;

        private void OnItemBought(object sender, GameEvents.ShopArgs.ItemBought args)
        {
            // This listener is passed as sender, replacing the shop.
            NotifyStoryJournal(this, args);
        }
    }
}
