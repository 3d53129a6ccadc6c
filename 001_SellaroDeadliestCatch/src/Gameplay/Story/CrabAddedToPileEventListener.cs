/*
 * Relays two sorting-table events into the story system. One listener forwards crab-added-to-pile
 * events under ClassifyCrab, the other forwards container-used-on-pile events under
 * UseCrabContainerOnCrabPile. Each one subscribes to its SortingTable in the constructor, passes
 * every event with the table's own sender to the inherited NotifyStoryJournal, and unsubscribes in
 * Dispose.
 */
using System;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.CrabsSorting;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [UsedImplicitly]
    public sealed class CrabAddedToPileEventListener: StoryEventListener<SortingTableArgs.CrabAddedToPile>, IDisposable
    {
        private readonly SortingTable _SortingTable;
        
        [UsedImplicitly]
        public CrabAddedToPileEventListener(SortingTable sortingTable)
        {
            _SortingTable = sortingTable;
            // Once subscribed, the table holds a reference to this listener and keeps calling it
            // until Dispose removes the handler.
            _SortingTable.CrabAddedToPile += OnCrabAddedToPile;
        }
        
        /// <summary>
        /// This is an explicit interface implementation, so it runs only through an IDisposable
        /// reference.
        /// </summary>
        void IDisposable.Dispose()
        {
            _SortingTable.CrabAddedToPile -= OnCrabAddedToPile;
        }
        
        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.ClassifyCrab;
        
        private void OnCrabAddedToPile(object sender, SortingTableArgs.CrabAddedToPile args)
        {
            NotifyStoryJournal(sender, args);
        }
    }
    
    [UsedImplicitly]
    public sealed class CrabContainerUsedOnPileEventListener: StoryEventListener<SortingTable.CrabContainerUsedOnCrabPile>, IDisposable
    {
        private readonly SortingTable _SortingTable;
        
        public CrabContainerUsedOnPileEventListener(SortingTable sortingTable)
        {
            _SortingTable = sortingTable;
            // This follows the same pattern as the class above, but it listens to a different
            // event on the same kind of table.
            _SortingTable.OnCrabContainerUsedOnCrabPile += SortingTableOnOnCrabContainerUsedOnCrabPile;
        }
        
        void IDisposable.Dispose()
        {
            _SortingTable.OnCrabContainerUsedOnCrabPile -= SortingTableOnOnCrabContainerUsedOnCrabPile;
        }
        
        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.UseCrabContainerOnCrabPile;
        
        private void SortingTableOnOnCrabContainerUsedOnCrabPile(object sender, SortingTable.CrabContainerUsedOnCrabPile args)
        {
            NotifyStoryJournal(sender, args);
        }
    }
}
