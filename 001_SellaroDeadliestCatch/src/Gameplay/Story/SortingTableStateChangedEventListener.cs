/*
 * Relays each sorting-table state change into the story system under the ChangeSortingTableState
 * identifier. It subscribes in the constructor and unsubscribes in the explicit Dispose.
 */
using System;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.CrabsSorting;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [UsedImplicitly]
    public sealed class SortingTableStateChangedEventListener: StoryEventListener<SortingTable.ChangeState>, IDisposable
    {
        private readonly SortingTable _SortingTable;

        [UsedImplicitly]
        public SortingTableStateChangedEventListener(SortingTable sortingTable)
        {
            _SortingTable = sortingTable;
            _SortingTable.StateChanged += OnStateChanged;
        }

        void IDisposable.Dispose()
        {
            _SortingTable.StateChanged -= OnStateChanged;
        }

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.ChangeSortingTableState;

        private void OnStateChanged(object sender, SortingTable.ChangeState args)
        {
            // The table's own sender is passed on, together with the unchanged state args.
            NotifyStoryJournal(sender, args);
        }
    }
}
