/*
 * Relays submersion state changes published by WaterEvents to the story journal as
 * ChangeItemSubmersionState. The subscription is made in the constructor and removed in Dispose.
 */
using System;
using static Sellaro.DeadliestCatch.Gameplay.GameEvents.WaterEventsArgs;
using JetBrains.Annotations;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public sealed class ItemSubmersionStateChangedEventListener : StoryEventListener<SubmersionStateChanged>,
        IDisposable
    {
        private readonly WaterEvents _WaterEvents;

        [UsedImplicitly]
        public ItemSubmersionStateChangedEventListener(WaterEvents waterEvents)
        {
            _WaterEvents = waterEvents;
            _WaterEvents.OnSubmersionStateChanged += OnItemSubmersionStateChanged;
        }

        #region IDisposable
        void IDisposable.Dispose()
        {
            _WaterEvents.OnSubmersionStateChanged -= OnItemSubmersionStateChanged;
        }
        #endregion

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.ChangeItemSubmersionState;

        /// <summary>
        /// Keeps the sender supplied by WaterEvents instead of substituting this listener, and
        /// passes the submersion arguments unchanged.
        /// </summary>
        private void OnItemSubmersionStateChanged(object sender, SubmersionStateChanged args)
        {
            NotifyStoryJournal(sender, args);
        }
    }
}
