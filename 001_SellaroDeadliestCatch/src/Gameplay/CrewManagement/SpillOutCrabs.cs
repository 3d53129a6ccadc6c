/*
 * Drives one crewman through emptying a crab pot: moving a pot from the winch hook onto the
 * launcher, opening its door, opening the sorting table, tipping the crabs out with the launcher
 * action and closing the table again. StartWorking builds the waypoint map and starts six polling
 * coroutines. WalkingCycle alone decides where the crewman walks, based on WorldStates. Each
 * action cycle fires only when the crewman has stopped walking, the chosen destination is its own
 * and its waypoint is within interaction distance. SubtasksProgressCycle runs from AddListeners to
 * RemoveListeners and turns the same world flags into subtask statuses and blockers, while
 * StopWorking pauses the work coroutines and drops whatever the crewman holds.
 */
using System.Collections.Generic;
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using Sellaro.DeadliestCatch.Gameplay.Navigation;
using MEC;
using MessagePack;
using MessagePack.Formatters;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;
using JetBrains.Annotations;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
  /// <summary>
  /// Keys are written as member names; everything marked IgnoreMember (injected services, coroutine
  /// handles, subtasks, waypoints) is left out of the serialized data, and the constructor
  /// recreates the subtasks.
  /// </summary>
  [MessagePackObject(true)]
  public sealed class SpillOutCrabs : Assignment
  {
    /// <summary>
    /// Stored by name through EnumAsStringFormatter, so renaming a member changes saved values
    /// while reordering does not. Each member is a key into _NavigationWaypoints.
    /// </summary>
    [System.Serializable]
    private enum DestinationsOrder
    {
      Default,
      CrabPot_OpenDoor,
      Launcher_Action,
      SortingTable_Buttons,
      Console_Winch,
      Winch
    }

    /// <summary>
    /// Keys of _CrewmanHand, also stored by name.
    /// </summary>
    [System.Serializable, MessagePackFormatter(typeof(EnumAsStringFormatter<CrewmanHand>))]
    private enum CrewmanHand
    {
      IsWinchHookTaken
    }

    [Inject, UsedImplicitly, IgnoreMember]
    private ITaskManageableSortingTable _SortingTable;

    [Inject, UsedImplicitly, IgnoreMember]
    private ITaskManageableCrabsSorting _CrabsSorting;

    [Inject, UsedImplicitly, IgnoreMember]
    private ITaskManageableWinch _Winch;

    [Inject, UsedImplicitly, IgnoreMember]
    private ITaskManageableWinchHook _WinchHook;

    [Inject, UsedImplicitly, IgnoreMember]
    private ITaskManageableLauncher _Launcher;

    [Inject, UsedImplicitly, IgnoreMember]
    private NavigationSystem _NavigationSystem;


    /// <summary>
    /// Handles of the work coroutines started in StartWorking; StopWorking pauses them through
    /// these.
    /// </summary>
    [IgnoreMember]
    private CoroutineHandle _WalkingCycleHandle;

    [IgnoreMember]
    private CoroutineHandle _OpenCrabPotDoorHandle;

    [IgnoreMember]
    private CoroutineHandle _OpenSortingTableHandle;

    [IgnoreMember]
    private CoroutineHandle _CloseSortingTableHandle;

    [IgnoreMember]
    private CoroutineHandle _SpillOutCrabsHandle;

    /// <summary>
    /// Started by AddListeners rather than StartWorking, so its lifetime is independent of
    /// StartWorking and StopWorking.
    /// </summary>
    [IgnoreMember]
    private CoroutineHandle _SubtasksProgressHandle;

    [IgnoreMember]
    private CoroutineHandle _PutCrabPotOnLauncherHandle;


    /// <summary>
    /// Set when a walk order is issued and cleared only by DestinationReached; while true,
    /// WalkingCycle picks no new destination and every action cycle waits.
    /// </summary>
    [ShowInInspector]
    private bool _IsWalkingToDestination;

    /// <summary>
    /// Gates the InProgress transitions in SubtasksProgressCycle and lets it complete the backward
    /// table subtask after StopWorking.
    /// </summary>
    [ShowInInspector]
    private bool _IsWorking;

    /// <summary>
    /// Target chosen by WalkingCycle; each action cycle compares it with its own destination before
    /// acting.
    /// </summary>
    [ShowInInspector, MessagePackFormatter(typeof(EnumAsStringFormatter<DestinationsOrder>))]
    private DestinationsOrder _CurrentDestination;

    [IgnoreMember]
    private List<Subtask> _Subtasks;

    [IgnoreMember]
    private Subtask _PlaceThePotOnLauncher;

    [IgnoreMember]
    private Subtask _MoveSortingTableForward;

    [IgnoreMember]
    private Subtask _SpillOutCrabs;

    [IgnoreMember]
    private Subtask _MoveSortingTableBackward;

    /// <summary>
    /// Built by InitializeWaypoints during StartWorking; every cycle indexes it, so no work
    /// coroutine may run before that call.
    /// </summary>
    [ShowInInspector, IgnoreMember]
    private Dictionary<DestinationsOrder, NavigationWaypoint> _NavigationWaypoints;

    /// <summary>
    /// Whether the crewman holds the winch hook; it keeps PutCrabPotOnLauncherCycle looping even
    /// when no pot is reported on the hook.
    /// </summary>
    [ShowInInspector, MessagePackFormatter(typeof(DictionaryFormatter<CrewmanHand, bool>))]
    private Dictionary<CrewmanHand, bool> _CrewmanHand;


    public override Assignments Type => Assignments.SpillOutCrabs;

    public override bool IsAvailable
    {
      get
      {
        // True in three cases: a pot on the hook, or the hook held, while the launcher is empty; a
        // full pot on the launcher whose action is available and that the player is not sorting;
        // otherwise whenever the sorting table is open, which lets the table still be closed.
        if ((WorldStates.IsCrabPotOnWinchHook == true || WorldStates.IsWinchHookTaken) && WorldStates.IsCrabPotOnLauncher == false) return true;
        if (WorldStates.IsLauncherActionAvailable == true && WorldStates.IsPlayerSortingCrabs == false &&
            WorldStates.IsCrabPotOnLauncher == true && WorldStates.IsCrabPotWithCrabs == true) return true;

        return WorldStates.IsSortingTableOpen;
      }
    }

    public override IReadOnlyList<ISubtask> Subtasks
    {
      get
      {
        // Built on first read from the four subtasks created by the constructor, in the order they
        // are done; each read wraps the same list read-only.
        if (_Subtasks == null)
          _Subtasks = new List<Subtask>
          {
            _PlaceThePotOnLauncher,
            _MoveSortingTableForward,
            _SpillOutCrabs,
            _MoveSortingTableBackward
          };

        return _Subtasks.AsReadOnly();
      }
    }

    /// <summary>
    /// Reads WorldStates.LauncherCrabPot on every access, so it follows whichever pot is currently
    /// on the launcher.
    /// </summary>
    [IgnoreMember]
    private ITaskManageableCrabPot _CrabPot => WorldStates.LauncherCrabPot;


    /// <summary>
    /// Subtasks are created here so the Subtasks list has non-null entries before StartWorking; the
    /// hook flag starts false.
    /// </summary>
    public SpillOutCrabs()
    {
      _PlaceThePotOnLauncher = new Subtask();
      _MoveSortingTableForward = new Subtask();
      _SpillOutCrabs = new Subtask();
      _MoveSortingTableBackward = new Subtask();
      _CrewmanHand = new Dictionary<CrewmanHand, bool>() {
        { CrewmanHand.IsWinchHookTaken, false }
      };
    }

    protected internal override void AddListeners()
    {
      _SubtasksProgressHandle = Timing.RunCoroutine(SubtasksProgressCycle());
    }

    protected internal override void RemoveListeners()
    {
      // Setting IsRunning to false on an MEC handle ends that coroutine.
      if (_SubtasksProgressHandle.IsRunning)
        _SubtasksProgressHandle.IsRunning = false;
    }

    protected internal override void StartWorking()
    {
      base.StartWorking();

      // A crewman already holding the winch hook is recorded as holding it, so the place-pot loop
      // runs even without a pot on the hook.
      if (AssignedCrewman.Hand.CurrentItem != null)
      {
        if (AssignedCrewman.Hand.CurrentItem.Type == EntityType.WinchHook)
          _CrewmanHand[CrewmanHand.IsWinchHookTaken] = true;
      }

      _IsWorking = true;
      // Waypoints must exist before the coroutines below start, because each of them indexes
      // _NavigationWaypoints.
      InitializeWaypoints();
      AttachToCrewmanEvents();
      // All four subtasks reopen on every start; SubtasksProgressCycle then moves them on to
      // InProgress or Completed.
      _PlaceThePotOnLauncher.CurrentStatus = Subtask.Status.Open;
      _MoveSortingTableForward.CurrentStatus = Subtask.Status.Open;
      _SpillOutCrabs.CurrentStatus = Subtask.Status.Open;
      _MoveSortingTableBackward.CurrentStatus = Subtask.Status.Open;
      // Starting from Default means the first WalkingCycle pass issues a walk whenever its choice
      // differs or the crewman is out of range of the grappling hook waypoint.
      ResetDestination();

      _WalkingCycleHandle = Timing.RunCoroutine(WalkingCycle());
      _OpenCrabPotDoorHandle = Timing.RunCoroutine(OpenCrabPotDoorCycle());
      _OpenSortingTableHandle = Timing.RunCoroutine(OpenSortingTableCycle());
      _CloseSortingTableHandle = Timing.RunCoroutine(CloseSortingTableCycle());
      _SpillOutCrabsHandle = Timing.RunCoroutine(SpillOutCrabsCycle());
      _PutCrabPotOnLauncherHandle = Timing.RunCoroutine(PutCrabPotOnLauncherCycle());
    }

    protected internal override void StopWorking()
    {
      base.StopWorking();

      _IsWorking = false;
      _IsWalkingToDestination = false;
      DetachFromCrewmanEvents();

      // Subtasks left InProgress fall back to Open; Completed ones keep their status.
      foreach (var subtask in Subtasks)
        if (subtask.CurrentStatus == Subtask.Status.InProgress)
          ((Subtask)subtask).CurrentStatus = Subtask.Status.Open;

      // Paused rather than killed, so the handles stay valid.
      Timing.PauseCoroutines(_WalkingCycleHandle);
      Timing.PauseCoroutines(_OpenCrabPotDoorHandle);
      Timing.PauseCoroutines(_OpenSortingTableHandle);
      Timing.PauseCoroutines(_CloseSortingTableHandle);
      Timing.PauseCoroutines(_SpillOutCrabsHandle);
      Timing.PauseCoroutines(_PutCrabPotOnLauncherHandle);

      // Any held item is dropped, not only the hook, and the hook flag is cleared together with
      // it.
      if (AssignedCrewman.Hand.CurrentItem != null)
      {
        _CrewmanHand[CrewmanHand.IsWinchHookTaken] = false;
        AssignedCrewman.Hand.Drop();
      }
    }

    protected internal override void StartCleanUp()
    {
      // Cleanup is reported through NotifyCleanedUp one second later.
      Timing.RunCoroutine(_DestroyAfterSomeTimeCoroutine());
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

    private void CrewmanOnDestinationReached(object sender, Crewman.DestinationReachedArgs args)
    {
      // Arrival is the only thing that clears this flag, which lets WalkingCycle choose again and
      // the action cycles act.
      _IsWalkingToDestination = false;
    }

    private void CrewmanOnDestinationChanged(object sender, Crewman.DestinationChangedArgs args)
    {
    }

    private IEnumerator<float> PutCrabPotOnLauncherCycle()
    {
      while (true)
      {
        // Loops while a pot hangs on the hook or the crewman holds it; each float.NegativeInfinity
        // yield waits one frame.
        while (WorldStates.IsCrabPotOnWinchHook == true || _CrewmanHand[CrewmanHand.IsWinchHookTaken] == true)
        {
          _PlaceThePotOnLauncher.CurrentStatus = Subtask.Status.InProgress;

          // A raised launcher draws the crewman to the launcher buttons in WalkingCycle, and here
          // it is lowered; the next choice then falls back to Default unless the table is open.
          if (_IsWalkingToDestination == false && _CurrentDestination == DestinationsOrder.Launcher_Action &&
              Vector3.Distance(AssignedCrewman.Position,
                _NavigationWaypoints[_CurrentDestination].Position) < AssignedCrewman.InteractionDistance)
            if (WorldStates.IsLauncherRaised == true)
              _Launcher.TryLower();

          // At the grappling hook waypoint: wait one second, take the hook into an empty hand,
          // then try to move the pot across.
          if (_IsWalkingToDestination == false && _CurrentDestination == DestinationsOrder.Default && Vector3.Distance(AssignedCrewman.Position, _NavigationWaypoints[_CurrentDestination].Position) < AssignedCrewman.InteractionDistance)
          {
            yield return Timing.WaitForSeconds(1f);

            if (AssignedCrewman.Hand.CurrentItem == null)
            {
              AssignedCrewman.Grab(_WinchHook as IPickableItem);
              _CrewmanHand[CrewmanHand.IsWinchHookTaken] = true;
            }

            // Read before TryDetach, so TryPlace receives the pot that hung on the hook when this
            // step began.
            var crabPot = WorldStates.WinchHookCrabPot;
            if (WorldStates.IsCrabPotOnLauncher == false && _WinchHook.TryDetach())
            {
              // The pot is detached and placed only when the launcher is empty. While a pot is
              // already there, the hand keeps the hook and the subtask stays in progress.
              _PlaceThePotOnLauncher.CurrentStatus = Subtask.Status.Completed;
              AssignedCrewman.Hand.Drop();
              _CrewmanHand[CrewmanHand.IsWinchHookTaken] = false;
              WorldStates.Launcher.TryPlace(crabPot);
            }

            yield return float.NegativeInfinity;
          }

          yield return float.NegativeInfinity;
        }
        yield return float.NegativeInfinity;
      }
    }

    private IEnumerator<float> OpenCrabPotDoorCycle()
    {
      while (true)
      {
        // Active only for a full pot on the launcher with its door shut; TryOpenDoor is retried
        // every frame while the crewman stands at the launcher waypoint.
        while (WorldStates.IsCrabPotOnLauncher == true && WorldStates.IsCrabPotWithCrabs == true && WorldStates.IsCrabPotDoorOpen == false)
        {
          if (_IsWalkingToDestination == false && _CurrentDestination == DestinationsOrder.CrabPot_OpenDoor &&
              Vector3.Distance(AssignedCrewman.Position,
                _NavigationWaypoints[_CurrentDestination].Position) < AssignedCrewman.InteractionDistance)
            ((ITaskManageableCrabPot)WorldStates.LauncherCrabPot).TryOpenDoor();

          yield return float.NegativeInfinity;
        }

        yield return float.NegativeInfinity;
      }
    }

    private IEnumerator<float> OpenSortingTableCycle()
    {
      while (true)
      {
        while (WorldStates.IsCrabPotOnLauncher == true && WorldStates.IsCrabPotWithCrabs == true && WorldStates.IsCrabPotDoorOpen == true && WorldStates.IsSortingTableOpen == false)
        {
          if (_IsWalkingToDestination == false && _CurrentDestination == DestinationsOrder.SortingTable_Buttons && Vector3.Distance(AssignedCrewman.Position, _NavigationWaypoints[_CurrentDestination].Position) < AssignedCrewman.InteractionDistance)
          {
            // An uncentred launcher is nudged one step per frame, lowered if raised and raised if
            // lowered, and TryOpen is still attempted in the same frame.
            if (WorldStates.IsLauncherCentered == false)
            {
              if (WorldStates.IsLauncherRaised == true)
                WorldStates.Launcher.TryLower();
              else if (WorldStates.IsLauncherLowered == true)
                WorldStates.Launcher.TryRise();
            }

            _SortingTable.TryOpen();
          }
          yield return float.NegativeInfinity;
        }
        yield return float.NegativeInfinity;
      }
    }

    private IEnumerator<float> CloseSortingTableCycle()
    {
      while (true)
      {
        // Since && binds tighter than ||, this reads: table open and either (pot on launcher and
        // empty) or (no pot on launcher).
        while (WorldStates.IsSortingTableOpen == true && (WorldStates.IsCrabPotOnLauncher == true && WorldStates.IsCrabPotWithCrabs == false || WorldStates.IsCrabPotOnLauncher == false))
        {
          if (_IsWalkingToDestination == false && _CurrentDestination == DestinationsOrder.SortingTable_Buttons && Vector3.Distance(AssignedCrewman.Position, _NavigationWaypoints[_CurrentDestination].Position) < AssignedCrewman.InteractionDistance)
          {
            _SortingTable.TryClose();
            
            // When Sorting Table is closing and there is a Crab Pot in a Launcher, ensure that the Crab Pot door is closed
            if (WorldStates.LauncherCrabPot != null)
              _CrabPot.TryCloseDoor();
          }
          
          yield return float.NegativeInfinity;
        }
        yield return float.NegativeInfinity;
      }
    }

    private IEnumerator<float> SpillOutCrabsCycle()
    {
      while (true)
      {
        // Needs every earlier step done: pot on launcher, crabs inside, door open, table open; a
        // successful TryAction completes the spill subtask.
        while (WorldStates.IsCrabPotOnLauncher == true && WorldStates.IsCrabPotWithCrabs == true && WorldStates.IsCrabPotDoorOpen == true && WorldStates.IsSortingTableOpen == true)
        {
          if (_IsWalkingToDestination == false && _CurrentDestination == DestinationsOrder.Launcher_Action &&
              Vector3.Distance(AssignedCrewman.Position,
                _NavigationWaypoints[_CurrentDestination].Position) < AssignedCrewman.InteractionDistance &&
              WorldStates.IsLauncherActionAvailable == true)
            if (WorldStates.Launcher.TryAction() == true)
              _SpillOutCrabs.CurrentStatus = Subtask.Status.Completed;

          yield return float.NegativeInfinity;
        }
        yield return float.NegativeInfinity;
      }
    }

    private IEnumerator<float> WalkingCycle()
    {
      while (true)
      {
        // Example: a full pot on the launcher with its door open and the table closed gives
        // SortingTable_Buttons; after arrival and the table opening, the next pass gives
        // Launcher_Action.
        if (_IsWalkingToDestination == false)
        {
          var newDestination = DestinationsOrder.Default;

          if (WorldStates.IsCrabPotOnLauncher == true && WorldStates.IsCrabPotWithCrabs == true)
          {
            if (WorldStates.IsCrabPotDoorOpen == false)
              newDestination = DestinationsOrder.CrabPot_OpenDoor;
            else if (WorldStates.IsSortingTableOpen == false)
              newDestination = DestinationsOrder.SortingTable_Buttons;
            else
              newDestination = DestinationsOrder.Launcher_Action;
          }
          else if (WorldStates.IsLauncherRaised == true)
            newDestination = DestinationsOrder.Launcher_Action;
          else if (WorldStates.IsSortingTableOpen == true)
            newDestination = DestinationsOrder.SortingTable_Buttons;

          // A walk is reissued when the choice changes or the crewman is beyond interaction
          // distance of the current waypoint; the distance is measured to the old destination,
          // before it is replaced.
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

    private IEnumerator<float> SubtasksProgressCycle()
    {
      while (true)
      {
        // Temporary blocker while the hook is in interaction but _CrewmanHand says this crewman
        // does not hold it; never added once the place-pot subtask is Completed.
        if (WorldStates.IsWinchHookInInteraction == true && _CrewmanHand[CrewmanHand.IsWinchHookTaken] == false)
        {
          if (_PlaceThePotOnLauncher.CurrentStatus != Subtask.Status.Completed)
            _PlaceThePotOnLauncher.AddBlocker(Subtask.BlockerType.Temporary);
        }
        else
          _PlaceThePotOnLauncher.RemoveBlocker(Subtask.BlockerType.Temporary);

        // WrongState is cleared only while a pot is on the hook and the launcher is free.
        if (WorldStates.IsCrabPotOnWinchHook == true && WorldStates.IsCrabPotOnLauncher == false)
          _PlaceThePotOnLauncher.RemoveBlocker(Subtask.BlockerType.WrongState);
        else
        {
          if (_PlaceThePotOnLauncher.CurrentStatus != Subtask.Status.Completed)
            _PlaceThePotOnLauncher.AddBlocker(Subtask.BlockerType.WrongState);
        }

        // A broken table blocks both table moves unless they are already Completed.
        if (WorldStates.IsSortingTableBroken == true)
        {
          if (_MoveSortingTableForward.CurrentStatus != Subtask.Status.Completed)
            _MoveSortingTableForward.AddBlocker(Subtask.BlockerType.Broken);

          if (_MoveSortingTableBackward.CurrentStatus != Subtask.Status.Completed)
            _MoveSortingTableBackward.AddBlocker(Subtask.BlockerType.Broken);
        }
        else
        {
          _MoveSortingTableForward.RemoveBlocker(Subtask.BlockerType.Broken);
          _MoveSortingTableBackward.RemoveBlocker(Subtask.BlockerType.Broken);
        }

        // With crabs still in the pot, spilling stays blocked until the launcher action is
        // available; once empty, a spill still InProgress after the first two subtasks completed
        // is marked Completed.
        if (WorldStates.IsCrabPotWithCrabs)
        {
          if (WorldStates.IsLauncherActionAvailable == true)
            _SpillOutCrabs.RemoveBlocker(Subtask.BlockerType.WrongState);
          else
          {
            if (_SpillOutCrabs.CurrentStatus != Subtask.Status.Completed)
              _SpillOutCrabs.AddBlocker(Subtask.BlockerType.WrongState);
          }
        }
        else if (_PlaceThePotOnLauncher.CurrentStatus == Subtask.Status.Completed &&
                 _MoveSortingTableForward.CurrentStatus == Subtask.Status.Completed &&
                 _SpillOutCrabs.CurrentStatus == Subtask.Status.InProgress)
          _SpillOutCrabs.CurrentStatus = Subtask.Status.Completed;

        // A full pot with the table closed starts the forward move; once IsSortingTableClosed is
        // false the forward move counts as done and spilling starts, without requiring
        // IsSortingTableOpen.
        if (WorldStates.IsCrabPotWithCrabs == true)
        {
          if (WorldStates.IsSortingTableClosed == true)
          {
            if (IsAvailable == true && _IsWorking == true)
              _MoveSortingTableForward.CurrentStatus = Subtask.Status.InProgress;
          }
          else
          {
            if (_MoveSortingTableForward.CurrentStatus == Subtask.Status.InProgress)
              _MoveSortingTableForward.CurrentStatus = Subtask.Status.Completed;

            if (IsAvailable == true && _IsWorking == true)
              _SpillOutCrabs.CurrentStatus = Subtask.Status.InProgress;
          }
        }
        else if (WorldStates.IsSortingTableOpen == true)
        {
          if (IsAvailable == true && _IsWorking == true)
            _MoveSortingTableBackward.CurrentStatus = Subtask.Status.InProgress;
        }
        else if (_MoveSortingTableBackward.CurrentStatus == Subtask.Status.InProgress)
          _MoveSortingTableBackward.CurrentStatus = Subtask.Status.Completed;
        else if (_IsWorking == false)
          _MoveSortingTableBackward.CurrentStatus = Subtask.Status.Completed;

        yield return Timing.WaitForOneFrame;
      }
    }

    private void ResetDestination()
    {
      _CurrentDestination = DestinationsOrder.Default;
    }

    private void InitializeWaypoints()
    {
      // Rebuilt on every StartWorking; Default and Winch both resolve to the grappling hook
      // waypoint.
      _NavigationWaypoints = new Dictionary<DestinationsOrder, NavigationWaypoint>
      {
        { DestinationsOrder.Default, _NavigationSystem.GetWaypoint(WaypointType.GrapplingHook) },
        { DestinationsOrder.CrabPot_OpenDoor, _NavigationSystem.GetWaypoint(WaypointType.Launcher) },
        { DestinationsOrder.Launcher_Action, _NavigationSystem.GetWaypoint(WaypointType.LauncherButtons) },
        { DestinationsOrder.SortingTable_Buttons, _NavigationSystem.GetWaypoint(WaypointType.SortingTableButtons) },
        { DestinationsOrder.Console_Winch, _NavigationSystem.GetWaypoint(WaypointType.Console) },
        { DestinationsOrder.Winch, _NavigationSystem.GetWaypoint(WaypointType.GrapplingHook) }
      };
    }

    private IEnumerator<float> _DestroyAfterSomeTimeCoroutine()
    {
      yield return Timing.WaitForSeconds(1f);
      NotifyCleanedUp();
    }

  }
}
