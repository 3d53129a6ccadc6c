/*
 * Relays route-marker use from the travel system into the story system under the UseRoutMarkers
 * identifier. It subscribes in the constructor and detaches in the explicit Dispose.
 */
using System;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [UsedImplicitly]
    public sealed class MarkerUsedEventListener: StoryEventListener<TravelSystemArgs.MarkerUsed>, IDisposable
    {
        private readonly TravelSystem.TravelSystem _TravelSystem;

        [UsedImplicitly]
        public MarkerUsedEventListener(TravelSystem.TravelSystem travelSystem)
        {
            _TravelSystem = travelSystem;
            _TravelSystem.OnMarkerUse += OnMarkerUsed;
        }

        void IDisposable.Dispose()
        {
            _TravelSystem.OnMarkerUse -= OnMarkerUsed;
        }

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.UseRoutMarkers;

        private void OnMarkerUsed(object sender, TravelSystemArgs.MarkerUsed args)
        {
            // The travel system's own sender is passed on, not this listener.
            NotifyStoryJournal(sender, args);
        }
    }
}
