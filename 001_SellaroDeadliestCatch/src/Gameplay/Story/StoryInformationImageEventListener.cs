/*
 * Relays the close of a story information image into the story system under the
 * ReadInformationImage identifier. It subscribes to StoryInformationImageEvents.Closed.
 */
using System;
using JetBrains.Annotations;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [UsedImplicitly]
    public class StoryInformationImageEventListener: StoryEventListener<StoryInformationImageArgs.Close>, IDisposable
    {
        private readonly StoryInformationImageEvents _StoryInformationEvents;
        
        public StoryInformationImageEventListener(StoryInformationImageEvents informationEvents)
        {
            _StoryInformationEvents = informationEvents;
            _StoryInformationEvents.Closed += OnClosed;
        }
        
        void IDisposable.Dispose()
        {
            _StoryInformationEvents.Closed -= OnClosed;
        }
        
        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.ReadInformationImage;
        
        private void OnClosed(object sender, StoryInformationImageArgs.Close args)
        {
            // The sender is the StoryInformationImageEvents instance, because InvokeClosed passes
            // itself.
            NotifyStoryJournal(sender, args);
        }
    }
}
