/*
 * Relays the launcher's LaunchableThrowContent event into the story system under the
 * SpillOutCrabsFromCrabPot identifier. It subscribes in the constructor and detaches in the
 * explicit Dispose.
 */
using System;
using static Sellaro.DeadliestCatch.Gameplay.Equipment.Launcher;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public sealed class SpillOutCrabsFromCrabPotEventListener: StoryEventListener<LaunchableThrowContentArgs>, IDisposable
    {
        private readonly Equipment.Launcher _Launcher;
        
        public SpillOutCrabsFromCrabPotEventListener(Equipment.Launcher launcher)
        {
            _Launcher = launcher;
            _Launcher.LaunchableThrowContent += LauncherOnLaunchableThrowContent;
        }

        void IDisposable.Dispose()
        {
            _Launcher.LaunchableThrowContent -= LauncherOnLaunchableThrowContent;
        }

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.SpillOutCrabsFromCrabPot;

        private void LauncherOnLaunchableThrowContent(object sender, LaunchableThrowContentArgs e)
        {
            // The launcher's own sender is passed on, not this listener, so the journal sees the
            // original source.
            NotifyStoryJournal(sender, e);
        }
    }
}
