/*
 * Runs the crab-pot throwing assignment for the assigned crewman through per-frame MEC coroutines
 * that read shared WorldStates flags. WalkingCycle chooses a console waypoint and sends the
 * crewman there. ThrowingPotCycle, once the crewman stands idle within InteractionDistance, asks
 * the launcher to rise or lower, while SubtasksProgressCycle turns the same flags into blockers
 * and statuses on the two subtasks. The cycles coordinate through _CurrentDestination and
 * _IsWalkingToDestination, which is set when a walk is ordered and cleared by the crewman's
 * DestinationReached event.
 */
using System;
using System.Collections.Generic;
using Sellaro.DeadliestCatch.Gameplay.Navigation;
using MEC;
using MessagePack;
using UnityEngine;
using Zenject;
using JetBrains.Annotations;
using Sirenix.OdinInspector;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    /// <summary>
    /// With true, MessagePack keys members by name; IgnoreMember fields are left out of serialized
    /// data.
    /// </summary>
    [MessagePackObject(true)]
    public sealed class ThrowCrabPot : Assignment
    {
        [Inject, UsedImplicitly, IgnoreMember] 
        private ITaskManageableLauncher _Launcher;

        [Inject, UsedImplicitly, IgnoreMember] 
        private NavigationSystem _NavigationSystem;

        [IgnoreMember]
        private CoroutineHandle _WalkingCycleHandle;
        [IgnoreMember]
        private CoroutineHandle _ThrowingPotHandle;
        [IgnoreMember]
        private CoroutineHandle _SubtasksProgressHandle;

        [ShowInInspector]
        private bool _IsWalkingToDestination = false;
        private bool _WaitForOrder = false;
        [IgnoreMember]
        private List<Subtask> _Subtasks;
        [ShowInInspector, IgnoreMember]
        private Dictionary<DestinationsOrder, NavigationWaypoint> _NavigationWaypoints;
        [IgnoreMember] 
        private Subtask _PrepareToLaunch = new Subtask();
        [IgnoreMember]
        private Subtask _LaunchAndReturn = new Subtask();

        /// <summary>
        /// Stored as the enum member's name, so renaming a DestinationsOrder member changes how
        /// saved data is read.
        /// </summary>
        [ShowInInspector, MessagePackFormatter(typeof(MessagePack.Formatters.EnumAsStringFormatter<DestinationsOrder>))]
        private DestinationsOrder _CurrentDestination = DestinationsOrder.Console_ThrowPot;
        
        [Serializable]
        private enum DestinationsOrder
        {
            Default,
            Console_ThrowPot,
            Launcher_ThrowPot,
            Console_LowerLauncher,
            Launcher_Lower
        }

        public override Assignments Type => Assignments.ThrowCrabPot;
        /// <summary>
        /// True when a pot waits to be thrown, or the launcher still needs cleaning or is raised.
        /// For example, thrown and not cleaned gives true, while thrown, cleaned and not raised
        /// gives false.
        /// </summary>
        public override bool IsAvailable => (WorldStates.IsLauncherCrabPotReadyToThrow && !WorldStates.IsLauncherCrabPotThrown) ||
                                            (!WorldStates.IsLauncherCleaned || WorldStates.IsLauncherRaised);
        public override IReadOnlyList<ISubtask> Subtasks
        {
            get
            {
                // Built once over the two subtask fields, so StopWorking's cast back to Subtask
                // holds for every entry.
                _Subtasks ??= new List<Subtask>()
                {
                    _PrepareToLaunch,
                    _LaunchAndReturn
                };
                return _Subtasks.AsReadOnly();
            }
        }

        protected internal override void AddListeners()
        {
            // Progress tracking runs from AddListeners to RemoveListeners, independently of
            // StartWorking and StopWorking, so blockers keep updating while no crewman works.
            _SubtasksProgressHandle = Timing.RunCoroutine(SubtasksProgressCycle());
        }

        protected internal override void RemoveListeners()
        {
            if (_SubtasksProgressHandle.IsRunning)
            {
                _SubtasksProgressHandle.IsRunning = false;
            }
        }

        protected internal override void StartWorking()
        {
            base.StartWorking();

            // Waypoints must exist before the coroutines start, as both the walking and throwing
            // cycles index _NavigationWaypoints on their first frame.
            InitializeWaypoints();
            AttachToCrewmanEvents();
            _PrepareToLaunch.CurrentStatus = Subtask.Status.Open;
            _LaunchAndReturn.CurrentStatus = Subtask.Status.Open;
            // Each start begins at Console_ThrowPot with no walk pending, so WalkingCycle issues a
            // fresh walk order on its first frame when one is needed.
            ResetDestination();
            _IsWalkingToDestination = false;
            _WalkingCycleHandle = Timing.RunCoroutine(WalkingCycle());
            _ThrowingPotHandle = Timing.RunCoroutine(ThrowingPotCycle());
        }
        protected internal override void StopWorking()
        {
            base.StopWorking();
            
            DetachFromCrewmanEvents();

            // Subtasks left InProgress return to Open; Completed ones stay completed.
            foreach (var subtask in Subtasks)
            {
                if (subtask.CurrentStatus == Subtask.Status.InProgress)
                {
                    ((Subtask)subtask).CurrentStatus = Subtask.Status.Open;
                }
            }
            
            // Coroutines are paused, not killed; StartWorking later runs new ones and assigns new
            // handles.
            Timing.PauseCoroutines(_WalkingCycleHandle);
            Timing.PauseCoroutines(_ThrowingPotHandle);
        }

        protected internal override void StartCleanUp()
        {
	        Timing.RunCoroutine(FinishCleaningUp());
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
        /// Clearing the flag lets WalkingCycle choose the next destination and ThrowingPotCycle act
        /// at the current one.
        /// </summary>
        private void CrewmanOnDestinationReached(object sender, Crewman.DestinationReachedArgs args)
        {
            _IsWalkingToDestination = false;
        }
        private void CrewmanOnDestinationChanged(object sender, Crewman.DestinationChangedArgs args)
        {
        }

        private IEnumerator<float> ThrowingPotCycle()
        {
            while (true)
            {
                // && binds before ||, so this reads (ready and not thrown) or not cleaned.
                if (WorldStates.IsLauncherCrabPotReadyToThrow && !WorldStates.IsLauncherCrabPotThrown || !WorldStates.IsLauncherCleaned)
                {
	                // Acts only once the crewman has stopped walking and stands strictly closer
	                // than InteractionDistance to the waypoint; for example, distance 1.2 with
	                // reach 1.5 passes, but 2.0 does not.
	                if(!_IsWalkingToDestination && Vector3.Distance(AssignedCrewman.Position, _NavigationWaypoints[_CurrentDestination].Position) < AssignedCrewman.InteractionDistance)
	                {		                
	                	if ((_CurrentDestination == DestinationsOrder.Console_ThrowPot || _CurrentDestination == DestinationsOrder.Launcher_ThrowPot))
	                	{
	                		if (WorldStates.IsLauncherCrabPotReadyToThrow && !WorldStates.IsLauncherCrabPotThrown)
	                		{
	                			// Skipping while the launcher moves keeps this per-frame loop from
	                			// issuing TryRise or TryLower again mid-motion.
	                			if(!_Launcher.IsMoving)
	                			{
	                				_Launcher.TryRise(); 
	                			}	                		
	                		}
	                	}
	                	
	                	if((_CurrentDestination == DestinationsOrder.Console_LowerLauncher || _CurrentDestination == DestinationsOrder.Launcher_Lower) )
	                	{
	                		if(!WorldStates.IsLauncherCleaned && !_Launcher.IsMoving)
	                		{
	                			_Launcher.TryLower();
	                		}
	                	}
	                }
                }
                yield return Timing.WaitForOneFrame;
            }
        }
        private IEnumerator<float> WalkingCycle()
        {
            while (true)
            {
                if (!_IsWalkingToDestination)
                {
	                // Only Console_* destinations are chosen here. A pot waiting to be thrown wins
	                // over lowering, and anything else falls back to Console_ThrowPot.
	                DestinationsOrder destinationToSet = DestinationsOrder.Console_ThrowPot;
	                if (WorldStates.IsLauncherCrabPotReadyToThrow && !WorldStates.IsLauncherCrabPotThrown)
	                {
		                destinationToSet = DestinationsOrder.Console_ThrowPot;
	                }
	                else if (!WorldStates.IsLauncherCleaned && WorldStates.IsLauncherCrabPotThrown)
	                {
		                destinationToSet = DestinationsOrder.Console_LowerLauncher;
	                }
	                else
	                {
		                destinationToSet = DestinationsOrder.Console_ThrowPot;
	                }
	                
	                // A walk is ordered when the destination changes or the crewman has drifted
	                // beyond reach; for example, the same destination 3.0 away with reach 1.5
	                // sends it walking back.
	                if (_CurrentDestination != destinationToSet || Vector3.Distance(AssignedCrewman.Position, _NavigationWaypoints[_CurrentDestination].Position) > AssignedCrewman.InteractionDistance)
	                {
	                	_CurrentDestination = destinationToSet;
	                	AssignedCrewman.SetWalkDestination(_NavigationWaypoints[_CurrentDestination].Position);
	                	// Blocks further walk orders and all launcher actions until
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
                // Blockers are re-evaluated every frame, so AddBlocker and RemoveBlocker are
                // called repeatedly with the same type.
                if (WorldStates.IsLauncherBroken)
                {
                    _PrepareToLaunch.AddBlocker(Subtask.BlockerType.Broken);
                    _LaunchAndReturn.AddBlocker(Subtask.BlockerType.Broken);
                }
                else
                {
                    _PrepareToLaunch.RemoveBlocker(Subtask.BlockerType.Broken);
                    _LaunchAndReturn.RemoveBlocker(Subtask.BlockerType.Broken);
                }

                // WrongState is added only while PrepareToLaunch is unfinished. Once the pot is
                // back on the launcher after a completed launch, PrepareToLaunch is marked
                // completed too.
                if (!WorldStates.IsCrabPotOnLauncher)
                {
                    if (_PrepareToLaunch.CurrentStatus != Subtask.Status.Completed)
                    {
                        _PrepareToLaunch.AddBlocker(Subtask.BlockerType.WrongState);
                    }
                }
                else
                {
                    _PrepareToLaunch.RemoveBlocker(Subtask.BlockerType.WrongState);
                    if (_LaunchAndReturn.CurrentStatus == Subtask.Status.Completed)
                    {
                        _PrepareToLaunch.CurrentStatus = Subtask.Status.Completed;
                    }
                }

                // Standing idle at the throw console completes preparation and starts the launch
                // subtask; elsewhere, preparation counts as in progress. Both in-progress writes
                // need IsAvailable.
                if (WorldStates.IsLauncherCrabPotReadyToThrow && !WorldStates.IsLauncherCrabPotThrown)
                {
                    if (_CurrentDestination == DestinationsOrder.Console_ThrowPot && !_IsWalkingToDestination)
                    {
                        _PrepareToLaunch.CurrentStatus = Subtask.Status.Completed;
                        
                        if (IsAvailable)
                        {
                            _LaunchAndReturn.CurrentStatus = Subtask.Status.InProgress;
                        }
                    }
                    else
                    {
                        if (IsAvailable)
                        {
                            _PrepareToLaunch.CurrentStatus = Subtask.Status.InProgress;
                        }
                    }
                }
                
                // Checked last, so a thrown pot with the launcher centered overrides any status
                // set above in the same frame.
                if (WorldStates.IsLauncherCrabPotThrown && WorldStates.IsLauncherCentered)
                {
                    _PrepareToLaunch.CurrentStatus = Subtask.Status.Completed;
                    _LaunchAndReturn.CurrentStatus = Subtask.Status.Completed;
                }
                
                yield return Timing.WaitForOneFrame;
            }
        }
        
        private IEnumerator<float> FinishCleaningUp()
        {
            // Fixed one-second delay before NotifyCleanedUp reports the assignment cleaned up.
            yield return Timing.WaitForSeconds(1.0f);
            
            NotifyCleanedUp();
        }
        
        private void ResetDestination()
        {
	        _CurrentDestination = DestinationsOrder.Console_ThrowPot;
        }
        /// <summary>
        /// Console_ThrowPot, Console_LowerLauncher and Default share the Console waypoint; the two
        /// Launcher_* keys share LauncherButtons.
        /// </summary>
        private void InitializeWaypoints()
        {
            _NavigationWaypoints = new Dictionary<DestinationsOrder, NavigationWaypoint>()
            {
	            {DestinationsOrder.Default, _NavigationSystem.GetWaypoint(WaypointType.Console)},
	            {DestinationsOrder.Launcher_ThrowPot, _NavigationSystem.GetWaypoint(WaypointType.LauncherButtons)},
	            {DestinationsOrder.Console_ThrowPot, _NavigationSystem.GetWaypoint(WaypointType.Console)},
	            {DestinationsOrder.Launcher_Lower, _NavigationSystem.GetWaypoint(WaypointType.LauncherButtons)},
	            {DestinationsOrder.Console_LowerLauncher, _NavigationSystem.GetWaypoint(WaypointType.Console)}
            };
        }
    }
}
