/*
 * Drives one crewman through returning a crab pot from the coiler to the winch hook: pull the
 * coiler, lower the winch, then hang the pot on the hook. StartWorking resolves waypoints, hooks
 * crewman events and starts four per-frame MEC coroutines. WalkingCycle picks a waypoint from the
 * world state and walks there. The three action cycles each act only when the crewman is idle at
 * their own destination. They share _IsWalkingToDestination and _CurrentDestination as a hand-off.
 * A separate progress coroutine, started by AddListeners and ended by RemoveListeners, maps world
 * state onto the three subtasks.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using MEC;
using MessagePack;
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.Gameplay.Navigation;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    /// <summary>
    /// Crew can help the skipper put a crab pot back on the launching board.
    /// </summary>
    [MessagePackObject(true)]
    public sealed class PutCrabPotOnLauncher : Assignment
    {
        /// <summary>
        /// Destination keys; WalkingCycle chooses among them from world state, not by their
        /// declared order.
        /// </summary>
        [Serializable]
        private enum DestinationsOrder
        {
            Default,
            Console_Winch,
            Console_CoilerPull
        }
        
        /// <summary>
        /// Saved by name through EnumAsStringFormatter, so renaming a member breaks saved data
        /// while reordering does not.
        /// </summary>
        [Serializable]
        [MessagePackFormatter(typeof(MessagePack.Formatters.EnumAsStringFormatter<CrewmanHand>))]
        private enum CrewmanHand
        {
            IsWinchHookTaken
        }

        [Inject, UsedImplicitly, IgnoreMember]
        private ITaskManageableWinch _Winch;
        
        [Inject, UsedImplicitly, IgnoreMember]
        private ITaskManageableWinchHook _WinchHook;
        
        [Inject, UsedImplicitly, IgnoreMember]
        private ITaskManageableCoiler _Coiler;

        [Inject, UsedImplicitly, IgnoreMember]
        private NavigationSystem _NavigationSystem;

        /// <summary>
        /// The four action coroutine handles are not serialized; StartWorking starts new coroutines
        /// and StopWorking pauses these.
        /// </summary>
        [IgnoreMember]
        private CoroutineHandle _WalkingCycleHandle;

        [IgnoreMember]
        private CoroutineHandle _LowerWinchHookHandle;

        [IgnoreMember]
        private CoroutineHandle _HangCrabPotOnWinchHookHandle;

        [IgnoreMember]
        private CoroutineHandle _StartCoilerHandle;

        [IgnoreMember]
        private CoroutineHandle _SubtasksProgressHandle;
        
        /// <summary>
        /// Serialized flag set when a walk is ordered and cleared by CrewmanOnDestinationReached;
        /// every action cycle waits for it to be false.
        /// </summary>
        [ShowInInspector]
        private bool _IsWalkingToDestination;

        /// <summary>
        /// Serialized by name; StartWorking overwrites it with Console_CoilerPull, so a saved value
        /// matters only until work restarts.
        /// </summary>
        [ShowInInspector]
        [MessagePackFormatter(typeof(MessagePack.Formatters.EnumAsStringFormatter<DestinationsOrder>))]
        private DestinationsOrder _CurrentDestination = DestinationsOrder.Console_CoilerPull;

        /// <summary>
        /// Filled only after the pot is detached from the coiler in HangCrabPotOnWinchHookCycle.
        /// </summary>
        [IgnoreMember]
        private CrabPot.CrabPot _CrabPot;

        /// <summary>
        /// Built lazily by the Subtasks getter.
        /// </summary>
        [IgnoreMember]
        private List<Subtask> _Subtasks;
        
        [IgnoreMember]
        private Subtask _ReelInThePot = new Subtask();
        
        [IgnoreMember]
        private Subtask _AttachWinchHook = new Subtask();
        
        [IgnoreMember]
        private Subtask _MoveThePot = new Subtask();
        
        [ShowInInspector]
        [IgnoreMember]
        private Dictionary<DestinationsOrder, NavigationWaypoint> _NavigationWaypoints;

        /// <summary>
        /// Serialized record of whether the crewman holds the winch hook; it decides the Temporary
        /// blocker in SubtasksProgressCycle.
        /// </summary>
        [ShowInInspector]
        [MessagePackFormatter(typeof(MessagePack.Formatters.DictionaryFormatter<CrewmanHand, bool>))]
        private Dictionary<CrewmanHand, bool> _CrewmanHand = new Dictionary<CrewmanHand, bool>()
        {
            { CrewmanHand.IsWinchHookTaken, false }
        };

        public override Assignments Type => Assignments.PutCrabPotOnLauncher;

        /// <summary>
        /// Equivalent to "pot on coiler and not (winch lowered and pot on hook)"; e.g. pot on
        /// coiler, winch lowered, pot not yet on hook gives true.
        /// </summary>
        public override bool IsAvailable =>
            (WorldStates.IsCrabPotOnCoiler && !WorldStates.IsWinchLowered) ||
            (WorldStates.IsCrabPotOnCoiler && WorldStates.IsWinchLowered && !WorldStates.IsCrabPotOnWinchHook);

        /// <summary>
        /// The list is created once, ordered reel in, attach hook, move pot; each call wraps it in
        /// a new read-only view.
        /// </summary>
        public override IReadOnlyList<ISubtask> Subtasks => (_Subtasks ??= new List<Subtask>()
        {
            _ReelInThePot,
            _AttachWinchHook,
            _MoveThePot
        }).AsReadOnly();

        protected internal override void AddListeners()
        {
            _SubtasksProgressHandle = Timing.RunCoroutine(SubtasksProgressCycle());
        }

        protected internal override void RemoveListeners()
        {
            // In MEC, clearing IsRunning on a handle ends that coroutine.
            if (_SubtasksProgressHandle.IsRunning)
            {
                _SubtasksProgressHandle.IsRunning = false;
            }
        }

        protected internal override void StartWorking()
        {
            base.StartWorking();

            // A crewman already holding the winch hook starts with the flag set, so the Temporary
            // blocker is not raised against their own hold.
            if (AssignedCrewman.Hand.CurrentItem != null)
            {
                switch (AssignedCrewman.Hand.CurrentItem.Type)
                {
                    case EntityType.WinchHook:
                        _CrewmanHand[CrewmanHand.IsWinchHookTaken] = true;
                        break;
                }
            }
            
            // Waypoints must exist before the coroutines below start, since every cycle indexes
            // _NavigationWaypoints on its first frame.
            InitializeWaypoints();
            
            AttachToCrewmanEvents();
            
            // Completed subtasks from an earlier run are reopened too.
            _ReelInThePot.CurrentStatus = Subtask.Status.Open;
            _AttachWinchHook.CurrentStatus = Subtask.Status.Open;
            _MoveThePot.CurrentStatus = Subtask.Status.Open;
            
            // Each start begins at the coiler console, whatever destination was saved, with no
            // walk in progress.
            ResetDestination();
            _IsWalkingToDestination = false;
            
            // All four cycles run every frame in parallel, and their conditions decide which one
            // acts.
            _WalkingCycleHandle = Timing.RunCoroutine(WalkingCycle());
            _LowerWinchHookHandle = Timing.RunCoroutine(LowerWinchHookCycle());
            _HangCrabPotOnWinchHookHandle = Timing.RunCoroutine(HangCrabPotOnWinchHookCycle());
            _StartCoilerHandle = Timing.RunCoroutine(StartCoilerCycle());
        }

        protected internal override void StopWorking()
        {
            base.StopWorking();
            
            DetachFromCrewmanEvents();

            // Only subtasks in progress fall back to Open; completed ones keep their status.
            foreach (var subtask in Subtasks)
            {
                if (subtask.CurrentStatus == Subtask.Status.InProgress)
                {
                    ((Subtask)subtask).CurrentStatus = Subtask.Status.Open;
                }
            }
            
            // The coroutines are paused, not killed; StartWorking later starts new ones and stores
            // them in these handles.
            Timing.PauseCoroutines(_WalkingCycleHandle);
            Timing.PauseCoroutines(_LowerWinchHookHandle);
            Timing.PauseCoroutines(_HangCrabPotOnWinchHookHandle);
            Timing.PauseCoroutines(_StartCoilerHandle);
            
            // Whatever the crewman holds is dropped, and the hook flag is cleared to match the
            // empty hand.
            if (AssignedCrewman.Hand.CurrentItem != null)
            {
                _CrewmanHand[CrewmanHand.IsWinchHookTaken] = false;
                AssignedCrewman.Hand.Drop();
            }
        }
        
        protected internal override void StartCleanUp()
        {
            // Cleanup finishes asynchronously; NotifyCleanedUp is called one second later.
            Timing.RunCoroutine(CleanupCoroutine());
        }

        private void AttachToCrewmanEvents()
        {
            AssignedCrewman.DestinationReached += CrewmanOnDestinationReached;
            AssignedCrewman.DestinationChanged += CrewmanOnDestinationChanged;
        }

        private void DetachFromCrewmanEvents()
        {
            AssignedCrewman.DestinationReached -= CrewmanOnDestinationReached;
            AssignedCrewman.DestinationChanged -= CrewmanOnDestinationChanged;
        }

        /// <summary>
        /// Arrival at the destination lets the action cycles run and lets WalkingCycle choose the
        /// next target.
        /// </summary>
        private void CrewmanOnDestinationReached(object sender, Crewman.DestinationReachedArgs args)
        {
            _IsWalkingToDestination = false;
        }

        private void CrewmanOnDestinationChanged(object sender, Crewman.DestinationChangedArgs args)
        {
        }

        /// <summary>
        /// While the pot is on the coiler and the crewman stands idle at the console, TryPull is
        /// called every frame.
        /// </summary>
        private IEnumerator<float> StartCoilerCycle()
        {
            while (true)
            {
                if (WorldStates.IsCrabPotOnCoiler)
                {
                    // The distance is measured to the Console waypoint, which Console_Winch
                    // shares, but only the Console_CoilerPull target passes.
                    if (!_IsWalkingToDestination &&
                        _CurrentDestination == DestinationsOrder.Console_CoilerPull &&
                        Vector3.Distance(AssignedCrewman.Position, _NavigationWaypoints[_CurrentDestination].Position) <
                        AssignedCrewman.InteractionDistance)
                    {
                        _Coiler.TryPull();
                        
                        // Frees the crewman's hand while at the console, for example a hook left
                        // in hand.
                        if (AssignedCrewman.Hand.CurrentItem != null)
                        {
                            AssignedCrewman.Drop();
                        }
                    }
                }

                yield return Timing.WaitForOneFrame;
            }
        }

        /// <summary>
        /// Lowers the winch once the coiler is pulling or pulled. It holds off if the winch is
        /// already down, the pot is on the hook, or the hook is in use.
        /// </summary>
        private IEnumerator<float> LowerWinchHookCycle()
        {
            while (true)
            {
                // Checking IsWinchHookInInteraction stops a lower while someone else works the
                // hook.
                if ((WorldStates.IsCoilerPulling || WorldStates.IsCoilerPulled) && !WorldStates.IsWinchLowered && !WorldStates.IsCrabPotOnWinchHook && !WorldStates.IsWinchHookInInteraction)
                {
                    if (!_IsWalkingToDestination &&
                        _CurrentDestination == DestinationsOrder.Console_Winch &&
                        Vector3.Distance(AssignedCrewman.Position, _NavigationWaypoints[_CurrentDestination].Position) <
                        AssignedCrewman.InteractionDistance)
                    {
                        _Winch.TryLower();
                    }
                }

                yield return Timing.WaitForOneFrame;
            }
        }

        /// <summary>
        /// Hangs the pot once the coiler is fully pulled and the winch is lowered. The crewman must
        /// be idle at the GrapplingHook waypoint with an empty hand.
        /// </summary>
        private IEnumerator<float> HangCrabPotOnWinchHookCycle()
        {
            while (true)
            {
                if (!WorldStates.IsCrabPotOnWinchHook && WorldStates.IsCoilerPulled && WorldStates.IsWinchLowered && !WorldStates.IsWinchHookInInteraction)
                {
                    if (!_IsWalkingToDestination &&
                        _CurrentDestination == DestinationsOrder.Default &&
                        Vector3.Distance(AssignedCrewman.Position, _NavigationWaypoints[_CurrentDestination].Position) <
                        AssignedCrewman.InteractionDistance &&
                        AssignedCrewman.Hand.CurrentItem == null)
                    {
                        // The flag is set right after the grab, so the Temporary blocker stays off
                        // during the wait below.
                        AssignedCrewman.Grab(_WinchHook as IPickableItem);
                        _CrewmanHand[CrewmanHand.IsWinchHookTaken] = true;
                        
                        // The conditions are not checked again after this one-second pause; the
                        // detach and attach run on regardless of world changes in the meantime.
                        yield return Timing.WaitForSeconds(1.0f);
                        
                        // The coiler's detached object is cast to CrabPot, so anything else would
                        // throw an InvalidCastException here.
                        _CrabPot = (CrabPot.CrabPot)_Coiler.Detach();
                        
                        _WinchHook.TryAttach(_CrabPot);
                        
                        // The hook is let go after attaching, but the IsWinchHookTaken flag stays
                        // set.
                        if (AssignedCrewman.Hand.CurrentItem != null)
                        {
                            AssignedCrewman.Drop();
                        }
                    }
                }

                yield return Timing.WaitForOneFrame;
            }
        }
        
        /// <summary>
        /// Picks a target from world state each idle frame. Example: coiler pulling and winch up
        /// give Console_Winch. Winch down with pot not on hook gives Default. Otherwise it keeps
        /// Console_CoilerPull.
        /// </summary>
        private IEnumerator<float> WalkingCycle()
        {
            while (true)
            {
                if (!_IsWalkingToDestination)
                {
                    var destination = DestinationsOrder.Console_CoilerPull;
                    
                    if (WorldStates.IsCoilerPulled || WorldStates.IsCoilerPulling)
                    {
                        if (!WorldStates.IsWinchLowered)
                        {
                            destination = DestinationsOrder.Console_Winch;
                        }
                        else if (!WorldStates.IsCrabPotOnWinchHook || !WorldStates.IsWinchHookInInteraction)
                        {
                            destination = DestinationsOrder.Default;
                        }
                    }
                    
                    // A walk is ordered when the target key changes or the crewman drifts beyond
                    // interaction distance. Switching from Console_CoilerPull to Console_Winch
                    // orders a walk even though both keys name the same Console waypoint.
                    if (_CurrentDestination != destination ||
                        Vector3.Distance(AssignedCrewman.Position, _NavigationWaypoints[_CurrentDestination].Position) >
                        AssignedCrewman.InteractionDistance)
                    {
                        _CurrentDestination = destination;
                        AssignedCrewman.SetWalkDestination(_NavigationWaypoints[_CurrentDestination].Position);
                        // Setting this flag blocks a new choice and all actions until
                        // DestinationReached clears it.
                        _IsWalkingToDestination = true;
                    }
                }
                
                yield return Timing.WaitForOneFrame;
            }
        }

        private IEnumerator<float> SubtasksProgressCycle()
        {
            while (true)
            {
                // A Broken blocker goes on reeling while the coiler is broken unless reeling
                // already completed, and comes off once it is repaired.
                if (WorldStates.IsCoilerBroken)
                {
                    if (_ReelInThePot.CurrentStatus != Subtask.Status.Completed)
                    {
                        _ReelInThePot.AddBlocker(Subtask.BlockerType.Broken);
                    }
                }
                else
                {
                    _ReelInThePot.RemoveBlocker(Subtask.BlockerType.Broken);
                }

                if (!WorldStates.IsCoilerBroken)
                {
                    // Reeling counts as in progress while the pot is attached to the coiler and
                    // the assignment is available. A pulled coiler then overrides it to Completed
                    // in the same frame.
                    if (WorldStates.IsCrabPotAttachedToCoiler && IsAvailable)
                    {
                        _ReelInThePot.CurrentStatus = Subtask.Status.InProgress;
                    }

                    if (WorldStates.IsCoilerPulled)
                    {
                        _ReelInThePot.CurrentStatus = Subtask.Status.Completed;
                    }

                    // With no pot on the coiler, unfinished reeling is blocked as WrongState.
                    if (!WorldStates.IsCrabPotOnCoiler)
                    {
                        if (_ReelInThePot.CurrentStatus != Subtask.Status.Completed)
                        {
                            _ReelInThePot.AddBlocker(Subtask.BlockerType.WrongState);
                        }
                    }
                    else
                    {
                        _ReelInThePot.RemoveBlocker(Subtask.BlockerType.WrongState);
                    }
                }
                
                // While the coiler stays pulled, attaching runs only if a pot is not already on
                // the hook. It is blocked for a while when the hook is in use but this crewman
                // does not hold it.
                if (WorldStates.IsCoilerPulled)
                {
                    if (IsAvailable)
                    {
                        _AttachWinchHook.CurrentStatus = Subtask.Status.InProgress;
                    }

                    if (WorldStates.IsCrabPotOnWinchHook)
                    {
                        _AttachWinchHook.AddBlocker(Subtask.BlockerType.WrongState);
                    }
                    else
                    {
                        _AttachWinchHook.RemoveBlocker(Subtask.BlockerType.WrongState);
                    }

                    if (WorldStates.IsWinchHookInInteraction && _CrewmanHand[CrewmanHand.IsWinchHookTaken] == false)
                    {
                        _AttachWinchHook.AddBlocker(Subtask.BlockerType.Temporary);
                    }
                    else
                    {
                        _AttachWinchHook.RemoveBlocker(Subtask.BlockerType.Temporary);
                    }
                }
                else
                {
                    // Once the coiler is no longer pulled and the pot hangs on the hook, attaching
                    // and moving are both marked complete.
                    if (WorldStates.IsCrabPotOnWinchHook)
                    {
                        _AttachWinchHook.CurrentStatus = Subtask.Status.Completed;
                        _MoveThePot.CurrentStatus = Subtask.Status.Completed;
                    }
                }
                
                yield return Timing.WaitForOneFrame;
            }
        }

        private void ResetDestination()
        {
            _CurrentDestination = DestinationsOrder.Console_CoilerPull;
        }                  

        private void InitializeWaypoints()
        {
            // Both console keys resolve to the same Console waypoint, so only the key, not the
            // position, tells the coiler and winch steps apart.
            _NavigationWaypoints = new Dictionary<DestinationsOrder, NavigationWaypoint>()
            {
                { DestinationsOrder.Default, _NavigationSystem.GetWaypoint(WaypointType.GrapplingHook) },
                { DestinationsOrder.Console_Winch, _NavigationSystem.GetWaypoint(WaypointType.Console) },
                { DestinationsOrder.Console_CoilerPull, _NavigationSystem.GetWaypoint(WaypointType.Console) },
            };
        }

        private IEnumerator<float> CleanupCoroutine()
        {
            // A fixed one-second delay before this assignment reports itself cleaned up.
            yield return Timing.WaitForSeconds(1.0f);

            NotifyCleanedUp();
        }
    }
}
