/*
 * Relays state changes of the injected Hatch to the story journal as ChangeHatchState, subscribing
 * in the constructor and unsubscribing in Dispose.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay.Ship;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public sealed class HatchStateChangedEventListener : StoryEventListener<Hatch.StateChanged>, IDisposable
    {
        private readonly Hatch _Hatch;

        public HatchStateChangedEventListener(Hatch hatch)
        {
            _Hatch = hatch;
            _Hatch.OnStateChanged += HatchOnOnStateChanged;
        }

        #region IDisposable
        void IDisposable.Dispose()
        {
            _Hatch.OnStateChanged -= HatchOnOnStateChanged;
        }
        #endregion

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.ChangeHatchState;

        /// <summary>
        /// Forwards the hatch's own sender rather than this listener, along with its state-change
        /// arguments.
        /// </summary>
        private void HatchOnOnStateChanged(object sender, Hatch.StateChanged args)
        {
            NotifyStoryJournal(sender, args);
        }
    }
}
