/*
 * Relays the player entering an area into the story system under the GoToPlayerArea identifier. It
 * subscribes to the area-events object in the constructor and unsubscribes in the explicit
 * Dispose.
 */
using System;
using JetBrains.Annotations;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [UsedImplicitly]
    public sealed class PlayerEnterAreaEventListener: StoryEventListener<PlayerAreasEvents.PlayerAreasEvents.PlayerEnterArea>, IDisposable
    {
        private readonly PlayerAreasEvents.PlayerAreasEvents _PlayerAreasEvents;
        
        [UsedImplicitly]
        public PlayerEnterAreaEventListener(PlayerAreasEvents.PlayerAreasEvents playerAreasEvents)
        {
            _PlayerAreasEvents = playerAreasEvents;
            _PlayerAreasEvents.OnEnterArea += PlayerEnterArea;
        }
        
        void IDisposable.Dispose()
        {
            _PlayerAreasEvents.OnEnterArea -= PlayerEnterArea;
        }
        
        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.GoToPlayerArea;

        private void PlayerEnterArea(object sender, PlayerAreasEvents.PlayerAreasEvents.PlayerEnterArea args)
        {
            // The area-events object's own sender is passed on, so the journal receives the
            // original source of the event.
            NotifyStoryJournal(sender, args);
        }
    }
}
