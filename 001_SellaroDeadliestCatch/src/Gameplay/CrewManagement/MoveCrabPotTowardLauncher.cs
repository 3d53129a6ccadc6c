/*
 * Drives one crewman and the deck crane through a crab pot cycle: the crane carries a pot from the
 * storage organizer onto the launcher, then the crewman opens the pot door, opens the sorting
 * table, spills the crabs, closes the table and raises the winch hook. StartWorking builds the
 * waypoints, subscribes to crewman events and starts seven per-frame MEC coroutines. WalkingCycle
 * alone chooses _CurrentDestination and sets _IsWalkingToDestination, which DestinationReached
 * clears. Each action cycle acts only when the crewman has stopped at its own destination within
 * interaction distance. CraneCycle steps through the _CraneNavigation flags via CraneTranslation
 * callbacks, while SubtasksProgressCycle, running from AddListeners to RemoveListeners, maps world
 * state onto the two subtasks.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using MEC;
using MessagePack;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Navigation;
using Sellaro.DeadliestCatch.ItemOrganization;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;
using static Sellaro.DeadliestCatch.Gameplay.CrewManagement.MoveCrabPotTowardLauncher.CraneWaypoint;
using static Sellaro.DeadliestCatch.Gameplay.CrewManagement.MoveCrabPotTowardLauncher.DestinationsOrder;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
	public sealed class MoveCrabPotTowardLauncher : Assignment
	{
		// Dependencies --------------------------------------------------

		[Inject, UsedImplicitly, IgnoreMember]
		private ITaskManageableWinch _Winch;

		/// <summary>
		/// IgnoreMember excludes these injected services from MessagePack serialization.
		/// </summary>
		[Inject, UsedImplicitly, IgnoreMember]
		private ITaskManageableSortingTable _SortingTable;

		[Inject, UsedImplicitly] private ITaskManageableCrane _Crane;
		[Inject, UsedImplicitly] private ObjectOrganizer _CrabPotOrganizer;
		[Inject, UsedImplicitly] private ITaskManageableLauncher _Launcher;
		[Inject, UsedImplicitly] private NavigationSystem _NavigationSystem;

		// Data -----------------------------------------------------------

		[IgnoreMember]
		private CoroutineHandle _WalkingCycleHandle;

		/// <summary>
		/// Handles to the per-frame cycles started in StartWorking; StopWorking pauses each one
		/// through its handle.
		/// </summary>
		[IgnoreMember]
		private CoroutineHandle _CraneCycleHandle;

		[IgnoreMember]
		private CoroutineHandle _OpenCrabPotDoorHandle;

		[IgnoreMember]
		private CoroutineHandle _OpenSortingTableHandle;

		[IgnoreMember]
		private CoroutineHandle _CloseSortingTableHandle;

		[IgnoreMember]
		private CoroutineHandle _SpillOutCrabsHandle;

		[IgnoreMember]
		private CoroutineHandle _RiseWinchHookHandle;

		[IgnoreMember]
		private CoroutineHandle _SubtasksProgressHandle;

		/// <summary>
		/// Set true by WalkingCycle when it issues a walk, cleared by DestinationReached and by
		/// StartWorking; while true, every action cycle skips and WalkingCycle picks no new
		/// destination.
		/// </summary>
		[ShowInInspector] private bool _IsWalkingToDestination;
		/// <summary>
		/// Key into _NavigationWaypoints; each action cycle fires only when this equals the
		/// destination it serves.
		/// </summary>
		[ShowInInspector] private DestinationsOrder _CurrentDestination;
		/// <summary>
		/// Built lazily by Subtasks, so the list holds the same two instances the cycles update.
		/// </summary>
		[IgnoreMember] private List<Subtask> _Subtasks;
		[IgnoreMember] private Subtask _PrepareAndWalk = new Subtask();
		[IgnoreMember] private Subtask _MoveCrabPot = new Subtask();

		/// <summary>
		/// Filled by InitializeWaypoints; every cycle started in StartWorking indexes it, so it
		/// must exist before they run.
		/// </summary>
		[ShowInInspector] private Dictionary<DestinationsOrder, NavigationWaypoint> _NavigationWaypoints;

		// MoveCrabPotTowardLauncher Specifics -----------------------------------------------------------

		[ShowInInspector] private Dictionary<CraneWaypoint, bool> _CraneNavigation = new Dictionary<CraneWaypoint, bool>()
		{
			[IsCraneInSafeSpot] = true,
			[GoingForCrabPotInStorage] = false,
			[PickingCrabPotFromStorage] = false,
			[GoingForLauncher] = false,
			[LoweringToLauncher] = false,
			[ReturningToSafeSpot] = false
		};

		/// <summary>
		/// Keys of _CraneNavigation, used as independent flags rather than one state: the lowering
		/// callback sets ReturningToSafeSpot and GoingForCrabPotInStorage together.
		/// </summary>
		[System.Serializable]
		internal enum CraneWaypoint
		{
			IsCraneInSafeSpot,
			GoingForCrabPotInStorage,
			PickingCrabPotFromStorage,
			GoingForLauncher,
			LoweringToLauncher,
			ReturningToSafeSpot
		}

		/// <summary>
		/// Walking targets chosen by WalkingCycle; DefaultSafeSpot and LauncherSafeSpot serve only
		/// as crane head targets in CraneCycle.
		/// </summary>
		[System.Serializable]
		internal enum DestinationsOrder
		{
			Default,
			Console_CraneControls,
			Crane_Controls,
			DefaultSafeSpot,
			LauncherSafeSpot,
			Console_Winch,
			Launcher_Action,
			SortingTable_Buttons,
			CrabPot_OpenDoor
		}

		// Properties ----------------------------------------------------
		public override Assignments Type => Assignments.MoveCrabPotTowardLauncher;

		/// <summary>
		/// True in three cases: no pot on the launcher, a pot in the organizer or on the crane, and
		/// the launcher centered or lowered; or any pot holding crabs; or a pot on the launcher
		/// with the sorting table open. Example: pot on launcher, no crabs, table closed gives
		/// false.
		/// </summary>
		public override bool IsAvailable
		{
			get
			{
				// there is no pots in the launcher
				// there is pots either in the storage compartments nor on the crane
				// launcher is raised or lowered
				return (!WorldStates.IsCrabPotOnLauncher &&
				       ((WorldStates.IsCrabPotInOrganizer || WorldStates.IsCrabPotOnCrane) &&
				        (WorldStates.IsLauncherCentered || WorldStates.IsLauncherLowered))) ||
				       (WorldStates.IsCrabPotWithCrabs ||
				        (WorldStates.IsCrabPotOnLauncher && WorldStates.IsSortingTableOpen));
			}
		}

		/// <summary>
		/// Creates the list once, ordered PrepareAndWalk then MoveCrabPot, and returns a read-only
		/// view of it.
		/// </summary>
		public override IReadOnlyList<ISubtask> Subtasks =>
			(_Subtasks ?? (_Subtasks = new List<Subtask> { _PrepareAndWalk, _MoveCrabPot })).AsReadOnly();

		protected internal override void AddListeners()
		{
			// Started here rather than in StartWorking, so subtask statuses and blockers update
			// even while no crewman is working.
			_SubtasksProgressHandle = Timing.RunCoroutine(SubtasksProgressCycle());
			SaveSystem.LoadCompleted += OnSaveLoaded;
		}

		protected internal override void RemoveListeners()
		{
			// Setting IsRunning to false ends the coroutine; the guard skips a handle that is not
			// running.
			if (_SubtasksProgressHandle.IsRunning)
				_SubtasksProgressHandle.IsRunning = false;

			SaveSystem.LoadCompleted -= OnSaveLoaded;
		}

		/// <summary>
		/// The seeding below depends only on whether a pot is on the crane: on the crane gives
		/// GoingForLauncher, otherwise GoingForCrabPotInStorage; the launcher branches repeat the
		/// same two outcomes.
		/// </summary>
		protected internal override void StartWorking()
		{
			base.StartWorking();
			InitializeWaypoints();
			AttachToCrewmanEvents();
			_PrepareAndWalk.CurrentStatus = Subtask.Status.Open;
			_MoveCrabPot.CurrentStatus = Subtask.Status.Open;
			ResetDestination();
			// Clearing the flag lets WalkingCycle issue a fresh destination on its first step.
			_IsWalkingToDestination = false;
			_WalkingCycleHandle = Timing.RunCoroutine(WalkingCycle());
			_CraneCycleHandle = Timing.RunCoroutine(CraneCycle());
			_OpenCrabPotDoorHandle = Timing.RunCoroutine(OpenCrabPotDoorCycle());
			_OpenSortingTableHandle = Timing.RunCoroutine(OpenSortingTableCycle());
			_CloseSortingTableHandle = Timing.RunCoroutine(CloseSortingTableCycle());
			_SpillOutCrabsHandle = Timing.RunCoroutine(SpillOutCrabsCycle());
			_RiseWinchHookHandle = Timing.RunCoroutine(RiseWinchHookCycle());

			// be sure to initialize the go to launcher maneuver or the go to crab pot pickup maneuver
			if (WorldStates.IsCrabPotOnCrane && !WorldStates.IsCrabPotOnLauncher)
				_CraneNavigation[GoingForLauncher] = true;
			else if (!WorldStates.IsCrabPotOnCrane && !WorldStates.IsCrabPotOnLauncher)
				_CraneNavigation[GoingForCrabPotInStorage] = true;
			else if (WorldStates.IsCrabPotOnCrane && WorldStates.IsCrabPotOnLauncher)
				_CraneNavigation[GoingForLauncher] = true;
			else if (!WorldStates.IsCrabPotOnCrane && WorldStates.IsCrabPotOnLauncher)
				_CraneNavigation[GoingForCrabPotInStorage] = true;
		}

		/// <summary>
		/// Subtasks in progress fall back to Open while completed ones keep their status; clearing
		/// every crane flag, IsCraneInSafeSpot included, leaves the step machine empty until
		/// StartWorking seeds it again.
		/// </summary>
		protected internal override void StopWorking()
		{
			base.StopWorking();
			DetachFromCrewmanEvents();

			// hard reset subtasks
			foreach (var s in Subtasks)
			{
				if (s.CurrentStatus == Subtask.Status.InProgress)
					((Subtask)s).CurrentStatus = Subtask.Status.Open;
			}

			Timing.PauseCoroutines(_WalkingCycleHandle);
			Timing.PauseCoroutines(_CraneCycleHandle);
			Timing.PauseCoroutines(_OpenCrabPotDoorHandle);
			Timing.PauseCoroutines(_OpenSortingTableHandle);
			Timing.PauseCoroutines(_CloseSortingTableHandle);
			Timing.PauseCoroutines(_SpillOutCrabsHandle);
			Timing.PauseCoroutines(_RiseWinchHookHandle);

			// The entries are snapshotted with ToArray so writing through the indexer does not
			// disturb enumeration of the dictionary.
			foreach (var kv in _CraneNavigation.ToArray())
				_CraneNavigation[kv.Key] = false;
		}

		protected internal override void StartCleanUp()
		{
			// The cleanup runs detached, with no stored handle, and ends by calling
			// NotifyCleanedUp.
			Timing.RunCoroutine(CleanCoroutine());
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
		/// Apart from StartWorking, the only place that clears the walking flag, which lets the
		/// action cycles act and WalkingCycle choose again.
		/// </summary>
		private void CrewmanOnDestinationReached(object sender, Crewman.DestinationReachedArgs args)
		{
			_IsWalkingToDestination = false;
		}

		private void CrewmanOnDestinationChanged(object sender, Crewman.DestinationChangedArgs args)
		{
		}

		/// <summary>
		/// Called once per frame: each call moves the crane one step toward target, and the
		/// callback runs only when the step is near zero, crane input is Unlocked and the head lies
		/// within Epsilon of target. The cast requires the injected crane to be the concrete Crane
		/// type.
		/// </summary>
		private void CraneTranslation(Vector3 target, System.Action onTargetReached)
		{
			var directionValue = _Crane.MoveTowardPosition(target);
			var headPosition = _Crane.HeadPosition;
			if (directionValue.magnitude < Mathf.Epsilon
			    && ((Crane)_Crane).InputState == Crane.InputStatus.Unlocked
			    && Vector3.Distance(headPosition, target) < Mathf.Epsilon)
			{
				if (onTargetReached != null)
					onTargetReached();
			}
		}

		private IEnumerator<float> RiseWinchHookCycle()
		{
			while (true)
			{
				// WalkingCycle gives this state top priority, sending the crewman to
				// Console_Winch, which this cycle then waits for.
				if (WorldStates.IsWinchLowered && !WorldStates.IsWinchHookInInteraction)
				{
					if (!_IsWalkingToDestination
					    && _CurrentDestination == Console_Winch
					    && Vector3.Distance(AssignedCrewman.Position, _NavigationWaypoints[_CurrentDestination].Position) <
					    AssignedCrewman.InteractionDistance)
						_Winch.TryRise();
				}

				yield return Timing.WaitForOneFrame;
			}
		}

		private IEnumerator<float> SpillOutCrabsCycle()
		{
			while (true)
			{
				// Launcher_Action is chosen by WalkingCycle only once the pot has crabs, its door
				// is open and the table is open, matching this condition.
				if (WorldStates.IsCrabPotOnLauncher && WorldStates.IsCrabPotWithCrabs &&
				    WorldStates.IsCrabPotDoorOpen && WorldStates.IsSortingTableOpen)
				{
					if (!_IsWalkingToDestination
					    && _CurrentDestination == Launcher_Action
					    && Vector3.Distance(AssignedCrewman.Position,
						    _NavigationWaypoints[_CurrentDestination].Position) <
					    AssignedCrewman.InteractionDistance)
						_Launcher.TryAction();
				}

				yield return Timing.WaitForOneFrame;
			}
		}

		private IEnumerator<float> CloseSortingTableCycle()
		{
			while (true)
			{
				// Closes the table once the launcher pot is empty of crabs or no pot sits on the
				// launcher.
				if (WorldStates.IsSortingTableOpen &&
				    ((WorldStates.IsCrabPotOnLauncher && !WorldStates.IsCrabPotWithCrabs) ||
				     !WorldStates.IsCrabPotOnLauncher))
				{
					if (!_IsWalkingToDestination
					    && _CurrentDestination == SortingTable_Buttons
					    && Vector3.Distance(AssignedCrewman.Position,
						    _NavigationWaypoints[_CurrentDestination].Position) <
					    AssignedCrewman.InteractionDistance)
						_SortingTable.TryClose();
				}

				yield return Timing.WaitForOneFrame;
			}
		}

		private IEnumerator<float> OpenSortingTableCycle()
		{
			while (true)
			{
				if (WorldStates.IsCrabPotOnLauncher && WorldStates.IsCrabPotWithCrabs &&
				    WorldStates.IsCrabPotDoorOpen && !WorldStates.IsSortingTableOpen)
				{
					if (!_IsWalkingToDestination
					    && _CurrentDestination == SortingTable_Buttons
					    && Vector3.Distance(AssignedCrewman.Position,
						    _NavigationWaypoints[_CurrentDestination].Position) <
					    AssignedCrewman.InteractionDistance)
					{
						// A launcher that is not centered is moved one way before the table opens
						// in the same frame: raised calls TryLower, lowered calls TryRise.
						if (!WorldStates.IsLauncherCentered)
						{
							if (WorldStates.IsLauncherRaised)
								_Launcher.TryLower();
							else if (WorldStates.IsLauncherLowered)
								_Launcher.TryRise();
						}

						_SortingTable.TryOpen();
					}
				}

				yield return Timing.WaitForOneFrame;
			}
		}

		private IEnumerator<float> OpenCrabPotDoorCycle()
		{
			while (true)
			{
				// The launcher pot is cast to ITaskManageableCrabPot to request that its door
				// open.
				if (WorldStates.IsCrabPotOnLauncher && WorldStates.IsCrabPotWithCrabs &&
				    !WorldStates.IsCrabPotDoorOpen)
				{
					if (!_IsWalkingToDestination
					    && _CurrentDestination == CrabPot_OpenDoor
					    && Vector3.Distance(AssignedCrewman.Position,
						    _NavigationWaypoints[_CurrentDestination].Position) <
					    AssignedCrewman.InteractionDistance)
						((ITaskManageableCrabPot)WorldStates.LauncherCrabPot).TryOpenDoor();
				}

				yield return Timing.WaitForOneFrame;
			}
		}

		/// <summary>
		/// Runs while pots remain in storage, one hangs on the crane, or the crane has left its
		/// safe spot; the crewman must stand at one of the three console destinations and the
		/// player must not be steering the crane.
		/// </summary>
		private IEnumerator<float> CraneCycle()
		{
			while (true)
			{
				if (WorldStates.IsCrabPotInOrganizer || WorldStates.IsCrabPotOnCrane ||
				    !_CraneNavigation[IsCraneInSafeSpot])
				{
					// Be sure to not control the crane if the crewman is not in the right destination
					if (!_IsWalkingToDestination &&
					    (_CurrentDestination == Default ||
					     _CurrentDestination == Crane_Controls ||
					     _CurrentDestination == Console_CraneControls) &&
					    Vector3.Distance(AssignedCrewman.Position, _NavigationWaypoints[_CurrentDestination].Position) <
					    AssignedCrewman.InteractionDistance &&
					    !WorldStates.IsCraneControlledByPlayer)
					{
						// start the crane cycle
						// if the crab pot is not on the launcher
						if (!WorldStates.IsCrabPotOnLauncher)
						{
							// if the crab pot is not on the crane
							if (!WorldStates.IsCrabPotOnCrane)
							{
								// get the next crab pot position on the crane organizer
								var nextCrabPotPosition = _CrabPotOrganizer.NextObjectPosition();
								// tried to get the next crab pot position
								// if there is one pick it up, or lower if it needs to be first
								if (nextCrabPotPosition != null)
								{
									// Going and Picking target the same point above the pot, so
									// once Going completes, the Picking block checked next in the
									// same frame may complete as well.
									if (_CraneNavigation[GoingForCrabPotInStorage])
									{
										// the crane needs to go and pick up the crab pot in the organizer
										CraneTranslation(nextCrabPotPosition.Value + new Vector3(0, _Crane.SafeHeightToPick, 0),
											() =>
											{
												_CraneNavigation[GoingForCrabPotInStorage] = false;
												_CraneNavigation[PickingCrabPotFromStorage] = true;
											});
									}


									// Take removes the pot from the organizer before the crane
									// attaches it; next frame IsCrabPotOnCrane switches control to
									// the launcher branch.
									if (_CraneNavigation[PickingCrabPotFromStorage])
									{
										// the crane needs to go and pick up the crab pot in the organizer
										CraneTranslation(nextCrabPotPosition.Value + new Vector3(0, _Crane.SafeHeightToPick, 0),
											() =>
											{
												// get back a copy from the organizer...
												var crabPot = _CrabPotOrganizer.Take();
												// and try to attach it
												_Crane.TryToAttachObject((ICraneAttachable)crabPot);
												// ready to lower the pot

												_CraneNavigation[PickingCrabPotFromStorage] = false;
												_CraneNavigation[GoingForLauncher] = true;
											});
									}
								}
								else
								{
									// no crab pot left to pick in the organizer, so get back to the crane safe spot
									CraneTranslation(_NavigationWaypoints[DefaultSafeSpot].Position,
										() => { _CraneNavigation[IsCraneInSafeSpot] = true; });
								}
							}
							else
							{
								// the crab pot is already on the crane
								// go to the launcher
								if (_CraneNavigation[GoingForLauncher])
								{
									// move to the launcher now
									CraneTranslation(_NavigationWaypoints[LauncherSafeSpot].Position,
										() =>
										{
											// Both launcher steps target LauncherSafeSpot;
											// lowering additionally waits until the launcher is
											// lowered or centered.
											_CraneNavigation[GoingForLauncher] = false;
											_CraneNavigation[LoweringToLauncher] = true;
										});
								}
								else if (_CraneNavigation[LoweringToLauncher] &&
								         (WorldStates.IsLauncherLowered || WorldStates.IsLauncherCentered))
								{
									// lower the crane to the point where the pot is left on the launcher
									CraneTranslation(_NavigationWaypoints[LauncherSafeSpot].Position,
										() =>
										{
											// Releasing the pot completes MoveCrabPot and queues
											// both the return to the safe spot and the next
											// storage pickup.
											_MoveCrabPot.CurrentStatus = Subtask.Status.Completed;
											_CraneNavigation[LoweringToLauncher] = false;

											_CraneNavigation[ReturningToSafeSpot] = true;
											_Crane.DetachObject();
											// We are ready to restart the cycle and get a new pot!
											_CraneNavigation[GoingForCrabPotInStorage] = true;
										});
								}
							}
						}
						else
						{
							// the crab pot is on the launcher, therefore lets get back to the default position of the crane
							if (_CraneNavigation[ReturningToSafeSpot])
							{
								// With a pot on the launcher, a queued return only clears its
								// flag; otherwise MoveCrabPot is marked in progress and the crane
								// heads to DefaultSafeSpot, setting IsCraneInSafeSpot, which ends
								// the guard once storage and crane are empty.
								CraneTranslation(_NavigationWaypoints[DefaultSafeSpot].Position,
									() => { _CraneNavigation[ReturningToSafeSpot] = false; });
							}
							else
							{
								_MoveCrabPot.CurrentStatus = Subtask.Status.InProgress;

								// lets get back to the lift crane safe spot
								CraneTranslation(_NavigationWaypoints[DefaultSafeSpot].Position,
									() => { _CraneNavigation[IsCraneInSafeSpot] = true; });
							}
						}
					}
				}

				yield return Timing.WaitForOneFrame;
			}
		}

		/// <summary>
		/// Destination priority: winch, then crane controls if the launcher is empty, then pot
		/// door, table buttons or launcher action for a pot with crabs, then table buttons if the
		/// table is open, else Default. Example: pot with crabs, door open, table closed gives
		/// SortingTable_Buttons.
		/// </summary>
		private IEnumerator<float> WalkingCycle()
		{
			// The walking cycle forces the crewman to go to the wanted destination
			while (true)
			{
				if (!_IsWalkingToDestination)
				{
					// Create destination
					var dest = Default;

					if (WorldStates.IsWinchLowered && !WorldStates.IsWinchHookInInteraction)
					{
						dest = Console_Winch;
					}
					else if (!WorldStates.IsCrabPotOnLauncher)
					{
						dest = Crane_Controls;
					}
					else if (WorldStates.IsCrabPotWithCrabs)
					{
						// Door closed sends the crewman to open it first; the table and spilling
						// steps follow in later passes.
						if (WorldStates.IsCrabPotDoorClose)
							dest = CrabPot_OpenDoor;
						else if (WorldStates.IsSortingTableClosed)
							dest = SortingTable_Buttons;
						else
							dest = Launcher_Action;
					}
					else if (WorldStates.IsSortingTableOpen)
					{
						dest = SortingTable_Buttons;
					}

					// Move only if one of the destination is not set
					if (_CurrentDestination != dest ||
					    Vector3.Distance(AssignedCrewman.Position, _NavigationWaypoints[_CurrentDestination].Position) >
					    AssignedCrewman.InteractionDistance)
					{
						_CurrentDestination = dest;
						AssignedCrewman.SetWalkDestination(_NavigationWaypoints[_CurrentDestination].Position);
						_IsWalkingToDestination = true;
					}
				}

				yield return Timing.WaitForOneFrame;
			}
		}

		/// <summary>
		/// Statuses are recomputed every frame from world state; later checks override earlier
		/// ones, so a pot on the launcher forces MoveCrabPot to Completed.
		/// </summary>
		private IEnumerator<float> SubtasksProgressCycle()
		{
			while (true)
			{
				if (WorldStates.IsCrabPotInOrganizer || WorldStates.IsCrabPotOnCrane ||
				    !_CraneNavigation[IsCraneInSafeSpot])
				{
					// If the crewman arrived at the crane controls position and the crane is not free anymore, be sure to start the first subtask
					if (_CurrentDestination == Crane_Controls && !_IsWalkingToDestination)
					{
						// Reaching crane controls completes preparation; moving starts only when
						// the launcher is empty and the assignment is still available.
						_PrepareAndWalk.CurrentStatus = Subtask.Status.Completed;
						if (!WorldStates.IsCrabPotOnLauncher && IsAvailable)
						{
							_MoveCrabPot.CurrentStatus = Subtask.Status.InProgress;
						}
					}
					else if (IsAvailable)
					{
						_PrepareAndWalk.CurrentStatus = Subtask.Status.InProgress;
					}
				}

				// prepare crane for launcher
				if (WorldStates.IsCrabPotOnLauncher)
				{
					_MoveCrabPot.CurrentStatus = Subtask.Status.Completed;
				}

				if (WorldStates.IsCraneBroken)
				{
					// Each blocker is added only while its subtask is unfinished and removed
					// whenever its condition clears.
					if (_PrepareAndWalk.CurrentStatus != Subtask.Status.Completed)
						_PrepareAndWalk.AddBlocker(Subtask.BlockerType.Broken);
				}
				else
				{
					_PrepareAndWalk.RemoveBlocker(Subtask.BlockerType.Broken);
				}

				if (WorldStates.IsCrabPotOnLauncher)
				{
					if (_PrepareAndWalk.CurrentStatus != Subtask.Status.Completed)
						_PrepareAndWalk.AddBlocker(Subtask.BlockerType.WrongState);
				}
				else
				{
					_PrepareAndWalk.RemoveBlocker(Subtask.BlockerType.WrongState);
				}

				if (!WorldStates.IsAnyCrabPotAvailable)
				{
					if (_MoveCrabPot.CurrentStatus != Subtask.Status.Completed)
						_MoveCrabPot.AddBlocker(Subtask.BlockerType.NoPot);
				}
				else
				{
					_MoveCrabPot.RemoveBlocker(Subtask.BlockerType.NoPot);
				}


				yield return Timing.WaitForOneFrame;
			}
		}

		private void ResetDestination()
		{
			_CurrentDestination = Default;
		}

		/// <summary>
		/// The dictionary is replaced with defaults and then set to fetch from storage, so after a
		/// load the crane always begins with a storage pickup.
		/// </summary>
		private void OnSaveLoaded(object sender, System.EventArgs args)
		{
			_CraneNavigation = new Dictionary<CraneWaypoint, bool>()
			{
				[IsCraneInSafeSpot] = true,
				[GoingForCrabPotInStorage] = false,
				[PickingCrabPotFromStorage] = false,
				[GoingForLauncher] = false,
				[LoweringToLauncher] = false,
				[ReturningToSafeSpot] = false
			};
			_CraneNavigation[GoingForCrabPotInStorage] = true;
		}

		/// <summary>
		/// Five destinations share the console waypoint, so their distance checks all measure
		/// against that single spot.
		/// </summary>
		private void InitializeWaypoints()
		{
			_NavigationWaypoints = new Dictionary<DestinationsOrder, NavigationWaypoint>
			{
				[Default] = _NavigationSystem.GetWaypoint(WaypointType.Console),
				[Console_CraneControls] = _NavigationSystem.GetWaypoint(WaypointType.Console),
				[Crane_Controls] = _NavigationSystem.GetWaypoint(WaypointType.Console),
				[LauncherSafeSpot] = _NavigationSystem.GetWaypoint(WaypointType.LauncherCraneSafeSpot),
				[DefaultSafeSpot] = _NavigationSystem.GetWaypoint(WaypointType.DefaultCraneSafeSpot),
				[Console_Winch] = _NavigationSystem.GetWaypoint(WaypointType.Console),
				[Launcher_Action] = _NavigationSystem.GetWaypoint(WaypointType.LauncherButtons),
				[SortingTable_Buttons] = _NavigationSystem.GetWaypoint(WaypointType.SortingTableButtons),
				[CrabPot_OpenDoor] = _NavigationSystem.GetWaypoint(WaypointType.Launcher)
			};
		}

		private IEnumerator<float> CleanCoroutine()
		{
			// Fake cleaning duration
			yield return Timing.WaitForSeconds(1f);
			// Runs one second after StartCleanUp.
			NotifyCleanedUp();
		}
	}
}
