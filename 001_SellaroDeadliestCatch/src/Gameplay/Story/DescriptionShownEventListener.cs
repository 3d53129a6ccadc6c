/*
 * Relays description-shown interaction events to the story journal as CheckDescription, with the
 * handler attached on construction and removed in Dispose.
 */
using System;
using static Sellaro.DeadliestCatch.Gameplay.GameEvents.InteractionEventsArgs;
using JetBrains.Annotations;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public sealed class DescriptionShownEventListener : StoryEventListener<DescriptionShown>, IDisposable
    {
        private readonly InteractionEvents _InteractionEvents;

        [UsedImplicitly]
        public DescriptionShownEventListener(InteractionEvents interactionEvents)
        {
            _InteractionEvents = interactionEvents;
            _InteractionEvents.OnDescriptionShown += OnDescriptionShown;
        }

        #region IDisposable
        void IDisposable.Dispose()
        {
            _InteractionEvents.OnDescriptionShown -= OnDescriptionShown;
        }
        #endregion

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.CheckDescription;

        /// <summary>
        /// Unlike the equipment and storage listeners, this forwards the event's own sender instead
        /// of itself, so the journal sees whatever raised the interaction.
        /// </summary>
        private void OnDescriptionShown(object sender, DescriptionShown args)
        {
            NotifyStoryJournal(sender, args);
        }
    }
}
