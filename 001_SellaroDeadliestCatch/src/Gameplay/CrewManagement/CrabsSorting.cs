/*
 * Runs a crewman's automatic crab-sorting job, keeping a cached snapshot of three flags (sorting
 * table open, crabs present, player sorting) that sorting-table and crab-sorting events refresh.
 * Two per-frame MEC coroutines read that snapshot. WalkingCycle chooses a waypoint and sends the
 * crewman walking, and sets a flag that the destination-reached handler clears. SortCrabsCycle
 * acts only once that flag is clear and the crewman stands within interaction distance of the
 * sorting waypoint, then handles one crab at a time. Calendar jumps bypass both cycles:
 * FastForward sorts a whole batch at once.
 */
using System;
using System.Collections.Generic;
using MEC;
using Sellaro.DeadliestCatch.Gameplay.Crab;
using Sellaro.DeadliestCatch.Gameplay.CrabsSorting;
using Sellaro.DeadliestCatch.Gameplay.Navigation;
using Sellaro.DeadliestCatch.GameData.Calendar;
using JetBrains.Annotations;
using MessagePack;
using MessagePack.Formatters;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    /// <summary>
    /// With key-as-name MessagePack serialization, members marked [IgnoreMember] are left out. This
    /// covers the injected services, coroutine handles and waypoint table, which are rebuilt or
    /// re-injected instead.
    /// </summary>
    [MessagePackObject(true)]
    public sealed class CrabsSorting : Assignment
    {
        /// <summary>
        /// Keys into the waypoint table. WalkingCycle picks Default unless the three sorting
        /// conditions hold, in which case it picks SortingTable_Sort.
        /// </summary>
        [System.Serializable]
        private enum DestinationsOrder
        {
            Default          = 0,
            SortingTable_Sort = 1
        }

        /// <summary>
        /// Serialized by name through the string formatter. These are the three flags that
        /// IsAvailable and both coroutines test together.
        /// </summary>
        [System.Serializable]
        [MessagePackFormatter(typeof(EnumAsStringFormatter<WorldState>))]
        private enum WorldState
        {
            IsSortingTableOpen,
            HasCrabsOnSortingTable,
            IsPlayerSorting
        }

        public override Assignments Type => Assignments.CrabsSorting;
        /// <summary>
        /// True only for a closed table, at least one crab in the main pile or on the table, and no
        /// player sorting in progress. This is the same test both coroutines repeat each frame.
        /// </summary>
        public override bool IsAvailable
            => !_WorldStates[WorldState.IsSortingTableOpen] &&
               _WorldStates[WorldState.HasCrabsOnSortingTable] &&
               !_WorldStates[WorldState.IsPlayerSorting];
        public override IReadOnlyList<ISubtask> Subtasks => null;
        
        [IgnoreMember, Inject, JetBrains.Annotations.UsedImplicitly] private ITaskManageableCrabsSorting _CrabsSorting;
        [IgnoreMember, Inject, JetBrains.Annotations.UsedImplicitly] private ITaskManageableSortingTable _SortingTable;
        [IgnoreMember, Inject, JetBrains.Annotations.UsedImplicitly] private NavigationSystem _NavigationSystem;
        [IgnoreMember, Inject, JetBrains.Annotations.UsedImplicitly] private CrabsSortingSettings _SortingSettings;
        [IgnoreMember, Inject, JetBrains.Annotations.UsedImplicitly] private CalendarFacade _CalendarFacade;
        
        [IgnoreMember] private CoroutineHandle _WalkingCycleHandle;
        [IgnoreMember] private CoroutineHandle _SortCrabsHandle;
        
        [ShowInInspector] private bool _IsCurrentlyWorking;
        [ShowInInspector] private bool _IsWalkingToDestination;
        [ShowInInspector, MessagePackFormatter(typeof(EnumAsStringFormatter<DestinationsOrder>))] private DestinationsOrder _CurrentDestination;
        /// <summary>
        /// Rebuilt by InitializeWaypoints on every StartWorking, so it is empty until the first
        /// start.
        /// </summary>
        [ShowInInspector, IgnoreMember] private Dictionary<DestinationsOrder, NavigationWaypoint> _NavigationWaypoints;
        /// <summary>
        /// The constructor seeds all three keys, so the indexer reads in IsAvailable and the cycles
        /// always find an entry.
        /// </summary>
        [ShowInInspector, MessagePackFormatter(typeof(DictionaryFormatter<WorldState, bool>))] private Dictionary<WorldState, bool> _WorldStates;

        /// <summary>
        /// Live queries, unlike the cached _WorldStates flags, which change only through the
        /// Update* methods and the sorting start and end handlers.
        /// </summary>
        [IgnoreMember] private bool _IsSortingTableOpen => _SortingTable.CurrentState == SortingTable.SortingTableState.Open;
        [IgnoreMember] private bool _HasCrabsOnSortingTable => _CrabsSorting.MainPlusTablePileCrabAmount > 0;

        protected internal override void AddListeners()
        {
            // Each attach method also refreshes its flag immediately, so the snapshot is current
            // before the first event arrives.
            AttachToSortingTableEvents();
            AttachToCrabsSortingEvents();
            
            _CalendarFacade.DateTimeMoved += FastForward;
        }

        protected internal override void RemoveListeners()
        {
            DetachFromSortingTableEvents();
            DetachFromCrabsSortingEvents();
            
            _CalendarFacade.DateTimeMoved -= FastForward;
        }
        
        protected internal override void StartWorking()
        {
            base.StartWorking();

            // Must come before the coroutines start, because both index _NavigationWaypoints on
            // their first frame.
            InitializeWaypoints();
            AttachToCrewmanEvents();
            // Together with clearing the walking flag, this makes WalkingCycle's first frame issue
            // a walk command whenever the target differs from Default or the crewman is out of
            // reach.
            ResetDestination();
            _IsWalkingToDestination = false;
            
            _WalkingCycleHandle = Timing.RunCoroutine(WalkingCycle());
            _SortCrabsHandle = Timing.RunCoroutine(SortCrabsCycle());
        }
        
        protected internal override void StopWorking()
        {
            base.StopWorking();

            DetachFromCrewmanEvents();
            // The handles are paused rather than killed.
            Timing.PauseCoroutines(_WalkingCycleHandle);
            Timing.PauseCoroutines(_SortCrabsHandle);
        }

        protected internal override void StartCleanUp()
        {
            Timing.RunCoroutine(_CleanUp());
        }
        
        private void AttachToCrewmanEvents()
        {
            AssignedCrewman.DestinationReached += CrewmanOnDestinationReached;
            AssignedCrewman.DestinationChanged += CrewmanOnDestinationChanged;
        }

        private void AttachToSortingTableEvents()
        {
            _SortingTable.StateChanged += SortingTableOnStateChanged;
            
            UpdateSortingTableWorldState();
        }
        
        private void AttachToCrabsSortingEvents()
        {
            _CrabsSorting.SortingStarted += CrabsSortingOnSortingStarted;
            _CrabsSorting.SortingEnded += CrabsSortingOnSortingCompleted;
            _CrabsSorting.CrabAddedToPile += CrabsSortingOnCrabsAddedToMainPile;
            _CrabsSorting.ReadyForNextAction += CrabsSortingOnMovingActionComplete;
            
            UpdateCrabsSortingWorldState();
        }
        
        private void DetachFromCrewmanEvents()
        {
            AssignedCrewman.DestinationReached -= CrewmanOnDestinationReached;
            AssignedCrewman.DestinationChanged -= CrewmanOnDestinationChanged;
        }
        
        private void DetachFromSortingTableEvents()
        {
            _SortingTable.StateChanged -= SortingTableOnStateChanged;
        }
        
        private void DetachFromCrabsSortingEvents()
        {
            _CrabsSorting.SortingStarted -= CrabsSortingOnSortingStarted;
            _CrabsSorting.SortingEnded -= CrabsSortingOnSortingCompleted;
            _CrabsSorting.CrabAddedToPile -= CrabsSortingOnCrabsAddedToMainPile;
            _CrabsSorting.ReadyForNextAction -= CrabsSortingOnMovingActionComplete;
        }
        
        /// <summary>
        /// Clearing the flag lets WalkingCycle pick a new target and allows SortCrabsCycle to start
        /// acting on the next frame.
        /// </summary>
        private void CrewmanOnDestinationReached(object sender, Crewman.DestinationReachedArgs args)
        {
            _IsWalkingToDestination = false;
        }
        
        private void CrewmanOnDestinationChanged(object sender, Crewman.DestinationChangedArgs args)
        {
        }

        private void SortingTableOnStateChanged(object sender, SortingTable.ChangeState args)
        {
            UpdateSortingTableWorldState();

            if (_IsCurrentlyWorking)
            {
                _IsCurrentlyWorking = false;
            }
        }

        private void CrabsSortingOnSortingStarted(object sender, EventArgs args)
        {
            _WorldStates[WorldState.IsPlayerSorting] = true;
        }
        
        private void CrabsSortingOnSortingCompleted(object sender, EventArgs args)
        {
            _WorldStates[WorldState.IsPlayerSorting] = false;
        }

        /// <summary>
        /// Adding a crab can turn the "has crabs" flag from false to true, which can make the
        /// assignment available.
        /// </summary>
        private void CrabsSortingOnCrabsAddedToMainPile(object sender, EventArgs args)
        {
            UpdateCrabsSortingWorldState();
        }
        
        private void CrabsSortingOnMovingActionComplete(object sender, EventArgs args)
        {
            UpdateCrabsSortingWorldState();

            if (_IsCurrentlyWorking)
            {
                _IsCurrentlyWorking = false;
            }
        }
        
        
        private void UpdateSortingTableWorldState()
        {
            _WorldStates[WorldState.IsSortingTableOpen] = _IsSortingTableOpen;
        }
        
        private void UpdateCrabsSortingWorldState()
        {
            _WorldStates[WorldState.HasCrabsOnSortingTable] = _HasCrabsOnSortingTable;
        }

        /// <summary>
        /// Simulates the sorting done during a skipped span of time, but only while a crewman is
        /// assigned and crabs remain. Each loop pass either sorts one table crab or moves one crab
        /// from the main pile to the table, then calls ResetAction.
        /// </summary>
        private void FastForward(object sender, CalendarFacade.DateTimeMovedArgs args)
        {
            if (AssignedCrewman != null && _HasCrabsOnSortingTable)
            {
                // Convert.ToInt32 rounds half to even. For example, 2.5 hours becomes 2, so with
                // 100 crabs per hour, 200 crabs are due.
                var timeSpanInHours = Convert.ToInt32(args.TimeSpan.TotalHours);
                var crabsFromFastForward = _SortingSettings.CrabsPerHour * timeSpanInHours;
                var totalCrabsAmount = _CrabsSorting.MainPlusTablePileCrabAmount;
                // Example: with 350 crabs and 200 due, the target is 150. With 150 crabs and 200
                // due, 150 - 200 = -50 clamps to 0, meaning sort everything.
                var targetCrabsAmount =
                    Mathf.Clamp(totalCrabsAmount - crabsFromFastForward, 0, totalCrabsAmount);
                // Stops as soon as the combined main-plus-table count is at or below the target,
                // or no crabs remain.
                while (_HasCrabsOnSortingTable && _CrabsSorting.MainPlusTablePileCrabAmount > targetCrabsAmount)
                {
                    if (_CrabsSorting.CrabsOnTableAmount > 0)
                    {
                        if (_CrabsSorting.TryGetFirstFromMiddle(out var crab))
                        {
                            // The chance runs from 0 to 100 and is compared with the precision
                            // percent. A roll at or below precision places the crab correctly; any
                            // higher roll sends it to the opposite pile. At precision 90, about
                            // one crab in ten is misplaced.
                            var randomChance = UnityEngine.Random.Range(0f ,100f);
                            var precision = _SortingSettings.Precision;

                            if (randomChance <= precision)
                            {
                                if (crab.IsGenderCorrect && crab.IsMaturityCorrect)
                                {
                                    _CrabsSorting.TryMoveToGood(crab, true);
                                }
                                else
                                {
                                    _CrabsSorting.TryMoveToBad(crab, true);
                                }
                            }
                            else
                            {
                                if (crab.IsGenderCorrect && crab.IsMaturityCorrect)
                                {
                                    _CrabsSorting.TryMoveToBad(crab, true);
                                }
                                else
                                {
                                    _CrabsSorting.TryMoveToGood(crab, true);
                                }
                            }
                        }
                    }
                    else
                    {
                        // An empty table is refilled one crab at a time from the main pile before
                        // sorting continues.
                        _CrabsSorting.TryMoveCrabFromMainToTable(true);
                    }
                    
                    // Called after every step, whatever branch ran.
                    _CrabsSorting.ResetAction();
                }
            }
        }
        
        /// <summary>
        /// Each frame, does at most one sorting action when the assignment conditions hold, the
        /// crewman has arrived, and the current destination is the sorting waypoint. Moves pass
        /// false where FastForward passes true. _IsCurrentlyWorking is set only when a move reports
        /// success.
        /// </summary>
        private IEnumerator<float> SortCrabsCycle()
        {
            while (true)
            {
                if (_WorldStates[WorldState.IsSortingTableOpen] == false &&
                    _WorldStates[WorldState.HasCrabsOnSortingTable] &&
                    _WorldStates[WorldState.IsPlayerSorting] == false)
                {
                    if (_IsWalkingToDestination == false &&
                        _CurrentDestination == DestinationsOrder.SortingTable_Sort &&
                        Vector3.Distance(AssignedCrewman.Position,
                            _NavigationWaypoints[_CurrentDestination].Position) < AssignedCrewman.InteractionDistance)
                    {
                        if (_CrabsSorting.CrabsOnTableAmount > 0)
                        {
                            if (_CrabsSorting.TryGetFirstFromMiddle(out var crab))
                            {
                                // The crab is taken first, then the coroutine waits a random
                                // examination time before deciding. It does not recheck the
                                // world-state flags before the move.
                                yield return Timing.WaitForSeconds(_SortingSettings.RandomExaminationTime);
                                
                                var randomChance = UnityEngine.Random.Range(0f, 100f);
                                var precision = _SortingSettings.Precision;

                                // Uses the same precision roll as FastForward: a roll at or below
                                // precision gives the correct pile, and any higher roll gives the
                                // opposite one.
                                if (randomChance <= precision)
                                {
                                    if (crab.IsGenderCorrect && crab.IsMaturityCorrect)
                                    {
                                        if (_CrabsSorting.TryMoveToGood(crab, false))
                                        {
                                            _IsCurrentlyWorking = true;
                                        }
                                    }
                                    else
                                    {
                                        if (_CrabsSorting.TryMoveToBad(crab, false))
                                        {
                                            _IsCurrentlyWorking = true;
                                        }
                                    }
                                }
                                else
                                {
                                    if (crab.IsGenderCorrect && crab.IsMaturityCorrect)
                                    {
                                        if (_CrabsSorting.TryMoveToBad(crab, false))
                                        {
                                            _IsCurrentlyWorking = true;
                                        }
                                    }
                                    else
                                    {
                                        if (_CrabsSorting.TryMoveToGood(crab, false))
                                        {
                                            _IsCurrentlyWorking = true;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With no crab on the table, this frame's action is moving one crab
                            // from the main pile onto it.
                            if (_CrabsSorting.TryMoveCrabFromMainToTable(false))
                            {
                                _IsCurrentlyWorking = true;
                            }
                        }
                    }
                }

                yield return Timing.WaitForOneFrame;
            }
        }
        
        /// <summary>
        /// While not walking, recomputes the target each frame. It sends a walk command when the
        /// target changes, or when the crewman has drifted farther than InteractionDistance from
        /// the current waypoint. Setting _IsWalkingToDestination blocks re-evaluation until
        /// DestinationReached clears it.
        /// </summary>
        private IEnumerator<float> WalkingCycle()
        {
            while (true)
            {
                if (!_IsWalkingToDestination)
                {
                    var newDestination = DestinationsOrder.Default;
                    
                    if (_WorldStates[WorldState.IsSortingTableOpen] == false &&
                        _WorldStates[WorldState.HasCrabsOnSortingTable] &&
                        _WorldStates[WorldState.IsPlayerSorting] == false)
                    {
                        newDestination = DestinationsOrder.SortingTable_Sort;
                    }
                    
                    if (_CurrentDestination != newDestination ||
                        Vector3.Distance(AssignedCrewman.Position, _NavigationWaypoints[_CurrentDestination].Position) > AssignedCrewman.InteractionDistance)
                    {
                        _CurrentDestination = newDestination;
                        AssignedCrewman.SetWalkDestination(_NavigationWaypoints[_CurrentDestination].Position);
                        _IsWalkingToDestination = true;
                    }
                }
                
                yield return Timing.WaitForOneFrame;
            }
        }

        private void ResetDestination()
        {
            _CurrentDestination = DestinationsOrder.Default;
        }

        private void InitializeWaypoints()
        {
            // Both entries resolve the same waypoint type, so switching between Default and
            // SortingTable_Sort alone changes the destination key rather than necessarily the
            // position.
            _NavigationWaypoints = new Dictionary<DestinationsOrder, NavigationWaypoint>
            {
                {DestinationsOrder.Default,             _NavigationSystem.GetWaypoint(WaypointType.CrabsSorting)},
                {DestinationsOrder.SortingTable_Sort,    _NavigationSystem.GetWaypoint(WaypointType.CrabsSorting)}
            };
        }
        
        public CrabsSorting()
        {
            // All flags start false, so IsAvailable is false until the attach methods refresh the
            // snapshot.
            _WorldStates = new Dictionary<WorldState, bool>
            {
                {WorldState.IsSortingTableOpen, false},
                {WorldState.HasCrabsOnSortingTable, false},
                {WorldState.IsPlayerSorting, false}
            };
        }
        
        private IEnumerator<float> _CleanUp()
        {
            // Reports cleanup complete one second after StartCleanUp.
            yield return Timing.WaitForSeconds(1);
            NotifyCleanedUp();
        }
    }
}
