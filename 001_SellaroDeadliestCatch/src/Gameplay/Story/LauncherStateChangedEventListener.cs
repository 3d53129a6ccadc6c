using System;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.Equipment.Launcher;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    /// <summary>
    /// Reports every launcher state change to the story journal. Unlike the thrown-out listener, it
    /// applies no mission check of its own.
    /// </summary>
    [UsedImplicitly]
    public sealed class LauncherStateChangedEventListener: StoryEventListener<StateChangedArgs>, IDisposable
    {
        private readonly Launcher _Launcher;

        [UsedImplicitly]
        public LauncherStateChangedEventListener(Launcher launcher)
        {
            _Launcher = launcher;
            _Launcher.StateChanged += OnLauncherStateChanged;
        }

        void IDisposable.Dispose()
        {
            _Launcher.StateChanged -= OnLauncherStateChanged;
        }

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.LauncherStateChange;

        /// <summary>
        /// Passes this listener, not the launcher, as the sender to the journal.
        /// </summary>
        private void OnLauncherStateChanged(object sender, StateChangedArgs args)
        {
            NotifyStoryJournal(this, args);
        }
    }
}
