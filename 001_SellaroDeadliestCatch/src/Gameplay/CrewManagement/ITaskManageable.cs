/*
 * Two contracts through which crew tasks work the sorting table. One opens and closes the table
 * and reports its SortingTableState. The other moves crabs between the main pile, the table, and
 * the good and bad sides, and raises events for sorting start and end, pile additions, removals
 * and readiness.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    /// <summary>
    /// Open and close control for the table, with state changes signalled through StateChanged.
    /// </summary>
    public interface ITaskManageableSortingTable
    {
        public event EventHandler<Gameplay.CrabsSorting.SortingTable.ChangeState> StateChanged;
        public Gameplay.CrabsSorting.SortingTable.SortingTableState CurrentState { get; }
        public bool TryOpen();
        public bool TryClose();
    }

    /// <summary>
    /// Crab handling: move one crab from the main pile to the table, take the first crab from the
    /// middle, then send a crab to the bad or good side.
    /// </summary>
    public interface ITaskManageableCrabsSorting
    {
        public event EventHandler<Gameplay.CrabsSorting.SortingTable.SortingStartedArgs> SortingStarted;
        public event EventHandler<Gameplay.CrabsSorting.SortingTable.SortingEndedArgs> SortingEnded;
        public event EventHandler<SortingTableArgs.CrabAddedToPile> CrabAddedToPile;
        public event EventHandler<Gameplay.CrabsSorting.SortingTable.ReadyForNextActionArgs> ReadyForNextAction;
        public event EventHandler<Gameplay.CrabsSorting.SortingTable.CrabsRemovedFromTableArgs> CrabsRemovedFromTable;
        int MainPileCrabAmount { get; }
        int MainPlusTablePileCrabAmount { get; }
        int CrabsOnTableAmount { get; }
        /// <summary>
        /// The immediately flag is also taken by TryMoveToBad and TryMoveToGood; each of these
        /// reports its outcome as a bool.
        /// </summary>
        public bool TryMoveCrabFromMainToTable(bool immediately);
        /// <summary>
        /// Hands the crab back through an out parameter, so callers check the returned bool before
        /// using crab.
        /// </summary>
        public bool TryGetFirstFromMiddle(out Crab.Crab crab);
        public bool TryMoveToBad(Crab.Crab crab, bool immediately);
        public bool TryMoveToGood(Crab.Crab crab, bool immediately);
        public void ResetAction();
        public bool TestForCrabs(int crabs);
    }
}
