/*
 * Relays items grabbed by the player's interaction hand into the story system under the PickupItem
 * identifier. It subscribes in the constructor and removes the handler in the explicit Dispose.
 */
using System;
using JetBrains.Annotations;
using static Sellaro.DeadliestCatch.Gameplay.Interaction.Interactions;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [UsedImplicitly]
    public sealed class PickupItemEventListener: StoryEventListener<ItemGrabbedArgs>, IDisposable
    {
        private readonly Interaction.PlayerInteractionHand _PlayerHand;

        [UsedImplicitly]
        public PickupItemEventListener(Interaction.PlayerInteractionHand playerHand)
        {
            _PlayerHand = playerHand;
            _PlayerHand.ItemGrabbed += OnItemPickup;
        }

        void IDisposable.Dispose()
        {
            _PlayerHand.ItemGrabbed -= OnItemPickup;
        }

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.PickupItem;

        private void OnItemPickup(object sender, ItemGrabbedArgs args)
        {
            // This listener is passed as sender, not the hand, and the grab args go through
            // unchanged.
            NotifyStoryJournal(this, args);
        }
    }
}
