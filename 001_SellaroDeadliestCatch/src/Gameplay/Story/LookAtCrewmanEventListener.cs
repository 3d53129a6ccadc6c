/*
 * Reports each highlight change from CrewInteractions as the LookAtCrewman story event, with this
 * listener as sender.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public sealed class LookAtCrewmanEventListener : StoryEventListener<CrewInteractions.HighlightedChangedArgs>,
        IDisposable
    {
        public LookAtCrewmanEventListener()
        {
            // HighlightedChanged is static, so this subscription keeps the listener reachable
            // until Dispose removes it.
            CrewInteractions.HighlightedChanged += OnHighlightedChanged;
        }

        void IDisposable.Dispose()
        {
            CrewInteractions.HighlightedChanged -= OnHighlightedChanged;
        }

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.LookAtCrewman;

        private void OnHighlightedChanged(object sender, CrewInteractions.HighlightedChangedArgs args)
        {
            NotifyStoryJournal(this, args);
        }
    }
}
