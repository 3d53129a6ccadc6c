/*
 * Relays the sorting table's GenderDetermined event into the story system under the
 * CheckCrabGender identifier. The constructor subscribes, and each event goes unchanged to the
 * inherited NotifyStoryJournal.
 */
using System;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.CrabsSorting;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [UsedImplicitly]
    public sealed class CrabGenderCheckedEventListener: StoryEventListener<SortingTableArgs.GenderDetermined>, IDisposable
    {
        private readonly SortingTable _SortingTable;

        [UsedImplicitly]
        public CrabGenderCheckedEventListener(SortingTable sortingTable)
        {
            _SortingTable = sortingTable;
            _SortingTable.GenderDetermined += CheckingProgressChanged;
        }

        /// <summary>
        /// Removing the handler is the only cleanup, and it stops the table from calling or
        /// referencing this listener afterwards.
        /// </summary>
        void IDisposable.Dispose()
        {
            _SortingTable.GenderDetermined -= CheckingProgressChanged;
        }

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.CheckCrabGender;

        private void CheckingProgressChanged(object sender, SortingTableArgs.GenderDetermined args)
        {
            // The table's sender is passed on, not this listener.
            NotifyStoryJournal(sender, args);
        }
    }
}
