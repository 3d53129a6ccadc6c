using System.Collections.Generic;
using JetBrains.Annotations;
using MEC;
using MessagePack;
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.Gameplay.Navigation;
using Sellaro.DeadliestCatch.Structure;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
	/// <summary>
	/// Readies the empty pot standing on the launcher for throwing: the crewman fetches bait (grinder
	/// first, then fridge), opens the door, mounts the bait, closes the door, then fetches a buoy from
	/// the basket and mounts it. The pot is then IsLauncherCrabPotReadyToThrow for ThrowCrabPot.
	/// </summary>
	[MessagePackObject(true)]
	public sealed class PrepareCrabPot : Assignment
	{
		[Inject(Id = StorageTypes.BuoyBasket), UsedImplicitly, IgnoreMember]
		private ITaskManageableStorage _Basket;

		[Inject(Id = StorageTypes.Fridge), UsedImplicitly, IgnoreMember]
		private ITaskManageableStorage _Fridge;

		[Inject, UsedImplicitly, IgnoreMember]
		private ITaskManageableGrinder _Grinder;

		[Inject, UsedImplicitly, IgnoreMember]
		private NavigationSystem _NavigationSystem;

		[IgnoreMember] private CoroutineHandle _WalkingCycleHandle;
		[IgnoreMember] private CoroutineHandle _WorkCycleHandle;
		[IgnoreMember] private CoroutineHandle _SubtasksProgressHandle;

		[ShowInInspector] private bool _IsWalkingToDestination;
		[ShowInInspector] private DestinationsOrder _CurrentDestination;
		[IgnoreMember] private Bait.Bait _BaitInHand;
		[IgnoreMember] private Buoy _BuoyInHand;
		[IgnoreMember] private List<Subtask> _Subtasks;
		[IgnoreMember] private Subtask _MountBait = new Subtask();
		[IgnoreMember] private Subtask _CloseDoor = new Subtask();
		[IgnoreMember] private Subtask _MountBuoy = new Subtask();
		[ShowInInspector, IgnoreMember] private Dictionary<DestinationsOrder, NavigationWaypoint> _NavigationWaypoints;

		/// <summary>
		/// Bait kinds the fridge is searched for, in this order.
		/// </summary>
		private static readonly EntityType[] _BaitTypes =
		{
			EntityType.HerringBait,
			EntityType.SardinesBait,
			EntityType.SauryBait
		};

		[System.Serializable]
		internal enum DestinationsOrder
		{
			Default,
			MeatGrinder,
			Fridge,
			BuoyBasket,
			Pot_MountBait,
			Pot_CloseDoor,
			Pot_MountBuoy
		}

		public override Assignments Type => Assignments.PrepareCrabPot;

		/// <summary>
		/// An empty, not yet thrown pot on the launcher that still lacks its bait or buoy, or whose
		/// door is still open.
		/// </summary>
		public override bool IsAvailable => WorldStates.IsCrabPotOnLauncher && !WorldStates.IsCrabPotWithCrabs &&
		                                    !WorldStates.IsLauncherCrabPotThrown &&
		                                    (!WorldStates.IsCrabPotWithBait || !WorldStates.IsCrabPotWithBuoy || WorldStates.IsCrabPotDoorOpen);

		public override IReadOnlyList<ISubtask> Subtasks =>
			(_Subtasks ??= new List<Subtask> { _MountBait, _CloseDoor, _MountBuoy }).AsReadOnly();

		private ITaskManageableCrabPot _CrabPot => (ITaskManageableCrabPot)WorldStates.LauncherCrabPot;

		protected internal override void AddListeners()
		{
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

			// A bait or buoy already in hand is adopted and carried to the pot.
			if (AssignedCrewman.Hand.CurrentItem is Bait.Bait bait)
			{
				_BaitInHand = bait;
			}
			else if (AssignedCrewman.Hand.CurrentItem is Buoy buoy)
			{
				_BuoyInHand = buoy;
			}

			InitializeWaypoints();
			AttachToCrewmanEvents();
			foreach (var subtask in Subtasks)
			{
				((Subtask)subtask).CurrentStatus = Subtask.Status.Open;
			}

			_CurrentDestination = DestinationsOrder.Default;
			_IsWalkingToDestination = false;
			_WalkingCycleHandle = Timing.RunCoroutine(WalkingCycle());
			_WorkCycleHandle = Timing.RunCoroutine(WorkCycle());
		}

		protected internal override void StopWorking()
		{
			base.StopWorking();
			DetachFromCrewmanEvents();

			foreach (var subtask in Subtasks)
			{
				if (subtask.CurrentStatus == Subtask.Status.InProgress)
				{
					((Subtask)subtask).CurrentStatus = Subtask.Status.Open;
				}
			}

			Timing.PauseCoroutines(_WalkingCycleHandle);
			Timing.PauseCoroutines(_WorkCycleHandle);

			// Whatever is still carried is put down where the crewman stands.
			if (AssignedCrewman.Hand.CurrentItem != null)
			{
				AssignedCrewman.Drop();
			}

			_BaitInHand = null;
			_BuoyInHand = null;
		}

		protected internal override void StartCleanUp()
		{
			Timing.RunCoroutine(FinishCleaningUp());
		}

		private void AttachToCrewmanEvents()
		{
			AssignedCrewman.DestinationReached += CrewmanOnDestinationReached;
		}

		private void DetachFromCrewmanEvents()
		{
			AssignedCrewman.DestinationReached -= CrewmanOnDestinationReached;
		}

		private void CrewmanOnDestinationReached(object sender, Crewman.DestinationReachedArgs args)
		{
			_IsWalkingToDestination = false;
		}

		private bool IsAt(DestinationsOrder destination)
		{
			return !_IsWalkingToDestination && _CurrentDestination == destination &&
			       Vector3.Distance(AssignedCrewman.Position, _NavigationWaypoints[destination].Position) <
			       AssignedCrewman.InteractionDistance;
		}

		/// <summary>
		/// Chooses the next place: bait first (fetch, then the pot), then the door, then the buoy
		/// (fetch, then the pot); the console when nothing is left to do.
		/// </summary>
		private DestinationsOrder EvaluateDestination()
		{
			if (!IsAvailable)
			{
				return DestinationsOrder.Default;
			}

			if (!WorldStates.IsCrabPotWithBait)
			{
				if (_BaitInHand != null)
				{
					return DestinationsOrder.Pot_MountBait;
				}

				if (AssignedCrewman.Hand.CurrentItem == null)
				{
					if (WorldStates.IsBaitAvailableInGrinder)
					{
						return DestinationsOrder.MeatGrinder;
					}

					if (WorldStates.IsBaitAvailableInFridge)
					{
						return DestinationsOrder.Fridge;
					}
				}
			}

			if (WorldStates.IsCrabPotWithBait && WorldStates.IsCrabPotDoorOpen)
			{
				return DestinationsOrder.Pot_CloseDoor;
			}

			if (!WorldStates.IsCrabPotWithBuoy)
			{
				if (_BuoyInHand != null)
				{
					return DestinationsOrder.Pot_MountBuoy;
				}

				if (AssignedCrewman.Hand.CurrentItem == null && WorldStates.IsBuoyAvailableInBasket)
				{
					return DestinationsOrder.BuoyBasket;
				}
			}

			return DestinationsOrder.Default;
		}

		private IEnumerator<float> WalkingCycle()
		{
			while (true)
			{
				if (!_IsWalkingToDestination)
				{
					var destination = EvaluateDestination();

					if (_CurrentDestination != destination ||
					    Vector3.Distance(AssignedCrewman.Position, _NavigationWaypoints[_CurrentDestination].Position) >
					    AssignedCrewman.InteractionDistance)
					{
						_CurrentDestination = destination;
						AssignedCrewman.SetWalkDestination(_NavigationWaypoints[_CurrentDestination].Position);
						_IsWalkingToDestination = true;
					}
				}

				yield return Timing.WaitForOneFrame;
			}
		}

		/// <summary>
		/// Does the step belonging to the place the crewman stands at, once he is within reach.
		/// </summary>
		private IEnumerator<float> WorkCycle()
		{
			while (true)
			{
				if (IsAt(DestinationsOrder.MeatGrinder) && AssignedCrewman.Hand.CurrentItem == null)
				{
					if (_Grinder.TryTakeBait(out IItem item))
					{
						TakeIntoHand(item);
					}
				}
				else if (IsAt(DestinationsOrder.Fridge) && AssignedCrewman.Hand.CurrentItem == null)
				{
					foreach (var baitType in _BaitTypes)
					{
						if (_Fridge.TryTakeItem(baitType, out IItem item))
						{
							TakeIntoHand(item);
							break;
						}
					}
				}
				else if (IsAt(DestinationsOrder.BuoyBasket) && AssignedCrewman.Hand.CurrentItem == null)
				{
					if (_Basket.TryTakeItem(EntityType.Buoy, out IItem item))
					{
						TakeIntoHand(item);
					}
				}
				else if (IsAt(DestinationsOrder.Pot_MountBait) && _BaitInHand != null && WorldStates.IsCrabPotOnLauncher)
				{
					// The bait goes in through the door, so a closed door is opened first and given
					// time to swing open.
					if (WorldStates.IsCrabPotDoorClose)
					{
						_CrabPot.TryOpenDoor();
						yield return Timing.WaitForSeconds(2f);
					}
					else
					{
						var bait = _BaitInHand;
						AssignedCrewman.Drop();
						_BaitInHand = null;

						if (_CrabPot.TryMountBait(bait))
						{
							bait.Mount();
						}
						else
						{
							AssignedCrewman.Grab(bait);
							_BaitInHand = bait;
						}
					}
				}
				else if (IsAt(DestinationsOrder.Pot_CloseDoor) && WorldStates.IsCrabPotOnLauncher && WorldStates.IsCrabPotDoorOpen)
				{
					_CrabPot.TryCloseDoor();
				}
				else if (IsAt(DestinationsOrder.Pot_MountBuoy) && _BuoyInHand != null && WorldStates.IsCrabPotOnLauncher)
				{
					var buoy = _BuoyInHand;
					AssignedCrewman.Drop();
					_BuoyInHand = null;

					if (_CrabPot.TryMountBuoy(buoy))
					{
						buoy.Mount();
					}
					else
					{
						AssignedCrewman.Grab(buoy);
						_BuoyInHand = buoy;
					}
				}

				yield return Timing.WaitForOneFrame;
			}
		}

		/// <summary>
		/// An item of the wrong kind is put straight back down.
		/// </summary>
		private void TakeIntoHand(IItem item)
		{
			if (!(item is IPickableItem pickable))
			{
				return;
			}

			AssignedCrewman.Grab(pickable);
			_BaitInHand = item as Bait.Bait;
			_BuoyInHand = item as Buoy;
		}

		/// <summary>
		/// Keeps the three subtasks in step with the pot on the launcher and with the stock of bait
		/// and buoys.
		/// </summary>
		private IEnumerator<float> SubtasksProgressCycle()
		{
			while (true)
			{
				bool potReady = WorldStates.IsCrabPotOnLauncher && !WorldStates.IsCrabPotWithCrabs && !WorldStates.IsLauncherCrabPotThrown;

				UpdateBlocker(_MountBait, Subtask.BlockerType.WrongState, !potReady);
				UpdateBlocker(_CloseDoor, Subtask.BlockerType.WrongState, !potReady);
				UpdateBlocker(_MountBuoy, Subtask.BlockerType.WrongState, !potReady);

				if (potReady)
				{
					UpdateBlocker(_MountBait, Subtask.BlockerType.NoBait,
						!WorldStates.IsCrabPotWithBait && _BaitInHand == null && !WorldStates.IsAnyBaitAvailable);
					UpdateBlocker(_MountBuoy, Subtask.BlockerType.NoBuoi,
						!WorldStates.IsCrabPotWithBuoy && _BuoyInHand == null && !WorldStates.IsAnyBuoyAvailable);

					UpdateStatus(_MountBait, WorldStates.IsCrabPotWithBait,
						_BaitInHand != null || _CurrentDestination == DestinationsOrder.MeatGrinder || _CurrentDestination == DestinationsOrder.Fridge);
					UpdateStatus(_CloseDoor, WorldStates.IsCrabPotWithBait && WorldStates.IsCrabPotDoorClose,
						_CurrentDestination == DestinationsOrder.Pot_CloseDoor);
					UpdateStatus(_MountBuoy, WorldStates.IsCrabPotWithBuoy,
						_BuoyInHand != null || _CurrentDestination == DestinationsOrder.BuoyBasket);
				}

				yield return Timing.WaitForOneFrame;
			}
		}

		/// <summary>
		/// Blockers are only added to unfinished subtasks but are always removed once the cause is
		/// gone.
		/// </summary>
		private static void UpdateBlocker(Subtask subtask, Subtask.BlockerType blocker, bool isBlocked)
		{
			if (isBlocked && subtask.CurrentStatus != Subtask.Status.Completed)
			{
				subtask.AddBlocker(blocker);
			}
			else if (!isBlocked)
			{
				subtask.RemoveBlocker(blocker);
			}
		}

		private void UpdateStatus(Subtask subtask, bool isDone, bool isBeingDone)
		{
			if (isDone)
			{
				subtask.CurrentStatus = Subtask.Status.Completed;
			}
			else if (isBeingDone && AssignedCrewman != null && IsAvailable)
			{
				subtask.CurrentStatus = Subtask.Status.InProgress;
			}
			else if (subtask.CurrentStatus == Subtask.Status.Completed)
			{
				subtask.CurrentStatus = Subtask.Status.Open;
			}
		}

		private IEnumerator<float> FinishCleaningUp()
		{
			yield return Timing.WaitForSeconds(1f);
			NotifyCleanedUp();
		}

		/// <summary>
		/// The three pot steps share the launcher waypoint; Default is the console.
		/// </summary>
		private void InitializeWaypoints()
		{
			_NavigationWaypoints = new Dictionary<DestinationsOrder, NavigationWaypoint>
			{
				[DestinationsOrder.Default] = _NavigationSystem.GetWaypoint(WaypointType.Console),
				[DestinationsOrder.MeatGrinder] = _NavigationSystem.GetWaypoint(WaypointType.MeatGrinder),
				[DestinationsOrder.Fridge] = _NavigationSystem.GetWaypoint(WaypointType.Fridge),
				[DestinationsOrder.BuoyBasket] = _NavigationSystem.GetWaypoint(WaypointType.Basket),
				[DestinationsOrder.Pot_MountBait] = _NavigationSystem.GetWaypoint(WaypointType.Launcher),
				[DestinationsOrder.Pot_CloseDoor] = _NavigationSystem.GetWaypoint(WaypointType.Launcher),
				[DestinationsOrder.Pot_MountBuoy] = _NavigationSystem.GetWaypoint(WaypointType.Launcher)
			};
		}
	}
}
