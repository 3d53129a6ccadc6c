/*
 * Forwards world map filter-used events to the story journal under the UseMapFilter identifier. It
 * subscribes in its constructor and unsubscribes in its explicit Dispose, so the handler stays
 * attached until the object is disposed.
 */
using System;
using Sellaro.DeadliestCatch.GameData.WorldMap;
using JetBrains.Annotations;
using static Sellaro.DeadliestCatch.Gameplay.GameEvents.WorldMapArgs;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public sealed class UseWorldMapFilterEvetnListener : StoryEventListener<FilterUsed>, IDisposable
    {
        private readonly WorldMap _WorldMap;

        [UsedImplicitly]
        public UseWorldMapFilterEvetnListener(WorldMap worldMap)
        {
            _WorldMap = worldMap;
            _WorldMap.Events.OnUseWorldMapFilter += OnFilterUsed;
        }

        void IDisposable.Dispose()
        {
            _WorldMap.Events.OnUseWorldMapFilter -= OnFilterUsed;
        }

        /// <summary>
        /// Identifier sent along with each forwarded event.
        /// </summary>
        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.UseMapFilter;

        private void OnFilterUsed(object sender, FilterUsed args)
        {
            NotifyStoryJournal(sender, args);
        }
    }
}
