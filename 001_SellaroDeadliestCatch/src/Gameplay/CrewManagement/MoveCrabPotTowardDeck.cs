/*
 * Runs one crew assignment that moves a crab pot from the launcher onto the deck organizer, with
 * the crewman walking between deck stations while the crane is stepped through a set of waypoint
 * flags. StartWorking adopts anything the crewman already holds, builds the waypoint table,
 * subscribes to crewman events and starts eight per-frame MEC coroutines. Those coroutines share
 * WorldStates, _CurrentDestination, _IsWalkingToDestination and the held-item fields. WalkingCycle
 * chooses the next station, the station cycles lower the launcher, strip the buoy and bait, close
 * the pot door and store items, and CraneCycle carries the pot to the organizer once the crewman
 * stands at the console. A progress coroutine started by AddListeners keeps the single subtask's
 * status and blockers in step with the world, and StopWorking pauses the work coroutines and
 * clears hand and crane state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cinemachine;
using JetBrains.Annotations;
using MEC;
using MessagePack;
using MessagePack.Formatters;
using Sellaro.DeadliestCatch.Gameplay.Bait;
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Navigation;
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sellaro.DeadliestCatch.ItemOrganization;
using Sellaro.DeadliestCatch.Structure;
using Sellaro.DeadliestCatch.Systems;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
	/// <summary>
	/// Members marked IgnoreMember are left out of MessagePack serialization, so coroutine handles,
	/// held item references, the subtask list and injected services do not persist; the walking
	/// flag, current destination, waypoint table and the two flag dictionaries carry no such mark.
	/// </summary>
	public sealed class MoveCrabPotTowardDeck : Assignment
	{
        /// <summary>
        /// Stations the crewman can be sent to, plus the crane's target spots. InitializeWaypoints
        /// maps each member to a NavigationWaypoint, and several members share one waypoint, so
        /// they differ only in which cycle acts on arrival.
        /// </summary>
        [Serializable]
        private enum DestinationsOrder
        {
            Default,
            Console_CraneControls,
            Crane_Controls,
            DefaultSafeSpot,
            LauncherSafeSpot,
            OrganizerSafeSpot,
            Pot_CloseDoor,
            Pot_DismountBait,
            Pot_DismountBuoy,
            BuoyBasket,
            Fridge,
            Launcher_Lever,
        }
        
        
        /// <summary>
        /// Keys of _CrewmanHand; set in StartWorking from the item already held and cleared in
        /// StopWorking, while the cycles themselves test _BaitInHand and _BuoyInHand.
        /// </summary>
        private enum CrewmanHand
        {
            IsBaitTaken,
            IsBuoyTaken
        }

        
        #region Members

        /// <summary>
        /// Handles kept so StopWorking can pause each work coroutine it started.
        /// </summary>
        [IgnoreMember] private CoroutineHandle _WalkingCycleHandle;
        [IgnoreMember] private CoroutineHandle _CraneCycleHandle;
        [IgnoreMember] private CoroutineHandle _CloseCrabPotCycleHandle;
        [IgnoreMember] private CoroutineHandle _LowerLauncherCycleHandle;
        [IgnoreMember] private CoroutineHandle _DismountBaitCycleHandle;
        [IgnoreMember] private CoroutineHandle _DismountBuoyCycleHandle;
        [IgnoreMember] private CoroutineHandle _StoreBaitCycleHandle;
        [IgnoreMember] private CoroutineHandle _StoreBuoyCycleHandle;
        /// <summary>
        /// Started in AddListeners rather than StartWorking, so subtask status is tracked even
        /// while no crewman is working; RemoveListeners stops it.
        /// </summary>
        [IgnoreMember] private CoroutineHandle _SubtasksProgressHandle;
        /// <summary>
        /// Assigned only inside CraneCycle's pickup step, after the crane has attached the pot;
        /// OnSaveLoaded kills it.
        /// </summary>
        [IgnoreMember] private CoroutineHandle _PickupCoroutineHandle;

        /// <summary>
        /// True from the moment WalkingCycle sends the crewman off until DestinationReached fires;
        /// every station cycle and CraneCycle act only while it is false, so nothing happens
        /// mid-walk.
        /// </summary>
        [ShowInInspector] private bool _IsWalkingToDestination;
        /// <summary>
        /// Station last chosen by WalkingCycle; each station cycle acts only when it equals that
        /// cycle's own member.
        /// </summary>
        [ShowInInspector] private DestinationsOrder _CurrentDestination;
        /// <summary>
        /// Set by StartWorking or DismountBuoyCycle; while non-null, WalkingCycle heads for the
        /// basket, and StoreBuoyCycle clears it once the basket accepts the buoy.
        /// </summary>
        [IgnoreMember] private Buoy _BuoyInHand;
        /// <summary>
        /// Set by StartWorking or DismountBaitCycle; while non-null, and no buoy is held,
        /// WalkingCycle heads for the fridge, and StoreBaitCycle clears it once the fridge accepts
        /// the bait.
        /// </summary>
        [IgnoreMember] private Bait.Bait _BaitInHand;
        /// <summary>
        /// Created lazily by the Subtasks getter and holds only _SettingPotAside.
        /// </summary>
        [IgnoreMember] private List<Subtask> _Subtasks;
        /// <summary>
        /// The assignment's one subtask; SubtasksProgressCycle and CraneCycle drive its status and
        /// its Broken, WrongState and PlayerOnTheWay blockers.
        /// </summary>
        [IgnoreMember] private Subtask _SettingPotAside;

        /// <summary>
        /// Rebuilt by InitializeWaypoints on each StartWorking; ReachedDestination and the cycles
        /// index it by _CurrentDestination, so it has to exist before any cycle runs.
        /// </summary>
        [ShowInInspector] private Dictionary<DestinationsOrder, NavigationWaypoint> _NavigationWaypoints;

        /// <summary>
        /// Flags read by CraneCycle to pick the crane's current step: GoingForCrabPotOnLauncher,
        /// PickingCrabPotFromLauncher, then through PickupCoroutine GoingToOrganizer,
        /// LoweringToOrganizer and ReturningToSafeSpot. The dictionary built in the constructor and
        /// OnSaveLoaded holds keys for the first seven members only.
        /// </summary>
        [Serializable]
        private enum CraneWaypoint
        {
            IsCraneInSafeSpot,
            GoingForCrabPotOnLauncher,
            PickingCrabPotFromLauncher,
            ReturningWithCrabPot,
            GoingToOrganizer,
            LoweringToOrganizer,
            ReturningToSafeSpot,
            IsLauncherLowered,
            IsSortingTableOpen,
        }
        /// <summary>
        /// Crane step flags; StopWorking sets every key false and OnSaveLoaded replaces the whole
        /// dictionary.
        /// </summary>
        [ShowInInspector] private Dictionary<CraneWaypoint, bool> _CraneNavigation;
        
        /// <summary>
        /// Serialized through an explicit DictionaryFormatter for the enum-keyed dictionary.
        /// </summary>
        [ShowInInspector][MessagePackFormatter(typeof(DictionaryFormatter<CrewmanHand,bool>))]
        private Dictionary<CrewmanHand, bool> _CrewmanHand;

        /// <summary>
        /// Basket and fridge are both ITaskManageableStorage, told apart only by the injection id.
        /// </summary>
        [Inject(Id = StorageTypes.BuoyBasket)][UsedImplicitly][IgnoreMember]
        private ITaskManageableStorage _Basket;

        [Inject(Id = StorageTypes.Fridge)][UsedImplicitly][IgnoreMember]
        private ITaskManageableStorage _Fridge;

        /// <summary>
        /// CraneTranslation casts this to Crane to read InputState, so the bound instance has to be
        /// a Crane.
        /// </summary>
        [Inject][UsedImplicitly]
        private ITaskManageableCrane _Crane;

        /// <summary>
        /// Source of the pot: the station cycles cast its CurrentLaunchable to CrabPot and
        /// ITaskManageableCrabPot whenever their WorldStates guards pass.
        /// </summary>
        [Inject][UsedImplicitly]
        private ITaskManageableLauncher _Launcher;

        /// <summary>
        /// Supplies the NavigationWaypoint for each WaypointType used by InitializeWaypoints.
        /// </summary>
        [Inject][UsedImplicitly]
        private NavigationSystem _NavigationSystem;

        /// <summary>
        /// Its Slots are measured against the player position before the crane lowers the pot onto
        /// the organizer.
        /// </summary>
        [Inject]
        private ObjectOrganizer _ObjectOrganizer;
        
        #endregion


        #region Construct

        /// <summary>
        /// Seeds every crane flag and both hand flags with false so the indexer reads in the cycles
        /// find their keys; StartWorking then raises the first crane step.
        /// </summary>
        public MoveCrabPotTowardDeck()
        {
            _SettingPotAside = new Subtask();
            _CraneNavigation = new Dictionary<CraneWaypoint, bool>
            {
                {CraneWaypoint.IsCraneInSafeSpot,             false},
                {CraneWaypoint.GoingForCrabPotOnLauncher,     false},
                {CraneWaypoint.PickingCrabPotFromLauncher,    false},
                {CraneWaypoint.ReturningWithCrabPot,          false},
                {CraneWaypoint.GoingToOrganizer,              false},
                {CraneWaypoint.LoweringToOrganizer,           false},
                {CraneWaypoint.ReturningToSafeSpot,           false},
            };
            
            _CrewmanHand = new Dictionary<CrewmanHand, bool>
            {
                {CrewmanHand.IsBaitTaken,   false},
                {CrewmanHand.IsBuoyTaken, false},
            };
        }
        
        #endregion
        
        
        #region Properties
        
        public override Assignments Type => Assignments.MoveCrabPotTowardDeck;
        
        /// <summary>
        /// &amp;&amp; binds tighter than ||, so this is true when a pot without crabs sits on the
        /// launcher, or when any pot is on the crane; a pot with crabs on the launcher and nothing
        /// on the crane gives false.
        /// </summary>
        public override bool IsAvailable => WorldStates.IsCrabPotOnLauncher && !WorldStates.IsCrabPotWithCrabs || WorldStates.IsCrabPotOnCrane;

        /// <summary>
        /// The list is built once on first read; each call wraps that same list in a new read-only
        /// view.
        /// </summary>
        public override IReadOnlyList<ISubtask> Subtasks
        {
            get
            {
                _Subtasks ??= new List<Subtask>
                {
                    _SettingPotAside,
                };

                return _Subtasks.AsReadOnly();
            }
        }
        
        #endregion
        
        
        #region Methods

        #region Abstraction

        /// <summary>
        /// Progress tracking starts here rather than in StartWorking, so blockers and status update
        /// while the assignment waits for a crewman.
        /// </summary>
        protected internal override void AddListeners()
        {
            _SubtasksProgressHandle = Timing.RunCoroutine(SubtasksProgressCycle());
            SaveSystem.LoadCompleted += OnSaveLoaded;
        }

        /// <summary>
        /// Stops the progress coroutine and unsubscribes from save loading, so a later load no
        /// longer resets this assignment's crane flags.
        /// </summary>
        protected internal override void RemoveListeners()
        {
            if (_SubtasksProgressHandle.IsRunning)
                _SubtasksProgressHandle.IsRunning = false;
            SaveSystem.LoadCompleted -= OnSaveLoaded;
        }

        /// <summary>
        /// Order matters: waypoints and crewman events are set up before the coroutines start,
        /// because WalkingCycle reads _NavigationWaypoints on its first pass and only
        /// DestinationReached clears _IsWalkingToDestination afterwards.
        /// </summary>
        protected internal override void StartWorking()
        {
            base.StartWorking();

            // An item already in hand is adopted: a buoy or loose bait becomes _BuoyInHand or
            // _BaitInHand, sending the crewman to the basket or fridge first; bait blocks and any
            // other type are left untracked.
            if (AssignedCrewman.Hand.CurrentItem != null)
                switch (AssignedCrewman.Hand.CurrentItem.Type)
                {
                    case EntityType.HerringBaitBlock:
                    case EntityType.SardinesBaitBlock:
                        break;
                    case EntityType.Buoy:
                    {
                        _CrewmanHand[CrewmanHand.IsBuoyTaken] = true;
                        _BuoyInHand = AssignedCrewman.Hand.CurrentItem as Buoy;
                        break;
                    }
                    case EntityType.HerringBait:
                    case EntityType.SardinesBait:
                    case EntityType.SauryBait:
                    {
                        _CrewmanHand[CrewmanHand.IsBaitTaken] = true;
                        _BaitInHand = AssignedCrewman.Hand.CurrentItem as Bait.Bait;
                        break;
                    }
                }

            InitializeWaypoints();
            AttachToCrewmanEvents();
            
            // Reopens the subtask and points the destination at the console with walking cleared,
            // so WalkingCycle recomputes the route on its first pass.
            _SettingPotAside.CurrentStatus = Subtask.Status.Open;
            ResetDestination();
            _IsWalkingToDestination = false;
            // Each cycle polls every frame and acts only when its own WorldStates guard, station
            // and arrival checks all pass, which lets them run side by side without coordinating
            // directly.
            _WalkingCycleHandle = Timing.RunCoroutine(WalkingCycle());
            _CraneCycleHandle = Timing.RunCoroutine(CraneCycle());
            _CloseCrabPotCycleHandle = Timing.RunCoroutine(CloseCrabPotDoorCycle());
            _LowerLauncherCycleHandle = Timing.RunCoroutine(LowerLauncherCycle());
            _DismountBaitCycleHandle = Timing.RunCoroutine(DismountBaitCycle());
            _DismountBuoyCycleHandle = Timing.RunCoroutine(DismountBuoyCycle());
            _StoreBaitCycleHandle = Timing.RunCoroutine(StoreBaitCycle());
            _StoreBuoyCycleHandle = Timing.RunCoroutine(StoreBuoyCycle());

            // Seeds the crane steps: a pot already on the crane resumes at GoingToOrganizer, and
            // otherwise the crane starts by heading for the launcher whether or not it can pick
            // the pot yet.
            if (WorldStates.IsCrabPotOnCrane)
                _CraneNavigation[CraneWaypoint.GoingToOrganizer] = true;
            if (!WorldStates.IsCrabPotOnCrane && WorldStates.IsCraneAbleToPickCrabPotFromLauncher)
                _CraneNavigation[CraneWaypoint.GoingForCrabPotOnLauncher] = true;
            if (!WorldStates.IsCrabPotOnCrane && !WorldStates.IsCraneAbleToPickCrabPotFromLauncher)
                _CraneNavigation[CraneWaypoint.GoingForCrabPotOnLauncher] = true;
        }

        /// <summary>
        /// Returns in-progress subtasks to Open, pauses every work coroutine, drops anything held
        /// and clears all crane flags, so the next StartWorking rebuilds its state from WorldStates
        /// and the crewman's hand.
        /// </summary>
        protected internal override void StopWorking()
        {
            base.StopWorking();
            DetachFromCrewmanEvents();

            // The cast holds because Subtasks only ever contains _SettingPotAside.
            foreach (var subtask in Subtasks)
                if (subtask.CurrentStatus == Subtask.Status.InProgress)
                    ((Subtask) subtask).CurrentStatus = Subtask.Status.Open;

            Timing.PauseCoroutines(_WalkingCycleHandle);
            Timing.PauseCoroutines(_CraneCycleHandle);
            Timing.PauseCoroutines(_CloseCrabPotCycleHandle);
            Timing.PauseCoroutines(_LowerLauncherCycleHandle);
            Timing.PauseCoroutines(_DismountBaitCycleHandle);
            Timing.PauseCoroutines(_DismountBuoyCycleHandle);
            Timing.PauseCoroutines(_StoreBaitCycleHandle);
            Timing.PauseCoroutines(_StoreBuoyCycleHandle);
            Timing.PauseCoroutines(_PickupCoroutineHandle);
            
            // Anything held is dropped when work stops, and both hand flags and item references
            // are cleared so a later StartWorking reads the hand afresh.
            if (AssignedCrewman.Hand.CurrentItem != null)
            {
                _CrewmanHand[CrewmanHand.IsBaitTaken] = false;
                _CrewmanHand[CrewmanHand.IsBuoyTaken] = false;
                AssignedCrewman.Hand.Drop();
            }

            _BaitInHand = null;
            _BuoyInHand = null;

            // ToArray snapshots the pairs so the loop does not enumerate the dictionary it writes
            // to.
            foreach (var (key, _) in _CraneNavigation.ToArray())
                _CraneNavigation[key] = false;
        }

        /// <summary>
        /// Reports clean-up one second later through ActivateCleanUpAfterWhile instead of at once.
        /// </summary>
        protected internal override void StartCleanUp()
        {
            Timing.RunCoroutine(ActivateCleanUpAfterWhile());
        }

        private IEnumerator<float> ActivateCleanUpAfterWhile()
        {
            yield return Timing.WaitForSeconds(1f);
            NotifyCleanedUp();
        }
        #endregion

        #region Events' heandling

        /// <summary>
        /// Subscribed in StartWorking and removed in StopWorking, so the handlers fire only while a
        /// crewman works this assignment.
        /// </summary>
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
        /// Apart from StartWorking, this is the only place the walking flag drops back to false,
        /// which unblocks the station cycles and WalkingCycle's next route choice.
        /// </summary>
        private void CrewmanOnDestinationReached(object sender, Crewman.DestinationReachedArgs args)
        {
            _IsWalkingToDestination = false;
        }

        private void CrewmanOnDestinationChanged(object sender, Crewman.DestinationChangedArgs args)
        {
            
        }
        #endregion
        
        /// <summary>
        /// Moves the crane head one step toward target per call; callers invoke it every frame, and
        /// onTargetReached runs only once the crane has arrived.
        /// </summary>
        private void CraneTranslation(Vector3 target, Action onTargetReached)
        {
            var returnedSpeed = _Crane.MoveTowardPosition(target);

            // Zero returned speed means the crane has stopped; the Unlocked check keeps the step
            // from advancing while crane input is locked.
            if (returnedSpeed.magnitude < Mathf.Epsilon 
                && ((Crane)_Crane).InputState == Crane.InputStatus.Unlocked)
            {
                // Mathf.Epsilon is the smallest positive float, so the head must sit essentially
                // on the target for the step to advance.
                if (Vector3.Distance(_Crane.HeadPosition, target) < Mathf.Epsilon)
                {
                    onTargetReached?.Invoke();
                }
            }
        }
        
        /// <summary>
        /// The crewman's InteractionDistance is the arrival radius: with a radius of 2, standing
        /// 1.5 units from the waypoint counts as arrived.
        /// </summary>
        private bool ReachedDestination()
        {
            return Vector3.Distance(AssignedCrewman.Position, _NavigationWaypoints[_CurrentDestination].Position) < AssignedCrewman.InteractionDistance;
        }
        
        private bool IsWalkingToDestination()
        {
            return _IsWalkingToDestination;
        }

        /// <summary>
        /// True when the current station is either console entry; both map to the same Console
        /// waypoint.
        /// </summary>
        private bool ReachedProperDestination()
        {
            return _CurrentDestination == DestinationsOrder.Crane_Controls || _CurrentDestination == DestinationsOrder.Console_CraneControls;
        }

        #region Cycles
        /// <summary>
        /// Lowers the launcher when the crane cannot pick the pot directly, the launcher is still
        /// up and the sorting table is closed, and only while the crewman stands at the lever,
        /// which WalkingCycle chooses first in that state. TryLower is retried each frame until
        /// IsLauncherLowered turns true.
        /// </summary>
        private IEnumerator<float> LowerLauncherCycle()
        {
            while (true)
            {
                if (WorldStates.IsCrabPotOnLauncher && !WorldStates.IsCraneAbleToPickCrabPotFromLauncher && !WorldStates.IsLauncherLowered && WorldStates.IsSortingTableClosed)
                {
                     if (!_IsWalkingToDestination            &&
                         _CurrentDestination == DestinationsOrder.Launcher_Lever &&
                         Vector3.Distance(AssignedCrewman.Position, _NavigationWaypoints[_CurrentDestination].Position) <
                         AssignedCrewman.InteractionDistance)
                         _Launcher.TryLower();
                }
                
                yield return Timing.WaitForOneFrame;
            }
        }
        
        /// <summary>
        /// Takes the buoy off a pot on the lowered launcher once the crewman stands at the pot; the
        /// grabbed buoy then turns WalkingCycle toward the basket.
        /// </summary>
        private IEnumerator<float> DismountBuoyCycle()
        {
            while (true)
            {
                if (WorldStates.IsCrabPotOnLauncher && WorldStates.IsLauncherLowered && WorldStates.IsCrabPotWithBuoy)
                {
                    // Taking Buoy from pot.
                    if (!_IsWalkingToDestination            &&
                         _CurrentDestination == DestinationsOrder.Pot_DismountBuoy &&
                         Vector3.Distance(AssignedCrewman.Position, _NavigationWaypoints[_CurrentDestination].Position) <
                         AssignedCrewman.InteractionDistance)
                    {
                        // The buoy reference is read before TryRemoveBuoy, so the same object can
                        // be put in the crewman's hand after removal.
                        _BuoyInHand = ((CrabPot.CrabPot) _Launcher.CurrentLaunchable).Buoy;

                        if (((ITaskManageableCrabPot) _Launcher.CurrentLaunchable).TryRemoveBuoy())
                        {
                            AssignedCrewman.Hand.Grab(_BuoyInHand);
                        }
                    }
                }
                
                yield return Timing.WaitForOneFrame;
            }
        }
        
        /// <summary>
        /// TryPutItem is the last operand of &amp;&amp;, so the fridge is only asked once the
        /// crewman stands idle at it; on success the hand is emptied and _BaitInHand cleared,
        /// letting WalkingCycle fall back to pot or console stations.
        /// </summary>
        private IEnumerator<float> StoreBaitCycle()
        {
            while (true)
            {
                if (_BaitInHand != null)
                {
                    if (!_IsWalkingToDestination            &&
                         _CurrentDestination == DestinationsOrder.Fridge &&
                         Vector3.Distance(AssignedCrewman.Position, _NavigationWaypoints[_CurrentDestination].Position) <
                         AssignedCrewman.InteractionDistance && _Fridge.TryPutItem(_BaitInHand))
                    {
                        if (AssignedCrewman.Hand.CurrentItem != null)
                            AssignedCrewman.Drop();

                        _BaitInHand = null;
                    }
                }
                
                yield return Timing.WaitForOneFrame;
            }
        }
        
        /// <summary>
        /// Same pattern as StoreBaitCycle, for the buoy and the basket.
        /// </summary>
        private IEnumerator<float> StoreBuoyCycle()
        {
            while (true)
            {
                if (_BuoyInHand != null)
                {
                    if (!_IsWalkingToDestination            &&
                         _CurrentDestination == DestinationsOrder.BuoyBasket &&
                         Vector3.Distance(AssignedCrewman.Position, _NavigationWaypoints[_CurrentDestination].Position) <
                         AssignedCrewman.InteractionDistance && _Basket.TryPutItem(_BuoyInHand))
                    {
                        if (AssignedCrewman.Hand.CurrentItem != null)
                            AssignedCrewman.Drop();
                        
                        _BuoyInHand = null;
                    }
                }
                
                yield return Timing.WaitForOneFrame;
            }
        }
        
        /// <summary>
        /// At the pot, a closed door is opened first and this coroutine then waits two seconds
        /// before checking again; once the door reads open, the bait is read from the pot, removed
        /// and grabbed, which turns WalkingCycle toward the fridge.
        /// </summary>
        private IEnumerator<float> DismountBaitCycle()
        {
            while (true)
            {
                if (WorldStates.IsCrabPotOnLauncher && WorldStates.IsLauncherLowered && WorldStates.IsCrabPotWithBait)
                {
                    if (!_IsWalkingToDestination                                               &&
                         _CurrentDestination == DestinationsOrder.Pot_DismountBait             &&
                         Vector3.Distance(AssignedCrewman.Position, _NavigationWaypoints[_CurrentDestination].Position) <
                         AssignedCrewman.InteractionDistance)
                    {
                        if (WorldStates.IsCrabPotDoorClose)
                        {
                            ((ITaskManageableCrabPot) _Launcher.CurrentLaunchable).TryOpenDoor();
                            yield return Timing.WaitForSeconds(2f);
                        }
                        else
                        {
                            _BaitInHand = ((CrabPot.CrabPot) _Launcher.CurrentLaunchable).Bait;
                            if (((ITaskManageableCrabPot) _Launcher.CurrentLaunchable).TryRemoveBait())
                            {
                                AssignedCrewman.Hand.Grab(_BaitInHand);
                            }
                        }
                    }
                }
                
                yield return Timing.WaitForOneFrame;
            }
        }

        /// <summary>
        /// Runs only once the pot holds no bait, so the door is not shut while DismountBaitCycle
        /// still needs it open; TryCloseDoor repeats each frame until IsCrabPotDoorOpen clears.
        /// </summary>
        private IEnumerator<float> CloseCrabPotDoorCycle()
        {
            while (true)
            {
                if (WorldStates.IsCrabPotOnLauncher && WorldStates.IsLauncherLowered && WorldStates.IsCrabPotDoorOpen && !WorldStates.IsCrabPotWithBait)
                {
                    if (!_IsWalkingToDestination                                               &&
                         _CurrentDestination == DestinationsOrder.Pot_CloseDoor                &&
                         Vector3.Distance(AssignedCrewman.Position, _NavigationWaypoints[_CurrentDestination].Position) <
                         AssignedCrewman.InteractionDistance)
                    {
                        ((ITaskManageableCrabPot) _Launcher.CurrentLaunchable).TryCloseDoor();
                    }
                }
                
                yield return Timing.WaitForOneFrame;
            }
        }

        /// <summary>
        /// Started after the crane attaches the pot; it waits for the crane to lift, then moves the
        /// crane flags from the pickup step to the organizer leg.
        /// </summary>
        private IEnumerator<float> PickupCoroutine(ILaunchable launchable)
        {
            // Polls once per frame, so the pot is taken off the launcher only after the crane
            // reports MovingUp.
            while (_Crane.CurrentState != Crane.WorldState.MovingUp)
                yield return Timing.WaitForOneFrame;

            if (_Crane.CurrentState == Crane.WorldState.MovingUp)
            {
                // Removes the pot from the launcher before switching the crane to
                // GoingToOrganizer.
                _Launcher.TryTake(out launchable);

                _CraneNavigation[CraneWaypoint.PickingCrabPotFromLauncher] = false;
                _CraneNavigation[CraneWaypoint.GoingToOrganizer] = true;
            }
            else
            {
                throw new ArgumentException("[CRANE]: Wrong world state after picking a Crab Pot. - " + _Crane.CurrentState);
            }
        }
        /// <summary>
        /// Moves the crane only when there is crane work (a pickable pot on the launcher, a pot on
        /// the crane, or a pending return with the launcher empty), the player is not controlling
        /// the crane, and the crewman stands idle at the console. The flags then select launcher
        /// approach, attach, organizer approach, lowering or return to the default safe spot.
        /// </summary>
        private IEnumerator<float> CraneCycle()
        {
            while (true)
            {
                if (WorldStates.IsCrabPotOnLauncher && WorldStates.IsCraneAbleToPickCrabPotFromLauncher || WorldStates.IsCrabPotOnCrane ||
                    !WorldStates.IsCrabPotOnLauncher && _CraneNavigation[CraneWaypoint.ReturningToSafeSpot])
                {
                    if (!WorldStates.IsCraneControlledByPlayer && !IsWalkingToDestination() &&
                        ReachedProperDestination() && ReachedDestination())
                    {
                        // Pot still on the launcher: approach the launcher safe spot, then attach
                        // and start PickupCoroutine.
                        if (WorldStates.IsCrabPotOnLauncher && !WorldStates.IsCrabPotOnCrane)
                        {
                            _CraneNavigation[CraneWaypoint.IsCraneInSafeSpot] = false;
                            {
                                if (!WorldStates.IsCrabPotOnCrane)
                                {
                                    // Both steps target the same LauncherSafeSpot; the first only
                                    // flips flags on arrival, and the second attaches on a later
                                    // arrival check.
                                    if (_CraneNavigation[CraneWaypoint.GoingForCrabPotOnLauncher])
                                    {
                                        void NextStepAction()
                                        {
                                            _CraneNavigation[CraneWaypoint.GoingForCrabPotOnLauncher] = false;
                                            _CraneNavigation[CraneWaypoint.PickingCrabPotFromLauncher] = true;
                                        }

                                        CraneTranslation(_NavigationWaypoints[DestinationsOrder.LauncherSafeSpot].Position, NextStepAction);
                                    }
                                    else if (_CraneNavigation[CraneWaypoint.PickingCrabPotFromLauncher])
                                    {
                                        void PickupAction()
                                        {
                                            ILaunchable launchable = _Launcher.CurrentLaunchable;

                                            // If TryToAttachObject returns false nothing changes,
                                            // so the attach is tried again on a later frame while
                                            // the head stays at the spot.
                                            if (_Crane.TryToAttachObject((ICraneAttachable) launchable))
                                            {
                                                // Try pick up the object.
                                                _PickupCoroutineHandle = Timing.RunCoroutine(PickupCoroutine(launchable));
                                            }
                                        }

                                        CraneTranslation(_NavigationWaypoints[DestinationsOrder.LauncherSafeSpot].Position, PickupAction);
                                    }
                                }
                            }
                        }
                        else if (WorldStates.IsCrabPotOnCrane)
                        {
                            // Pot on the crane: move to the organizer safe spot, then lower it
                            // there.
                            if (_CraneNavigation[CraneWaypoint.GoingToOrganizer])
                            {
                                void NextStepAction()
                                {
                                    _CraneNavigation[CraneWaypoint.GoingToOrganizer] = false;
                                    _CraneNavigation[CraneWaypoint.LoweringToOrganizer] = true;
                                }

                                CraneTranslation(_NavigationWaypoints[DestinationsOrder.OrganizerSafeSpot].Position, NextStepAction);
                            }
                            else if (_CraneNavigation[CraneWaypoint.LoweringToOrganizer])
                            {
                                // Lowering goes ahead only if the player is more than
                                // dangerDistance (2 units) from every organizer slot; a player 1.5
                                // units from any slot sets areToCloseToAnySlot false and adds a
                                // PlayerOnTheWay blocker instead.
                                const float dangerDistance = 2;
                                bool areToCloseToAnySlot = true;

                                // Completes the drop: raises GoingForCrabPotOnLauncher for the
                                // next pot and ReturningToSafeSpot, detaches the pot and lifts the
                                // PlayerOnTheWay blocker.
                                void NextStepAction()
                                {
                                    _CraneNavigation[CraneWaypoint.GoingForCrabPotOnLauncher] = true;
                                    _CraneNavigation[CraneWaypoint.LoweringToOrganizer] = false;
                                    _CraneNavigation[CraneWaypoint.ReturningToSafeSpot] = true;
                                    
                                    _Crane.DetachObject();
                                    _SettingPotAside.RemoveBlocker(Subtask.BlockerType.PlayerOnTheWay);
                                }

                                // Distances are taken on the XZ plane, so a player under or over a
                                // slot still counts as near it.
                                foreach (ObjectOrganizerSlot slot in _ObjectOrganizer.Slots)
                                {
                                    Vector2 playerPositionXZ = new Vector2(WorldStates.PlayerPosition.x, WorldStates.PlayerPosition.z);
                                    Vector2 organizerSlotPositionXZ = new Vector2(slot.Position.x, slot.Position.z);
                                    
                                    if(Vector2.Distance(playerPositionXZ, organizerSlotPositionXZ) <= 
                                            dangerDistance)
                                    {
                                        areToCloseToAnySlot = false;
                                        break;
                                    }
                                }

                                if (areToCloseToAnySlot)
                                {
                                    _SettingPotAside.CurrentStatus = Subtask.Status.Completed;
                                    // The subtask is marked completed before NextStepAction
                                    // detaches the pot.
                                    NextStepAction();
                                }
                                else
                                {
                                    _SettingPotAside.AddBlocker(Subtask.BlockerType.PlayerOnTheWay);
                                }
                            }
                        }
                        else if (_CraneNavigation[CraneWaypoint.ReturningToSafeSpot])
                        {
                            // Reached with no pot on launcher or crane and a return pending: drive
                            // back to the default safe spot, then clear the flag.
                            void NextStepAction()
                            {
                                _CraneNavigation[CraneWaypoint.ReturningToSafeSpot] = false;
                            }

                            CraneTranslation(_NavigationWaypoints[DestinationsOrder.DefaultSafeSpot].Position, NextStepAction);
                        }
                        else
                        {
                            void NextStepAction()
                            {
                                _CraneNavigation[CraneWaypoint.IsCraneInSafeSpot] = true;
                            }
                            CraneTranslation(_NavigationWaypoints[DestinationsOrder.DefaultSafeSpot].Position, NextStepAction);
                        }
                    }
                }

                yield return Timing.WaitForOneFrame;
            }
        }
        #endregion
            
            
        /// <summary>
        /// Chooses one station each time the crewman is idle. It defaults to the console; if the
        /// crane cannot pick from the launcher, it picks the lever, then buoy, bait or door at the
        /// pot in that order; a held buoy or bait overrides with the basket or fridge; a pot on the
        /// crane overrides everything with the console. Example: launcher lowered, pot with bait
        /// but no buoy, empty hands gives Pot_DismountBait.
        /// </summary>
        private IEnumerator<float> WalkingCycle()
        {
            while (true)
            {
                if (!_IsWalkingToDestination)
                {
                    // Default where crewman will end up at the end of the assignment. 
                    DestinationsOrder currentDesignatedDestination = DestinationsOrder.Console_CraneControls;

                    if (!WorldStates.IsCraneAbleToPickCrabPotFromLauncher)
                    {
                        if (!WorldStates.IsLauncherLowered)
                            currentDesignatedDestination = DestinationsOrder.Launcher_Lever;
                        else if (WorldStates.IsCrabPotWithBuoy)
                            currentDesignatedDestination = DestinationsOrder.Pot_DismountBuoy;
                        else if (WorldStates.IsCrabPotWithBait)
                            currentDesignatedDestination = DestinationsOrder.Pot_DismountBait;
                        else
                            currentDesignatedDestination = DestinationsOrder.Pot_CloseDoor;
                    }

                    if (_BuoyInHand != null)
                    {
                        currentDesignatedDestination = DestinationsOrder.BuoyBasket;
                    }
                    else if (_BaitInHand != null)
                    {
                        currentDesignatedDestination = DestinationsOrder.Fridge;
                    }
                    
                    if (WorldStates.IsCrabPotOnCrane)
                    {
                        currentDesignatedDestination = DestinationsOrder.Console_CraneControls;
                    }

                    // A new walk is issued when the choice changed or the crewman is beyond
                    // InteractionDistance of the current station. Switching between entries that
                    // share a waypoint, such as Pot_DismountBuoy to Pot_DismountBait, still sets
                    // the walking flag and waits for DestinationReached.
                    if (_CurrentDestination != currentDesignatedDestination ||
                        Vector3.Distance(AssignedCrewman.Position, _NavigationWaypoints[_CurrentDestination].Position) >
                        AssignedCrewman.InteractionDistance)
                    {
                        _CurrentDestination = currentDesignatedDestination;

                        // Only the waypoint position is handed to the crewman; arrival comes back
                        // through the DestinationReached handler.
                        AssignedCrewman.SetWalkDestination(_NavigationWaypoints[_CurrentDestination].Position);

                        _IsWalkingToDestination = true;
                    }
                }

                yield return Timing.WaitForOneFrame;
            }
        }
        #region Helpers

        /// <summary>
        /// Each frame mirrors WorldStates into _SettingPotAside: a Broken blocker while the crane
        /// is broken and the subtask is not completed, removed again once it works; InProgress
        /// while a pot sits on the launcher; the WrongState blocker removed while a pot is on
        /// launcher or crane; and Completed once the crane flags reach LoweringToOrganizer.
        /// </summary>
        private IEnumerator<float> SubtasksProgressCycle()
        {
            while (true)
            {
                if (WorldStates.IsCraneBroken)
                {
                    if (_SettingPotAside.CurrentStatus != Subtask.Status.Completed)
                       _SettingPotAside.AddBlocker(Subtask.BlockerType.Broken);
                }
                else
                {
                    _SettingPotAside.RemoveBlocker(Subtask.BlockerType.Broken);
                }
                
                if (IsAvailable && !WorldStates.IsCraneBroken)
                {
                    if (WorldStates.IsCrabPotOnLauncher)
                    {
                        _SettingPotAside.CurrentStatus = Subtask.Status.InProgress;
                    }
                    else if(!WorldStates.IsCrabPotOnCrane)
                    {
                        _SettingPotAside.AddBlocker(Subtask.BlockerType.WrongState);
                    }

                    if (WorldStates.IsCrabPotOnLauncher || WorldStates.IsCrabPotOnCrane)
                    {
                        _SettingPotAside.RemoveBlocker(Subtask.BlockerType.WrongState);
                    }

                    if (_CraneNavigation[CraneWaypoint.LoweringToOrganizer])
                    {
                        _SettingPotAside.CurrentStatus = Subtask.Status.Completed;
                    }
                }
                
                yield return Timing.WaitForOneFrame;
            }
        }
        
        private void ResetDestination()
        {
            _CurrentDestination = DestinationsOrder.Console_CraneControls;
        }
        
        /// <summary>
        /// After a load, the crane flags restart from GoingForCrabPotOnLauncher and any pickup
        /// coroutine is killed, so crane work resumes from the launcher approach instead of
        /// whatever step the flags held.
        /// </summary>
        private void OnSaveLoaded(object sender, EventArgs args)
        {
            _CraneNavigation = new Dictionary<CraneWaypoint, bool>
            {
                {CraneWaypoint.IsCraneInSafeSpot,             false},
                {CraneWaypoint.GoingForCrabPotOnLauncher,     false},
                {CraneWaypoint.PickingCrabPotFromLauncher,    false},
                {CraneWaypoint.ReturningWithCrabPot,          false},
                {CraneWaypoint.GoingToOrganizer,              false},
                {CraneWaypoint.LoweringToOrganizer,           false},
                {CraneWaypoint.ReturningToSafeSpot,           false},
            };
            _CraneNavigation[CraneWaypoint.GoingForCrabPotOnLauncher] = true;
            
            Timing.KillCoroutines(_PickupCoroutineHandle);
        }

        /// <summary>
        /// Resolves waypoints on every StartWorking; Default and both console entries map to the
        /// console, and the three pot entries share the launcher waypoint.
        /// </summary>
        private void InitializeWaypoints()
        {
            _NavigationWaypoints = new Dictionary<DestinationsOrder, NavigationWaypoint>
            {
                {DestinationsOrder.Default,                  _NavigationSystem.GetWaypoint(WaypointType.Console)},
                {DestinationsOrder.Console_CraneControls,    _NavigationSystem.GetWaypoint(WaypointType.Console)},
                {DestinationsOrder.Crane_Controls,           _NavigationSystem.GetWaypoint(WaypointType.Console)},
                {DestinationsOrder.LauncherSafeSpot,         _NavigationSystem.GetWaypoint(WaypointType.LauncherCraneSafeSpot)},
                {DestinationsOrder.DefaultSafeSpot,          _NavigationSystem.GetWaypoint(WaypointType.DefaultCraneSafeSpot)},
                {DestinationsOrder.OrganizerSafeSpot,        _NavigationSystem.GetWaypoint(WaypointType.OrganizerCraneSafeSpot)},
                {DestinationsOrder.Pot_CloseDoor,            _NavigationSystem.GetWaypoint(WaypointType.Launcher)},
                {DestinationsOrder.Pot_DismountBait,         _NavigationSystem.GetWaypoint(WaypointType.Launcher)},
                {DestinationsOrder.Pot_DismountBuoy,         _NavigationSystem.GetWaypoint(WaypointType.Launcher)},
                {DestinationsOrder.BuoyBasket,               _NavigationSystem.GetWaypoint(WaypointType.Basket)},
                {DestinationsOrder.Fridge,                   _NavigationSystem.GetWaypoint(WaypointType.Fridge)},
                {DestinationsOrder.Launcher_Lever,           _NavigationSystem.GetWaypoint(WaypointType.LauncherButtons)}
            };
        }
        
        #endregion
        
        #endregion
	}
}
