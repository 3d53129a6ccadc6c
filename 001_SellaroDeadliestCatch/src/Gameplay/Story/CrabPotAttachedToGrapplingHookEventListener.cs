/*
 * Turns completion of the throw sub-mini-game on the crab pot pulling facade into a CatchCrabPot
 * story event, subscribing in the constructor and unsubscribing in Dispose.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling;
using JetBrains.Annotations;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public sealed class CrabPotAttachedToGrapplingHookEventListener : StoryEventListener<SubMiniGameThrow.OnCompleteArgs>,
        IDisposable
    {
        private readonly CrabPotPullingFacade _SubMiniGameThrow;

        [UsedImplicitly]
        public CrabPotAttachedToGrapplingHookEventListener(CrabPotPullingFacade subMiniGameThrow)
        {
            _SubMiniGameThrow = subMiniGameThrow;
            _SubMiniGameThrow.SubMiniGameThrowCompleted += OnAttached;
        }

        #region IDisposable
        void IDisposable.Dispose()
        {
            _SubMiniGameThrow.SubMiniGameThrowCompleted -= OnAttached;
        }
        #endregion

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.CatchCrabPot;

        /// <summary>
        /// The event hands over plain EventArgs, so they are cast through object to OnCompleteArgs;
        /// any other runtime type throws InvalidCastException here. The original sender is kept.
        /// </summary>
        private void OnAttached(object sender, EventArgs args)
        {
            NotifyStoryJournal(sender, (SubMiniGameThrow.OnCompleteArgs) (object) args);
        }
    }
}
