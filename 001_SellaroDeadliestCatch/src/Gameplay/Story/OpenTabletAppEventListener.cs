/*
 * Relays every tablet screen change into the story system under the OpenTabletApp identifier. No
 * filtering is done here.
 */
using System;
using JetBrains.Annotations;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [UsedImplicitly]
    public sealed class OpenTabletAppEventListener: StoryEventListener<Tablet.ScreenChangedArgs>, IDisposable
    {
        private readonly Tablet _Tablet;

        public OpenTabletAppEventListener(Tablet tablet)
        {
            _Tablet = tablet;
            _Tablet.ScreenChanged += OnScreenChanged;
        }

        void IDisposable.Dispose()
        {
            _Tablet.ScreenChanged -= OnScreenChanged;
        }

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.OpenTabletApp;

        private void OnScreenChanged(object sender, Tablet.ScreenChangedArgs args)
        {
            // This listener is passed as sender, replacing the tablet.
            NotifyStoryJournal(this, args);
        }
    }
}
