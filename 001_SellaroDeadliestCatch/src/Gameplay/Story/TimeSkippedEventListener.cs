/*
 * Relays time skips from RestTime into the story system under the SkipTime identifier. It
 * subscribes in the constructor and unsubscribes in the explicit Dispose.
 */
using System;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [UsedImplicitly]
    public sealed class TimeSkippedEventListener: StoryEventListener<RestTimeArgs.TimeSkipped>, IDisposable
    {
        private readonly RestTime.RestTime _RestTime;

        /// <summary>
        /// The constructor is private, so code outside this class cannot call it directly. The
        /// UsedImplicitly mark records that it is reached another way.
        /// </summary>
        [UsedImplicitly]
        private TimeSkippedEventListener(RestTime.RestTime restTime)
        {
            _RestTime = restTime;
            _RestTime.OnTimeSkipped += OnTimeSkipped;
        }

        void IDisposable.Dispose()
        {
            _RestTime.OnTimeSkipped -= OnTimeSkipped;
        }

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.SkipTime;

        private void OnTimeSkipped(object sender, RestTimeArgs.TimeSkipped args)
        {
            // This listener is passed as sender, not RestTime.
            NotifyStoryJournal(this, args);
        }
    }
}
