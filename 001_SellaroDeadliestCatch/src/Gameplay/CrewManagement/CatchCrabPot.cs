/*
 * Drives one crewman through hooking a crab pot and hauling it in, as an assignment with three
 * subtasks: get the hook, catch the pot, put it on the coiler. StartWorking starts four per-frame
 * coroutine loops. The walking loop picks a waypoint, and the take, mount and throw loops act once
 * the crewman stands within interaction distance of it. They coordinate through the _CrewmanHand
 * flags, _CurrentDestination and _IsWalkingToDestination. Pot-catching events and a separate
 * progress loop feed the subtask statuses. StopWorking pauses the loops. Waypoints must be built
 * before any loop reads them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using JetBrains.Annotations;
using MEC;
using MessagePack;
using MessagePack.Formatters;
using Sellaro.DeadliestCatch.GameData;
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.Gameplay.Navigation;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    /// <summary>
    /// Serialized with MessagePack; members marked IgnoreMember are left out, so the injected
    /// services, coroutine handles and subtasks are rebuilt at runtime rather than restored.
    /// </summary>
    [MessagePackObject(true)]
    public sealed class CatchCrabPot : Assignment
    {
        #region Enumerations of private types

        /// <summary>
        /// Flags for what the crewman's hand is doing; serialized by name through
        /// EnumAsStringFormatter, so reordering members does not change saved values.
        /// </summary>
        [Serializable, MessagePackFormatter(typeof(EnumAsStringFormatter<CrewmanHand>))]
        private enum CrewmanHand
        {
            IsCatched,
            IsPulling,
            IsGrapplingHookTaken
        }
        
        /// <summary>
        /// Keys into _NavigationWaypoints; Default maps to the launcher-buttons waypoint,
        /// GrapplingHook_Throw to the hook station and Warehouse to storage.
        /// </summary>
        [Serializable]
        private enum DestinationsOrder
        {
            Default,
            GrapplingHook_Throw,
            Warehouse
        }

        #endregion

        #region Injected components

        /// <summary>
        /// Resolved by Zenject under the warehouse id, so this is the storage the take loop pulls
        /// spare grappling hooks from.
        /// </summary>
        [Inject(Id = StorageTypes.Warehouse),
        UsedImplicitly,
         IgnoreMember]
        private ITaskManageableStorage _Warehouse;

        [Inject, UsedImplicitly,
         IgnoreMember]
        private ITaskManageableCoiler _Coiler;
        
        [Inject, UsedImplicitly,
         IgnoreMember]
        private ITaskManageablePotCatching _PotCatching;
        
        [Inject, UsedImplicitly,
         IgnoreMember]
        private ITaskManageablePotDetection _PotDetection;

        [Inject, UsedImplicitly,
         IgnoreMember]
        private ITaskManageablePotActivation _PotActivation;
        
        [Inject, UsedImplicitly,
         IgnoreMember]
        private NavigationSystem _NavigationSystem;

        /// <summary>
        /// Optional binding, so it may stay null; its one use goes through a null-conditional call.
        /// </summary>
        [Inject(Optional = true), UsedImplicitly,
         IgnoreMember]
        private UsageDeterioration _UsageDeterioration;

        #endregion

        #region Private fields
        
        /// <summary>
        /// Handles for the four work loops, kept so StopWorking can pause each one.
        /// </summary>
        [IgnoreMember]
        private CoroutineHandle _WalkingCycleHandle;
        [IgnoreMember]
        private CoroutineHandle _ThrowGrapplingHookHandle;
        [IgnoreMember]
        private CoroutineHandle _TakeGrapplingHookHandle;
        [IgnoreMember]
        private CoroutineHandle _MountGrapplingHookHandle;
        [IgnoreMember]
        private CoroutineHandle _SubtasksProgressHandle;

        /// <summary>
        /// The hook currently carried, set when taken from the slot, the warehouse or the pot, and
        /// passed to TryMountGrapplingHook.
        /// </summary>
        [IgnoreMember]
        private GrapplingHook _GrapplingHookInHand;

        /// <summary>
        /// True from the moment the walking loop issues a destination until DestinationReached
        /// fires; while it is set, the take, mount and throw loops do nothing.
        /// </summary>
        [ShowInInspector]
        private bool _IsWalkingToDestination;

        /// <summary>
        /// Which waypoint the crewman is heading to or standing at; the action loops only act when
        /// this matches the station they need.
        /// </summary>
        [ShowInInspector, MessagePackFormatter(typeof(EnumAsStringFormatter<DestinationsOrder>))]
        private DestinationsOrder _CurrentDestination;

        /// <summary>
        /// Built lazily by the Subtasks getter from the three subtask fields below.
        /// </summary>
        [IgnoreMember]
        private List<Subtask> _Subtasks;
        [IgnoreMember]
        private Subtask _GetTheHook;
        [IgnoreMember]
        private Subtask _CatchThePot;
        [IgnoreMember]
        private Subtask _PutOnCoiler;

        /// <summary>
        /// Filled by InitializeWaypoints in StartWorking; the loops index it directly, so each
        /// DestinationsOrder value must have an entry.
        /// </summary>
        [ShowInInspector, IgnoreMember]
        private Dictionary<DestinationsOrder, NavigationWaypoint> _NavigationWaypoints;

        /// <summary>
        /// Always holds all three flags from the constructor, so the loops can index it without a
        /// missing-key check.
        /// </summary>
        [ShowInInspector, MessagePackFormatter(typeof(DictionaryFormatter<CrewmanHand, bool>))]
        private Dictionary<CrewmanHand, bool> _CrewmanHand;

        #endregion
        
        #region Private and protected properties

        public override Assignments Type => Assignments.CatchCrabPot;
        
        /// <summary>
        /// Offered only while the player is not catching a pot and no pot is on the coiler, and
        /// while a pot is in catch range, already caught, or being pulled by the hook.
        /// </summary>
        public override bool IsAvailable => 
            !WorldStates.IsPlayerCatchingCrabPot
            && (WorldStates.IsCrabPotInCatchRange
                || WorldStates.IsCrabPotCatched
                || WorldStates.IsGrapplingHookPullingActive)
            && !WorldStates.IsCrabPotOnCoiler;

        /// <summary>
        /// The order here (hook, catch, coiler) is the order the subtasks are exposed in.
        /// </summary>
        public override IReadOnlyList<ISubtask> Subtasks
        {
            get
            {
                // The list is created on first access and then reused; a fresh read-only wrapper
                // is returned each call.
                if (_Subtasks == null)
                {
                    _Subtasks = new List<Subtask>
                    {
                        _GetTheHook,
                        _CatchThePot,
                        _PutOnCoiler
                    };
                }

                return _Subtasks.AsReadOnly();
            }
        }

        #endregion

        #region Private and protected methods

        /// <summary>
        /// Runs the progress loop and the load and pull subscriptions independently of
        /// StartWorking, so subtask statuses update even while no crewman is working.
        /// </summary>
        protected internal override void AddListeners()
        {
            // Each call starts a new progress loop and overwrites the stored handle.
            _SubtasksProgressHandle = Timing.RunCoroutine(SubtasksProgressCycle());

            SaveSystem.LoadStarted += OnLoadStarted;
            SaveSystem.LoadCompleted += OnSaveLoaded;
            
            AttachToPotCatchingEvents();
        }
        
        /// <summary>
        /// Clearing IsRunning on the MEC handle stops the progress loop started in AddListeners.
        /// </summary>
        protected internal override void RemoveListeners()
        {
            if (_SubtasksProgressHandle.IsRunning)
            {
                _SubtasksProgressHandle.IsRunning = false;
            }
            
            SaveSystem.LoadStarted -= OnLoadStarted;
            SaveSystem.LoadCompleted -= OnSaveLoaded;
            
            DetachFromPotCatchingEvents();
        }
        
        /// <summary>
        /// Order matters: the hand flag and waypoints are set before the loops start, because the
        /// first loop iteration reads both.
        /// </summary>
        protected internal override void StartWorking()
        {
            base.StartWorking();

            // A crewman who already holds a hook is marked as carrying it, so the walking loop
            // sends him straight to the throw station instead of the warehouse.
            if (AssignedCrewman.Hand.CurrentItem != null)
            {
                var type = AssignedCrewman.Hand.CurrentItem.Type;

                if (type == EntityType.GrapplingHook)
                {
                    _CrewmanHand[CrewmanHand.IsGrapplingHookTaken] = true;
                    _GrapplingHookInHand = AssignedCrewman.Hand.CurrentItem as GrapplingHook;
                }
            }
            
            // Rebuilt on each start, so the waypoints come from the navigation system's current
            // state.
            InitializeWaypoints();
            AttachToCrewmanEvents();

            // All three subtasks reopen on start; the progress loop then moves them on.
            _GetTheHook.CurrentStatus = Subtask.Status.Open;
            _CatchThePot.CurrentStatus = Subtask.Status.Open;
            _PutOnCoiler.CurrentStatus = Subtask.Status.Open;
            
            // Starting from Default makes the walking loop re-choose a destination on its first
            // frame.
            ResetDestination();

            // All four loops wait one frame per pass, so each condition is re-checked every frame.
            _WalkingCycleHandle = Timing.RunCoroutine(WalkingCycle());
            _TakeGrapplingHookHandle = Timing.RunCoroutine(TakeGrapplingHookCycle());
            _MountGrapplingHookHandle = Timing.RunCoroutine(MountGrapplingHookCycle());
            _ThrowGrapplingHookHandle = Timing.RunCoroutine(ThrowGrapplingHookCycle());
        }

        /// <summary>
        /// Undoes StartWorking: crewman events are dropped, the loops are paused, and any held item
        /// is dropped with the hook flag cleared.
        /// </summary>
        protected internal override void StopWorking()
        {
            base.StopWorking();
            
            _IsWalkingToDestination = false;

            DetachFromCrewmanEvents();

            // Only subtasks in progress go back to Open; completed ones stay completed.
            foreach (var subtask in Subtasks)
            {
                if (subtask.CurrentStatus == Subtask.Status.InProgress)
                {
                    ((Subtask) subtask).CurrentStatus = Subtask.Status.Open;
                }
            }

            // Pausing keeps each loop's state; StartWorking stores new handles from new
            // RunCoroutine calls.
            Timing.PauseCoroutines(_WalkingCycleHandle);
            Timing.PauseCoroutines(_TakeGrapplingHookHandle);
            Timing.PauseCoroutines(_MountGrapplingHookHandle);
            Timing.PauseCoroutines(_ThrowGrapplingHookHandle);

            // Any held item clears the hook flag and is dropped, whether or not it is a grappling
            // hook.
            if (AssignedCrewman.Hand.CurrentItem != null)
            {
                _CrewmanHand[CrewmanHand.IsGrapplingHookTaken] = false;
                
                AssignedCrewman.Hand.Drop();
            }
        }

        /// <summary>
        /// The clean-up finish is reported a second later by ReportCleanUpFinish.
        /// </summary>
        protected internal override void StartCleanUp()
        {
            Timing.RunCoroutine(ReportCleanUpFinish());
        }

        private void AttachToCrewmanEvents()
        {
            AssignedCrewman.DestinationReached += CrewmanOnDestinationReached;
            AssignedCrewman.DestinationChanged += CrewmanOnDestinationChanged;
        }
        
        private void AttachToPotCatchingEvents()
        {
            _PotCatching.PullStarted += PotCatchingOnPullStarted;
            _PotCatching.PullInterrupted += PotCatchingOnPullInterrupted;
            _PotCatching.PullCompleted += PotCatchingOnPullCompleted;
        }

        private void DetachFromCrewmanEvents()
        {
            AssignedCrewman.DestinationReached -= CrewmanOnDestinationReached;
            AssignedCrewman.DestinationChanged -= CrewmanOnDestinationChanged;
        }
        
        private void DetachFromPotCatchingEvents()
        {
            _PotCatching.PullStarted -= PotCatchingOnPullStarted;
            _PotCatching.PullInterrupted -= PotCatchingOnPullInterrupted;
            _PotCatching.PullCompleted -= PotCatchingOnPullCompleted;
        }

        /// <summary>
        /// Clearing the walking flag lets the action loops run and lets the walking loop choose a
        /// destination again on the next frame.
        /// </summary>
        private void CrewmanOnDestinationReached(object sender, Crewman.DestinationReachedArgs args)
        {
            _IsWalkingToDestination = false;
        }

        private void CrewmanOnDestinationChanged(object sender, Crewman.DestinationChangedArgs args)
        {
        }
        
        /// <summary>
        /// Ends a haul: the catch and pull flags clear, the catch subtask completes, and the hook
        /// is recovered from the pot activation into the slot before the activation is unlocked.
        /// </summary>
        private void PotCatchingOnPullCompleted(object sender, EventArgs args)
        {
            _CrewmanHand[CrewmanHand.IsPulling] = false;
            _CrewmanHand[CrewmanHand.IsCatched] = false;

            _CatchThePot.CurrentStatus = Subtask.Status.Completed;

            // If there is no hook to remove, only the flags, the subtask status and the unlock
            // apply.
            if (_PotActivation.TryRemoveGrapplingHook(out IEntity grapplingHook))
            {
                _CrewmanHand[CrewmanHand.IsGrapplingHookTaken] = true;
                
                _GrapplingHookInHand = (GrapplingHook) grapplingHook;

                AssignedCrewman.Grab(_GrapplingHookInHand);

                // Each recovered hook that is IDeteriorable wears down once per completed pull, if
                // a deterioration service was injected.
                if (_GrapplingHookInHand is IDeteriorable deteriorable)
                {
                    _UsageDeterioration?.Deteriorate(deteriorable);
                }

                // The flag is cleared right after the grab, because the hook goes back into the
                // slot below rather than staying in the crewman's hand.
                _CrewmanHand[CrewmanHand.IsGrapplingHookTaken] = false;
            
                if (AssignedCrewman.Hand.CurrentItem != null)
                {
                    var pickableItem = AssignedCrewman.Hand.CurrentItem;
                
                    AssignedCrewman.Drop();

                    // If the slot is already occupied, the item is dropped and not placed.
                    if (!WorldStates.IsGrapplingHookInSlot)
                    {
                        _PotActivation.PutGrapplingHookInSlot(pickableItem);
                    }
                }
            }
            
            // Pairs with the Lock in the throw loop; it runs whether or not a hook was recovered.
            _PotActivation.Unlock();
        }

        /// <summary>
        /// Only the pull flag clears; IsCatched stays set, so the throw loop's next pass retries
        /// TryPull instead of catching a new pot.
        /// </summary>
        private void PotCatchingOnPullInterrupted(object sender, EventArgs args)
        {
            _CrewmanHand[CrewmanHand.IsPulling] = false;
            
            _PotActivation.Unlock();
        }

        /// <summary>
        /// Sets the same flag the throw loop sets when TryPull succeeds.
        /// </summary>
        private void PotCatchingOnPullStarted(object sender, EventArgs args)
        {
            _CrewmanHand[CrewmanHand.IsPulling] = true;
        }

        /// <summary>
        /// Fetches a hook when none is ready or held but one exists somewhere, acting only after
        /// the crewman has stopped at the warehouse or the throw station within interaction
        /// distance.
        /// </summary>
        private IEnumerator<float> TakeGrapplingHookCycle()
        {
            while (true)
            {
                if (!WorldStates.IsGrapplingHookReady
                    && WorldStates.IsAnyGrapplingHookAvailable
                    && !_CrewmanHand[CrewmanHand.IsGrapplingHookTaken])
                {
                    // The crewman must have arrived; a walk still in progress skips the whole
                    // pass.
                    if (!_IsWalkingToDestination
                        && (_CurrentDestination == DestinationsOrder.Warehouse
                        || _CurrentDestination == DestinationsOrder.GrapplingHook_Throw))
                    {
                        // Example: with an InteractionDistance of 1.5 and the crewman 1.2 from the
                        // waypoint, the take proceeds; at 1.5 or more it waits.
                        if (Vector3.Distance(AssignedCrewman.Position,
                            _NavigationWaypoints[_CurrentDestination].Position) < AssignedCrewman.InteractionDistance)
                        {
                            // The slot is tried first, only at the throw station. Otherwise the
                            // warehouse is tried, at either destination.
                            if (_CurrentDestination == DestinationsOrder.GrapplingHook_Throw
                                && WorldStates.IsGrapplingHookInSlot)
                            {
                                // The slot result is cast directly; a null result is logged and
                                // the grab and flag still proceed.
                                _GrapplingHookInHand = (GrapplingHook) _PotActivation.TakeGrapplingHookFromSlot();

                                if (_GrapplingHookInHand == null)
                                {
                                    Debug.LogError("Something went wrong, we grab a null grappling hook!");
                                }
                                
                                AssignedCrewman.Grab(_GrapplingHookInHand);
                                
                                _CrewmanHand[CrewmanHand.IsGrapplingHookTaken] = true;
                            }
                            else if (_Warehouse.TryTakeItem(EntityType.GrapplingHook, out IItem item))
                            {
                                _GrapplingHookInHand = (GrapplingHook) item;

                                if (_GrapplingHookInHand == null)
                                {
                                    Debug.LogError("Something went wrong, we grab a null grappling hook!");
                                }
                                
                                AssignedCrewman.Grab(_GrapplingHookInHand);
                                
                                _CrewmanHand[CrewmanHand.IsGrapplingHookTaken] = true;
                            }
                        }
                    }
                }

                yield return Timing.WaitForOneFrame;
            }
        }
        
        /// <summary>
        /// Mounts the carried hook at the throw station while no hook is ready and the coiler is
        /// neither pulling nor pulled.
        /// </summary>
        private IEnumerator<float> MountGrapplingHookCycle()
        {
            while (true)
            {
                if (!WorldStates.IsGrapplingHookReady
                    && _CrewmanHand[CrewmanHand.IsGrapplingHookTaken]
                    && !WorldStates.IsCoilerPulling
                    && !WorldStates.IsCoilerPulled)
                {
                    // Needs the same arrival check as the take loop, but only at the throw
                    // station.
                    if (!_IsWalkingToDestination
                        && _CurrentDestination == DestinationsOrder.GrapplingHook_Throw
                        && Vector3.Distance(AssignedCrewman.Position,
                            _NavigationWaypoints[_CurrentDestination].Position) < AssignedCrewman.InteractionDistance)
                    {
                        // The flag clears and the hand is emptied only when the mount succeeds; on
                        // failure the hook is kept and retried next frame.
                        if (_PotActivation.TryMountGrapplingHook(_GrapplingHookInHand))
                        {
                            _CrewmanHand[CrewmanHand.IsGrapplingHookTaken] = false;
                            
                            if (AssignedCrewman.Hand.CurrentItem != null)
                            {
                                AssignedCrewman.Drop();
                            }
                        }
                    }
                }

                yield return Timing.WaitForOneFrame;
            }
        }
        
        /// <summary>
        /// Two stages with the hook mounted and ready: first latch onto a pot, then keep calling
        /// TryPull each frame until a pull starts.
        /// </summary>
        private IEnumerator<float> ThrowGrapplingHookCycle()
        {
            while (true)
            {
                if (WorldStates.IsGrapplingHookReady
                    && !WorldStates.IsCoilerPulling
                    && !_CrewmanHand[CrewmanHand.IsGrapplingHookTaken]
                    && !WorldStates.IsCoilerPulling
                    && !WorldStates.IsCoilerPulled)
                {
                    if (!_IsWalkingToDestination
                        && _CurrentDestination == DestinationsOrder.GrapplingHook_Throw
                        && Vector3.Distance(AssignedCrewman.Position,
                            _NavigationWaypoints[_CurrentDestination].Position) < AssignedCrewman.InteractionDistance)
                    {
                        // IsCatched splits the stages; the pull-completed handler and a save load
                        // clear it again.
                        if (!_CrewmanHand[CrewmanHand.IsCatched])
                        {
                            // ResolveAll must return at least one pot here, because GetClosestPot
                            // reads index 0.
                            var potToCatch = GetClosestPot(_PotDetection.ResolveAll());
                            var destination = potToCatch.PositionCollider;

                            // Both catch and pull use a fixed speed of 2.5 m/s.
                            if (_PotCatching.TryCatch(potToCatch, destination, Speed.FromMetersPerSecond(2.5)))
                            {
                                _CrewmanHand[CrewmanHand.IsCatched] = true;
                                
                                _PotActivation.Lock();
                            }
                        }
                        else
                        {
                            // Lock was already applied when the catch succeeded; Unlock comes from
                            // the pull-completed or pull-interrupted handler.
                            if (_PotCatching.TryPull(Speed.FromMetersPerSecond(2.5)))
                            {
                                _CrewmanHand[CrewmanHand.IsPulling] = true;
                            }
                        }
                    }
                }

                yield return Timing.WaitForOneFrame;
            }
        }

        /// <summary>
        /// Chooses the waypoint by priority: the throw station if a hook is ready, working in its
        /// slot, or held; otherwise the warehouse if storage has a hook; otherwise Default.
        /// </summary>
        private IEnumerator<float> WalkingCycle()
        {
            while (true)
            {
                if (!_IsWalkingToDestination)
                {
                    var desiredDestination = DestinationsOrder.Default;

                    // Example: no hook ready or held and none in the slot, but one in storage,
                    // gives Warehouse. Once the crewman carries it, the second branch gives
                    // GrapplingHook_Throw.
                    if (WorldStates.IsGrapplingHookReady
                        || (WorldStates.IsGrapplingHookInSlot && WorldStates.IsGrapplingHookWorking))
                    {
                        desiredDestination = DestinationsOrder.GrapplingHook_Throw;
                    }
                    else if (_CrewmanHand[CrewmanHand.IsGrapplingHookTaken])
                    {
                        desiredDestination = DestinationsOrder.GrapplingHook_Throw;
                    }
                    else if (WorldStates.IsGrapplingHookAvailableInStorage)
                    {
                        desiredDestination = DestinationsOrder.Warehouse;
                    }

                    // The walk is re-issued when the choice changes, or when the crewman has
                    // drifted beyond interaction distance of the current waypoint even though the
                    // choice is unchanged.
                    if (_CurrentDestination != desiredDestination ||
                        Vector3.Distance(AssignedCrewman.Position,
                            _NavigationWaypoints[_CurrentDestination].Position)
                        > AssignedCrewman.InteractionDistance)
                    {
                        _CurrentDestination = desiredDestination;

                        AssignedCrewman.SetWalkDestination(
                            _NavigationWaypoints[_CurrentDestination].Position);

                        // Set after the call, so the action loops hold off until
                        // DestinationReached clears it.
                        _IsWalkingToDestination = true;
                    }
                }

                yield return Timing.WaitForOneFrame;
            }
        }
        
        /// <summary>
        /// Mirrors world state into subtask blockers and statuses once per frame, independent of
        /// whether a crewman is working.
        /// </summary>
        private IEnumerator<float> SubtasksProgressCycle()
        {
            while (true)
            {
                // Equivalent to: any hook exists, or one is held. The NoHook blocker is added only
                // while the hook subtask is not yet completed.
                if ((WorldStates.IsAnyGrapplingHookAvailable && !_CrewmanHand[CrewmanHand.IsGrapplingHookTaken])
                    || _CrewmanHand[CrewmanHand.IsGrapplingHookTaken])
                {
                    _GetTheHook.RemoveBlocker(Subtask.BlockerType.NoHook);
                }
                else
                {
                    if (_GetTheHook.CurrentStatus != Subtask.Status.Completed)
                    {
                        _GetTheHook.AddBlocker(Subtask.BlockerType.NoHook);
                    }
                }
                
                // Holding a hook completes the hook subtask; otherwise it moves to InProgress only
                // if a hook exists and the assignment is available.
                if (_CrewmanHand[CrewmanHand.IsGrapplingHookTaken])
                {
                    _GetTheHook.CurrentStatus = Subtask.Status.Completed;
                }
                else if (WorldStates.IsAnyGrapplingHookAvailable && IsAvailable)
                {
                    if (_GetTheHook.CurrentStatus != Subtask.Status.Completed)
                    {
                        _GetTheHook.CurrentStatus = Subtask.Status.InProgress;
                    }
                }

                // A player catching a pot blocks the catch subtask temporarily, and the block
                // lifts as soon as that stops.
                if (WorldStates.IsPlayerCatchingCrabPot)
                {
                    _CatchThePot.AddBlocker(Subtask.BlockerType.Temporary);
                }
                else
                {
                    _CatchThePot.RemoveBlocker(Subtask.BlockerType.Temporary);
                }
                
                // Marked InProgress every frame while a hook pull is active;
                // PotCatchingOnPullCompleted sets it to Completed.
                if (WorldStates.IsGrapplingHookPullingActive && IsAvailable)
                {
                    _CatchThePot.CurrentStatus = Subtask.Status.InProgress;
                }

                // Nothing here reopens the coiler subtask once completed; StartWorking reopens it.
                if (WorldStates.IsCrabPotAttachedToCoiler)
                {
                    _PutOnCoiler.CurrentStatus = Subtask.Status.Completed;
                }

                // A pot on the coiler that this subtask did not complete marks it with WrongState.
                if (WorldStates.IsCrabPotOnCoiler)
                {
                    if (_PutOnCoiler.CurrentStatus != Subtask.Status.Completed)
                    {
                        _PutOnCoiler.AddBlocker(Subtask.BlockerType.WrongState);
                    }
                }
                else
                {
                    _PutOnCoiler.RemoveBlocker(Subtask.BlockerType.WrongState);
                }

                yield return Timing.WaitForOneFrame;
            }
        }

        /// <summary>
        /// Default makes the walking loop's next comparison see a change, so it reissues a walk.
        /// </summary>
        private void ResetDestination()
        {
            _CurrentDestination = DestinationsOrder.Default;
        }

        /// <summary>
        /// Only an active assignment resets its destination when a load begins.
        /// </summary>
        private void OnLoadStarted(object sender, EventArgs args)
        {
            if (CurrentStatus == Status.Active)
            {
                ResetDestination();
            }
        }

        /// <summary>
        /// Catch and pull progress is not kept across a load, so both flags restart false; the
        /// hook-taken flag is kept.
        /// </summary>
        private void OnSaveLoaded(object sender, EventArgs args)
        {
            _CrewmanHand[CrewmanHand.IsCatched] = false;
            _CrewmanHand[CrewmanHand.IsPulling] = false;
        }

        /// <summary>
        /// Called in StartWorking before the loops start, because they index this dictionary
        /// without checks.
        /// </summary>
        private void InitializeWaypoints()
        {
            _NavigationWaypoints = new Dictionary<DestinationsOrder, NavigationWaypoint>()
            {
                {
                    DestinationsOrder.Default, _NavigationSystem.GetWaypoint(WaypointType.LauncherButtons)
                },
                {
                    DestinationsOrder.GrapplingHook_Throw,
                    _NavigationSystem.GetWaypoint(WaypointType.GrapplingHook)
                },
                {
                    DestinationsOrder.Warehouse, _NavigationSystem.GetWaypoint(WaypointType.Warehouse)
                },
            };
        }

        #endregion
        
        #region Public methods

        /// <summary>
        /// Creates the three subtasks and every hand flag up front, so Subtasks and the loops never
        /// see null entries or missing keys.
        /// </summary>
        public CatchCrabPot()
        {
            _GetTheHook = new Subtask();
            _CatchThePot = new Subtask();
            _PutOnCoiler = new Subtask();

            // Each flag starts false; StartWorking may set IsGrapplingHookTaken if the crewman
            // already holds a hook.
            _CrewmanHand = new Dictionary<CrewmanHand, bool>
            {
                {CrewmanHand.IsPulling, false},
                {CrewmanHand.IsCatched, false},
                {CrewmanHand.IsGrapplingHookTaken, false}
            };
        }
        
        #endregion

        /// <summary>
        /// Waits one second of MEC time before reporting clean-up as finished.
        /// </summary>
        private IEnumerator<float> ReportCleanUpFinish()
        {
            yield return Timing.WaitForSeconds(1f);
            
            NotifyCleanedUp();
        }

        /// <summary>
        /// Picks the pot with the earliest DroppedIntoWaterDate, not the nearest by position.
        /// Example: dates 5, 2, 2 give the pot at index 1, because ties keep the first found.
        /// </summary>
        internal static CrabPot.CrabPot GetClosestPot(ReadOnlyCollection<CrabPot.CrabPot> crabPots)
        {
            // Requires at least one pot; an empty collection makes this index throw.
            var closestPot = crabPots[0];
            
            for (var index = 1; index < crabPots.Count; index++)
            {
                // The strict less-than keeps the earlier pot when dates are equal.
                if (crabPots[index].DroppedIntoWaterDate < closestPot.DroppedIntoWaterDate)
                {
                    closestPot = crabPots[index];
                }
            }

            return closestPot;
        }
    }
}
