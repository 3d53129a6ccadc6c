/*
 * Relays every launcher StateChanged event into the story system under the LauncherStateChange
 * identifier. No state is filtered here, and each change is forwarded.
 */
using System;
using JetBrains.Annotations;
using static Sellaro.DeadliestCatch.Gameplay.Equipment.Launcher;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [UsedImplicitly]
    public sealed class LauncherStateChangedEventListener: StoryEventListener<StateChangedArgs>, IDisposable
    {
        private readonly Equipment.Launcher _Launcher;

        [UsedImplicitly]
        public LauncherStateChangedEventListener(Equipment.Launcher launcher)
        {
            _Launcher = launcher;
            _Launcher.StateChanged += OnLauncherStateChanged;
        }

        void IDisposable.Dispose()
        {
            _Launcher.StateChanged -= OnLauncherStateChanged;
        }

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.LauncherStateChange;

        private void OnLauncherStateChanged(object sender, StateChangedArgs args)
        {
            // This listener is passed as sender, not the launcher. Other listeners on the same
            // launcher receive their own events independently.
            NotifyStoryJournal(this, args);
        }
    }
}
