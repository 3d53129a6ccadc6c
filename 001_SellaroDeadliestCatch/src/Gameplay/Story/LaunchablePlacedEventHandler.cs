/*
 * Relays the launcher's LaunchablePlaced event into the story system under the
 * PlaceLaunchableOnLauncher identifier. It subscribes in the constructor and removes the handler
 * in the explicit Dispose.
 */
using System;
using JetBrains.Annotations;
using static Sellaro.DeadliestCatch.Gameplay.Equipment.Launcher;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [UsedImplicitly]
    public sealed class LaunchablePlacedEventHandler: StoryEventListener<LaunchablePlacedArgs>, IDisposable
    {
        private readonly Equipment.Launcher _Launcher;

        [UsedImplicitly]
        public LaunchablePlacedEventHandler(Equipment.Launcher launcher)
        {
            _Launcher = launcher;
            _Launcher.LaunchablePlaced += OnLaunchablePlaced;
        }

        void IDisposable.Dispose()
        {
            _Launcher.LaunchablePlaced -= OnLaunchablePlaced;
        }

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.PlaceLaunchableOnLauncher;

        private void OnLaunchablePlaced(object sender, LaunchablePlacedArgs args)
        {
            // This listener is passed as sender instead of the launcher, and the args go through
            // unchanged.
            NotifyStoryJournal(this, args);
        }
    }
}
