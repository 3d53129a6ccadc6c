/*
 * Forwards each fines payment announced by the FinesOffice service to the story journal as a
 * PayFines event. The subscription lives from construction until Dispose removes it.
 */
using System;
using static Sellaro.DeadliestCatch.Gameplay.GameEvents.FinesOfficeArgs;
using Sellaro.DeadliestCatch.Gameplay.Services;
using JetBrains.Annotations;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public sealed class FinesPaidEventListener : StoryEventListener<FinesPaid>, IDisposable
    {
        private readonly FinesOffice _FinesOffice;

        [UsedImplicitly]
        public FinesPaidEventListener(FinesOffice finesOffice)
        {
            _FinesOffice = finesOffice;
            _FinesOffice.FinesPaid += OnFinesPaid;
        }

        #region IDisposable
        void IDisposable.Dispose()
        {
            _FinesOffice.FinesPaid -= OnFinesPaid;
        }
        #endregion

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.PayFines;

        /// <summary>
        /// The listener, not the office, is passed as sender; the payment arguments are forwarded
        /// as received.
        /// </summary>
        private void OnFinesPaid(object sender, FinesPaid args)
        {
            NotifyStoryJournal(this, args);
        }
    }
}
