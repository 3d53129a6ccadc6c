/*
 * Relays fast-travel use on the world map into the story system under the UseFastTravel
 * identifier. It subscribes through the map's Events object and forwards each event unchanged.
 */
using System;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [UsedImplicitly]
    public sealed class FastTravelUsedEventListener: StoryEventListener<WorldMapArgs.FastTravelUsed>, IDisposable
    {
        private readonly GameData.WorldMap.WorldMap _WorldMap;
        
        public FastTravelUsedEventListener(GameData.WorldMap.WorldMap worldMap)
        {
            _WorldMap = worldMap;

            _WorldMap.Events.OnFastTravelUsed += OnFastTravelUsed;
        }
        
        void IDisposable.Dispose()
        {
            // This reads Events again, so it detaches from whatever object that property returns
            // at disposal.
            _WorldMap.Events.OnFastTravelUsed -= OnFastTravelUsed;
        }
        
        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.UseFastTravel;

        private void OnFastTravelUsed(object sender, WorldMapArgs.FastTravelUsed args)
        {
            // The world map's own sender is passed on.
            NotifyStoryJournal(sender, args);
        }
    }
}
