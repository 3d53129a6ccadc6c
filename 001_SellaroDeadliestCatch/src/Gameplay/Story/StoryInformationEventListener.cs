/*
 * Relays the close of a story information panel into the story system under the ReadInformation
 * identifier. The event comes from StoryInformationEvents.
 */
using System;
using JetBrains.Annotations;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [UsedImplicitly]
    public class StoryInformationEventListener: StoryEventListener<StoryInformationArgs.Close>, IDisposable
    {
        private readonly StoryInformationEvents _StoryInformationEvents;
        
        public StoryInformationEventListener(StoryInformationEvents informationEvents)
        {
            _StoryInformationEvents = informationEvents;
            _StoryInformationEvents.OnClose += OnClose;
        }
        
        void IDisposable.Dispose()
        {
            _StoryInformationEvents.OnClose -= OnClose;
        }
        
        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.ReadInformation;
        
        private void OnClose(object sender, StoryInformationArgs.Close args)
        {
            // The sender is the StoryInformationEvents instance, because InvokeOnClose raises the
            // event with itself as sender.
            NotifyStoryJournal(sender, args);
        }
    }
}
