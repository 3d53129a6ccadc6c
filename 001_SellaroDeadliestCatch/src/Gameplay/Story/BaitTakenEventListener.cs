/*
 * Relays each bait-taken event from the injected Grinder to the story journal as
 * TakeBaitFromGrinder. The subscription is made in the constructor and removed in Dispose, so the
 * grinder stops calling back only once the container disposes the listener.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using JetBrains.Annotations;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public sealed class BaitTakenEventListener : StoryEventListener<Equipment.Grinder.BaitTaken>, IDisposable
    {
        private readonly Equipment.Grinder _Grinder;

        [UsedImplicitly]
        public BaitTakenEventListener(Equipment.Grinder grinder)
        {
            _Grinder = grinder;
            _Grinder.OnBaitTaken += OnBaitTaken;
        }

        #region IDisposable
        void IDisposable.Dispose()
        {
            _Grinder.OnBaitTaken -= OnBaitTaken;
        }
        #endregion

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.TakeBaitFromGrinder;

        /// <summary>
        /// The listener itself is reported as sender, while the grinder's arguments go through
        /// untouched.
        /// </summary>
        private void OnBaitTaken(object sender, Equipment.Grinder.BaitTaken args)
        {
            NotifyStoryJournal(this, args);
        }
    }
}
