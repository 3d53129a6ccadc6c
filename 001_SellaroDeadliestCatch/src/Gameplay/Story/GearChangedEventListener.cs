/*
 * Relays vessel gear changes into the story system under the ChangeGear identifier. It subscribes
 * in the constructor and detaches in the explicit Dispose.
 */
using System;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.Vessel;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [UsedImplicitly]
    public sealed class GearChangedEventListener: StoryEventListener<Vessel.Vessel.GearChanged>, IDisposable
    {
        [UsedImplicitly]
        private readonly Vessel.Vessel _Vessel;
        
        [UsedImplicitly]
        public GearChangedEventListener(Vessel.Vessel vessel)
        {
            _Vessel = vessel;
            _Vessel.OnGearChanged += OnGearChanged;
        }

        void IDisposable.Dispose()
        {
            _Vessel.OnGearChanged -= OnGearChanged;
        }

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.ChangeGear;

        private void OnGearChanged(object sender, Vessel.Vessel.GearChanged args)
        {
            // This listener is passed as sender, not the vessel, so the vessel itself is not
            // handed on as the event source.
            NotifyStoryJournal(this, args);
        }
    }
}
