/*
 * Forwards each item the PlayerInteractionHand drops to the story journal as a DropItem event. The
 * handler is attached when the listener is built and detached in Dispose.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using static Sellaro.DeadliestCatch.Gameplay.Interaction.Interactions;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public sealed class ItemDroppedEventListener : StoryEventListener<ItemDroppedArgs>, IDisposable
    {
        private readonly PlayerInteractionHand _PlayerHand;

        public ItemDroppedEventListener(PlayerInteractionHand playerHand)
        {
            _PlayerHand = playerHand;
            _PlayerHand.ItemDropped += PlayerHandOnDropItem;
        }

        #region IDisposable
        void IDisposable.Dispose()
        {
            _PlayerHand.ItemDropped -= PlayerHandOnDropItem;
        }
        #endregion

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.DropItem;

        /// <summary>
        /// The original sender from the hand is passed on, not this listener, so the journal sees
        /// which object raised the drop.
        /// </summary>
        private void PlayerHandOnDropItem(object sender, ItemDroppedArgs e)
        {
            NotifyStoryJournal(sender, e);
        }
    }
}
