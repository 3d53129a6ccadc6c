/*
 * Relays the sorting table's SizeDetermined event into the story system under the
 * CheckCrabMaturity identifier. The constructor subscribes, and each event goes unchanged to the
 * inherited NotifyStoryJournal.
 */
using System;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.CrabsSorting;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [UsedImplicitly]
    public sealed class CrabMaturityCheckedEventListener: StoryEventListener<SortingTableArgs.SizeDetermined>, IDisposable
    {
        private readonly SortingTable _SortingTable;

        [UsedImplicitly]
        public CrabMaturityCheckedEventListener(SortingTable sortingTable)
        {
            _SortingTable = sortingTable;
            _SortingTable.SizeDetermined += CheckingProgressChanged;
        }

        /// <summary>
        /// Removing the handler is the only cleanup, and it stops the table from calling or
        /// referencing this listener afterwards.
        /// </summary>
        void IDisposable.Dispose()
        {
            _SortingTable.SizeDetermined -= CheckingProgressChanged;
        }

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.CheckCrabMaturity;

        private void CheckingProgressChanged(object sender, SortingTableArgs.SizeDetermined args)
        {
            // The table's sender is passed on, not this listener.
            NotifyStoryJournal(sender, args);
        }
    }
}
