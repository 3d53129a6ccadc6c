/*
 * Relays the vessel reaching an area into the story system under the ReachAreaByVessel identifier.
 * It subscribes in the constructor and detaches in the explicit Dispose.
 */
using System;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.Vessel;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [UsedImplicitly]
    public sealed class VesselReachedAreaEventListener: StoryEventListener<Vessel.Vessel.ReachedTheArea>, IDisposable
    {
        private readonly Vessel.Vessel _Vessel;

        [UsedImplicitly]
        public VesselReachedAreaEventListener(Vessel.Vessel vessel)
        {
            _Vessel = vessel;
            _Vessel.OnReachedArea += OnReachedArea;
        }

        void IDisposable.Dispose()
        {
            _Vessel.OnReachedArea -= OnReachedArea;
        }

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.ReachAreaByVessel;

        private void OnReachedArea(object sender, Vessel.Vessel.ReachedTheArea args)
        {
            // The vessel's own sender is passed on, not this listener.
            NotifyStoryJournal(sender, args);
        }
    }
}
