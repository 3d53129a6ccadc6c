/*
 * Forwards world map shown events to the story journal under the OpenWorldMap identifier. It
 * subscribes in its constructor and unsubscribes in its explicit Dispose, so it keeps forwarding
 * until disposed.
 */
using System;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.GameData.WorldMap;
using static Sellaro.DeadliestCatch.Gameplay.GameEvents.WorldMapArgs;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public sealed class WorldMapShownEventListener : StoryEventListener<Shown>, IDisposable
    {
        private readonly WorldMap _WorldMap;

        [UsedImplicitly]
        public WorldMapShownEventListener(WorldMap worldMap)
        {
            _WorldMap = worldMap;
            _WorldMap.Events.OnShow += OnShowWorldMap;
        }

        void IDisposable.Dispose()
        {
            _WorldMap.Events.OnShow -= OnShowWorldMap;
        }

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.OpenWorldMap;

        /// <summary>
        /// Each show raises one notification, with sender and args passed on unchanged.
        /// </summary>
        private void OnShowWorldMap(object sender, Shown args)
        {
            NotifyStoryJournal(sender, args);
        }
    }
}
