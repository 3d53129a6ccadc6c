/*
 * Collects the state of the deck equipment (crane, launcher, coiler, winch and winch hook,
 * grappling hook, storages, grinder, sorting table and object organizer) into read-only flags that
 * other gameplay code can query and the Odin inspector can display. Zenject injects the devices
 * first and then calls Initialize, which subscribes to each device's events and, for most groups,
 * seeds the cached flags from the device's current state. Some properties read a device live on
 * every access; others return fields that only the event handlers update. Dispose unsubscribes the
 * same groups. The winch hook attach handler reads the crab pot that the coiler handler has
 * cached.
 */
using System;
using System.Collections.Generic;
using Sellaro.DeadliestCatch.Gameplay.CrabsSorting;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling;
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.ItemOrganization;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;
using CrabPot = Sellaro.DeadliestCatch.Gameplay.CrabPot;

namespace Sellaro.DeadliestCatch
{
 public class WorldStates : IInitializable, IDisposable
 {
  /// <summary>
  /// Read live from the injected player controller on every access, so it is valid only after
  /// injection.
  /// </summary>
  [FoldoutGroup("Player")] [ShowInInspector] public Vector3 PlayerPosition => _PlayerController.Position;

  #region Crab Pot

  private bool _IsCrabPotOnDeck = false;

  private bool _IsCrabPotInOrganizer = false;

  /// <summary>
  /// The organizer flag is recomputed from capacity by the object organizer handlers.
  /// </summary>
  [FoldoutGroup("CrabPot")] [ShowInInspector]
  public bool IsAnyCrabPotAvailable => _IsCrabPotInOrganizer || _IsCrabPotOnDeck;

  [FoldoutGroup("Deck")]
  [FoldoutGroup("CrabPot")]
  [ShowInInspector]
  public bool IsCrabPotOnDeck => _IsCrabPotOnDeck;


  [FoldoutGroup("ObjectOrganizer")]
  [FoldoutGroup("CrabPot")]
  [ShowInInspector]
  public bool IsCrabPotInOrganizer => _IsCrabPotInOrganizer;

  #endregion

  #region Crane

  /// <summary>
  /// Injected by Zenject; every crane property dereferences it, so none of them can be read before
  /// injection.
  /// </summary>
  [Inject] private Crane _Crane;

  [FoldoutGroup("Crane")] [ShowInInspector]
  public bool IsCraneControlledByPlayer => _Crane.IsControlledByPlayer;

  /// <summary>
  /// Set only by CraneOnQualityLevelChanged, so it stays false until the crane raises its first
  /// quality change.
  /// </summary>
  [FoldoutGroup("Crane")] [ShowInInspector]
  public bool IsCraneBroken { get; private set; }

  /// <summary>
  /// Picking up from the launcher needs an empty, closed pot with no bait and no buoy. For example,
  /// a closed pot with bait attached gives false. LauncherCrabPot is the pot cached by the placed
  /// handler, while the other terms read the launcher's current launchable directly.
  /// </summary>
  [FoldoutGroup("Crane")] [ShowInInspector]
  public bool IsCraneAbleToPickCrabPotFromLauncher => LauncherCrabPot != null &&
                                                      IsCrabPotDoorClose &&
                                                      !IsCrabPotWithBait &&
                                                      !IsCrabPotWithBuoy &&
                                                      !IsCrabPotWithCrabs;

  /// <summary>
  /// Any attached object makes this true. CraneCrabPot below narrows with "as", so it returns null
  /// when the attached object is not a CrabPot.
  /// </summary>
  [FoldoutGroup("Crane")]
  [FoldoutGroup("CrabPot")]
  [ShowInInspector]
  public bool IsCrabPotOnCrane => _Crane.CurrentlyAttachedObject != null;

  public CrabPot.CrabPot CraneCrabPot => IsCrabPotOnCrane ? _Crane.CurrentlyAttachedObject as CrabPot.CrabPot : null;

  #endregion

  #region Bait

  private bool _IsBaitAvailableOnDeck = false;

  /// <summary>
  /// Kept by the grinder handlers, which look only at the bait types in _BaitEntityTypes.
  /// </summary>
  private bool _IsBaitAvailableInGrinder = false;

  /// <summary>
  /// Kept by the fridge handlers, which also look only at the bait types in _BaitEntityTypes.
  /// </summary>
  private bool _IsBaitAvailableInFridge = false;

  /// <summary>
  /// True if bait is available in any of the three places.
  /// </summary>
  [FoldoutGroup("Bait")] [ShowInInspector]
  public bool IsAnyBaitAvailable => _IsBaitAvailableInGrinder || _IsBaitAvailableInFridge || _IsBaitAvailableOnDeck;

  [FoldoutGroup("Bait")] [ShowInInspector]
  public bool IsBaitAvailableOnDeck => _IsBaitAvailableOnDeck;

  [FoldoutGroup("Bait")] [ShowInInspector]
  public bool IsBaitAvailableInGrinder => _IsBaitAvailableInGrinder;

  [FoldoutGroup("Bait")] [ShowInInspector]
  public bool IsBaitAvailableInFridge => _IsBaitAvailableInFridge;

  #endregion

  #region Buoy

  private bool _IsBuoyAvailableOnDeck = false;

  /// <summary>
  /// Seeded in AddBasketListeneres and then kept by the basket put and take handlers.
  /// </summary>
  private bool _IsBuoyAvailableInBasket = false;

  [FoldoutGroup("Buoy")] [ShowInInspector]
  public bool IsAnyBuoyAvailable => _IsBuoyAvailableOnDeck || _IsBuoyAvailableInBasket;

  [FoldoutGroup("Buoy")] [ShowInInspector]
  public bool IsBuoyAvailableOnDeck => _IsBuoyAvailableOnDeck;

  [FoldoutGroup("Buoy")] [ShowInInspector]
  public bool IsBuoyAvailableInBasket => _IsBuoyAvailableInBasket;

  #endregion

  #region Launcher

  /// <summary>
  /// Set when the launcher releases its launchable, and cleared when the next launchable is placed.
  /// </summary>
  private bool _IsLauncherCrabPotThrown = false;

  private bool _IsLauncherCleaned = false;

  /// <summary>
  /// Result of the sorting test on the launcher pot's crab count. It is cleared when the pot is
  /// taken off the launcher.
  /// </summary>
  private bool _IsLauncherActionAvailable = false;


  /// <summary>
  /// Set only by the launcher quality handler and stays false until the first quality change.
  /// </summary>
  [FoldoutGroup("Launcher")] [ShowInInspector]
  public bool IsLauncherBroken { get; private set; }

  /// <summary>
  /// Each of these three compares the launcher's current state live; nothing is cached.
  /// </summary>
  [FoldoutGroup("Launcher")] [ShowInInspector]
  public bool IsLauncherLowered => _Launcher.CurrentState == Gameplay.Equipment.Launcher.WorldState.Down;

  [FoldoutGroup("Launcher")] [ShowInInspector]
  public bool IsLauncherCentered => _Launcher.CurrentState == Gameplay.Equipment.Launcher.WorldState.Middle;

  [FoldoutGroup("Launcher")] [ShowInInspector]
  public bool IsLauncherRaised => _Launcher.CurrentState == Gameplay.Equipment.Launcher.WorldState.Up;

  /// <summary>
  /// Ready to throw means a pot is on the launcher with its door closed and both bait and buoy
  /// attached. Crabs are not checked here.
  /// </summary>
  [FoldoutGroup("CrabPot")]
  [FoldoutGroup("Launcher")]
  [ShowInInspector]
  public bool IsLauncherCrabPotReadyToThrow =>
   IsCrabPotOnLauncher && IsCrabPotDoorClose && IsCrabPotWithBait && IsCrabPotWithBuoy;

  [FoldoutGroup("CrabPot")]
  [FoldoutGroup("Launcher")]
  [ShowInInspector]
  public bool IsLauncherCrabPotThrown => _IsLauncherCrabPotThrown;

  /// <summary>
  /// Derived live: the launcher is lowered and holds no launchable.
  /// </summary>
  [FoldoutGroup("Launcher")] [ShowInInspector]
  public bool IsLauncherCleaned => IsLauncherLowered && !IsCrabPotOnLauncher;

  [FoldoutGroup("Launcher")] [ShowInInspector]
  public bool IsLauncherActionAvailable => _IsLauncherActionAvailable;

  [Inject] private Launcher _Launcher;


  #endregion

  #region CrabPot - Launcher

  /// <summary>
  /// Cached pot from the last placed event. It is null when the launcher was empty at that point or
  /// the pot has since been taken.
  /// </summary>
  public CrabPot.CrabPot LauncherCrabPot { get; private set; }

  [FoldoutGroup("CrabPot")]
  [FoldoutGroup("Launcher")]
  [ShowInInspector]
  public bool IsCrabPotOnLauncher => _Launcher.CurrentLaunchable != null;

  /// <summary>
  /// This and the following pot checks cast CurrentLaunchable directly to CrabPot, so any
  /// launchable on the launcher must be a CrabPot or the cast throws InvalidCastException.
  /// </summary>
  [FoldoutGroup("CrabPot")]
  [FoldoutGroup("Launcher")]
  [ShowInInspector]
  public bool IsCrabPotWithCrabs =>
   _Launcher.CurrentLaunchable != null && ((CrabPot.CrabPot)_Launcher.CurrentLaunchable).Crabs.Count > 0;

  [FoldoutGroup("CrabPot")]
  [FoldoutGroup("Launcher")]
  [ShowInInspector]
  public bool IsCrabPotWithBuoy =>
   _Launcher.CurrentLaunchable != null && ((CrabPot.CrabPot)_Launcher.CurrentLaunchable).Buoy != null;

  [FoldoutGroup("CrabPot")]
  [FoldoutGroup("Launcher")]
  [ShowInInspector]
  public bool IsCrabPotWithBait =>
   _Launcher.CurrentLaunchable != null && ((CrabPot.CrabPot)_Launcher.CurrentLaunchable).Bait != null;

  /// <summary>
  /// Open and Closed are tested separately and both are false when the launcher is empty, so
  /// !IsCrabPotDoorOpen does not imply the door is closed.
  /// </summary>
  [FoldoutGroup("CrabPot")]
  [FoldoutGroup("Launcher")]
  [ShowInInspector]
  public bool IsCrabPotDoorOpen =>
   _Launcher.CurrentLaunchable != null &&
   ((CrabPot.CrabPot)_Launcher.CurrentLaunchable).DoorState == CrabPot.CrabPot.DoorStateEnum.Open;

  [FoldoutGroup("CrabPot")]
  [FoldoutGroup("Launcher")]
  [ShowInInspector]
  public bool IsCrabPotDoorClose =>
   _Launcher.CurrentLaunchable != null &&
   ((CrabPot.CrabPot)_Launcher.CurrentLaunchable).DoorState == CrabPot.CrabPot.DoorStateEnum.Closed;

  /// <summary>
  /// Subscribes to the cached pot's crab removal and runs the handler once at once, so that
  /// _IsLauncherActionAvailable matches the pot's current crab count without waiting for the first
  /// removal.
  /// </summary>
  private void AddLauncherCrabPotListeners()
  {
   if (LauncherCrabPot == null)
   {
    return;
   }

   LauncherCrabPot.OnRemoveCrabsEvent += LauncherCrabPotOnOnRemoveCrabsEvent;
   LauncherCrabPotOnOnRemoveCrabsEvent(this, null);
  }

  /// <summary>
  /// Must run while LauncherCrabPot still refers to the pot that was subscribed.
  /// LauncherOnLaunchableTaken calls it before clearing the field.
  /// </summary>
  private void RemoveLauncherCrabPotListeners()
  {
   LauncherCrabPot.OnRemoveCrabsEvent -= LauncherCrabPotOnOnRemoveCrabsEvent;
  }

  /// <summary>
  /// Ignores its arguments, so AddLauncherCrabPotListeners can call it with null args. The result
  /// depends only on the sorting test applied to the pot's current crab count.
  /// </summary>
  private void LauncherCrabPotOnOnRemoveCrabsEvent(object sender, CrabPot.CrabPot.RemoveCrabsArgs args)
  {
   _IsLauncherActionAvailable = _Sorting.TestForCrabs(LauncherCrabPot.Crabs.Count);
  }

  #endregion

  #region Crane Events

  /// <summary>
  /// Only the quality event is tracked here; every other crane property reads the crane live.
  /// </summary>
  private void AddCraneListeners()
  {
   ((IHydraulicDevice)_Crane).QualityLevelChanged += CraneOnQualityLevelChanged;
  }

  private void RemoveCraneListeners()
  {
   ((IHydraulicDevice)_Crane).QualityLevelChanged -= CraneOnQualityLevelChanged;
  }

  /// <summary>
  /// Only QualityLevel.Damaged counts as broken, and any other level clears the flag.
  /// </summary>
  private void CraneOnQualityLevelChanged(object sender, Quality.LevelChangedArgs args)
  {
   IsCraneBroken = args.Level == QualityLevel.Damaged;
  }

  #endregion

  #region Launcher Events

  /// <summary>
  /// Exposes the injected launcher to callers through its task-management interface.
  /// </summary>
  public ITaskManageableLauncher Launcher => _Launcher;


  /// <summary>
  /// Subscribes to the launcher's placement, release, take, throw and quality events.
  /// RemoveLauncherListeners detaches the same list.
  /// </summary>
  private void AddLauncherListeners()
  {
   _Launcher.LaunchablePlaced += LauncherOnLaunchablePlaced;
   _Launcher.LaunchableReleased += LauncherOnLaunchableReleased;
   _Launcher.LaunchableTaken += LauncherOnLaunchableTaken;
   _Launcher.LaunchableThrowContent += LauncherOnLaunchableThrowContent;
   ((IHydraulicDevice)_Launcher).QualityLevelChanged += LauncherOnQualityLevelChanged;

   // Replays a placed event with the current launchable so that LauncherCrabPot and its crab
   // listener are set at startup. When the launcher is empty, the args carry null and
   // LauncherCrabPot stays null.
   LauncherOnLaunchablePlaced(this, new Launcher.LaunchablePlacedArgs(_Launcher.CurrentLaunchable));
  }

  private void RemoveLauncherListeners()
  {
   _Launcher.LaunchablePlaced -= LauncherOnLaunchablePlaced;
   _Launcher.LaunchableReleased -= LauncherOnLaunchableReleased;
   _Launcher.LaunchableTaken -= LauncherOnLaunchableTaken;
   _Launcher.LaunchableThrowContent -= LauncherOnLaunchableThrowContent;
   ((IHydraulicDevice)_Launcher).QualityLevelChanged -= LauncherOnQualityLevelChanged;
  }

  private void LauncherOnLaunchableThrowContent(object sender, Launcher.LaunchableThrowContentArgs args)
  {
  }

  /// <summary>
  /// The thrown flag stays true until the next launchable is placed.
  /// </summary>
  private void LauncherOnLaunchableReleased(object sender, Launcher.LaunchableReleasedArgs args)
  {
   _IsLauncherCrabPotThrown = true;
  }

  /// <summary>
  /// Resets the thrown flag and caches the new pot. Casting a null launchable gives null, in which
  /// case no crab listener is added.
  /// </summary>
  private void LauncherOnLaunchablePlaced(object sender, Launcher.LaunchablePlacedArgs args)
  {
   _IsLauncherCrabPotThrown = false;
   LauncherCrabPot = (CrabPot.CrabPot)args.Launchable;
   if (LauncherCrabPot != null)
   {
    AddLauncherCrabPotListeners();
   }
  }

  /// <summary>
  /// Unsubscribes only when the taken launchable is the cached pot. The cache and the action flag
  /// are cleared in every case.
  /// </summary>
  private void LauncherOnLaunchableTaken(object sender, Launcher.LaunchableTakenArgs args)
  {
   if (LauncherCrabPot == (CrabPot.CrabPot)args.Launchable)
   {
    RemoveLauncherCrabPotListeners();
   }

   LauncherCrabPot = null;
   _IsLauncherActionAvailable = false;
  }

  /// <summary>
  /// Same rule as the crane: only Damaged sets the flag.
  /// </summary>
  private void LauncherOnQualityLevelChanged(object sender, Quality.LevelChangedArgs args)
  {
   IsLauncherBroken = args.Level == QualityLevel.Damaged;
  }

  #endregion

  #region GrapplingHook

  private bool _IsGrapplingHookPullingActive;

  /// <summary>
  /// Seeded from ResolveAll and then kept by the pot detection enter and leave handlers.
  /// </summary>
  private bool _IsCrabPotInCatchRange = false;

  private bool _IsCrabPotCatched = false;

  [FoldoutGroup("GrapplingHook")] [ShowInInspector]
  public bool IsAnyGrapplingHookAvailable => _IsGrapplingHookAvailableOnDeck || IsGrapplingHookAvailableInStorage;

  /// <summary>
  /// Reads the slot live, while CurrentGrapplingHookInSlot is a separate value cached by the slot
  /// events.
  /// </summary>
  [FoldoutGroup("GrapplingHook")] [ShowInInspector]
  public bool IsGrapplingHookInSlot => _Slot.ContainsGrapplingHook;

  private GrapplingHook _CurrentGrapplingHookInSlot = null;

  [FoldoutGroup("GrapplingHook")] [ShowInInspector]
  public GrapplingHook CurrentGrapplingHookInSlot => _CurrentGrapplingHookInSlot;

  [FoldoutGroup("GrapplingHook")] [ShowInInspector]
  public bool IsGrapplingHookPullingActive => _IsGrapplingHookPullingActive;

  private bool _IsGrapplingHookWorking = false;

  private bool _IsGrapplingHookAvailableOnDeck = false;

  [FoldoutGroup("GrapplingHook")] [ShowInInspector]
  public bool IsGrapplingHookAvailableOnDeck => _IsGrapplingHookAvailableOnDeck;

  /// <summary>
  /// Counts the grappling hooks held in the warehouse on every read.
  /// </summary>
  [FoldoutGroup("GrapplingHook")] [ShowInInspector]
  public bool IsGrapplingHookAvailableInStorage => _Warehouse.Content[EntityType.GrapplingHook].Count > 0;

  /// <summary>
  /// Delegated live to the pot activation service.
  /// </summary>
  [FoldoutGroup("GrapplingHook")] [ShowInInspector]
  public bool IsGrapplingHookReady => _PotActivation.IsGrapplingHookReady;

  [FoldoutGroup("GrapplingHook")]
  [ShowInInspector]
  public bool IsGrapplingHookWorking => _IsGrapplingHookWorking;

  [FoldoutGroup("CrabPot")]
  [FoldoutGroup("GrapplingHook")]
  [ShowInInspector]
  public bool IsCrabPotInCatchRange => _IsCrabPotInCatchRange;

  [FoldoutGroup("CrabPot")]
  [FoldoutGroup("GrapplingHook")]
  [ShowInInspector]
  public bool IsCrabPotCatched => _IsCrabPotCatched;

  [Inject] private GrapplingHookSlot _Slot;

  /// <summary>
  /// The warehouse is injected by id, so it is the storage bound under StorageTypes.Warehouse
  /// rather than the fridge or the basket.
  /// </summary>
  [Inject(Id = StorageTypes.Warehouse)] private ITaskManageableStorage _Warehouse;

  [Inject] private ITaskManageablePotCatching _PotCatching;

  [Inject] private ITaskManageablePotDetection _PotDetection;

  [Inject] private ITaskManageablePotActivation _PotActivation;

  /// <summary>
  /// Hooks up the slot, pot catching and pot detection events. It has no replay for the slot or
  /// catching state, so those flags start false.
  /// </summary>
  private void AddGrapplingHookListeners()
  {
   _Slot.HookPutAway += OnHookPutIntoSlot;
   _Slot.HookTaken += OnHookTakenFromSlot;

   _PotCatching.CatchingStarted += PotCatchingOnCatchingStarted;
   _PotCatching.CatchingEnded += PotCatchingOnCatchingEnded;
   _PotCatching.PullStarted += PotCatchingOnPullStarted;
   _PotCatching.PullInterrupted += PotCatchingOnPullInterrupted;
   _PotCatching.PullCompleted += PotCatchingOnPullCompleted;

   _PotDetection.PotEntersZone += PotDetectionOnPotEntersZone;
   _PotDetection.PotLeavesZone += PotDetectionOnPotLeavesZone;

   // Seeds the range flag: true if detection currently resolves at least one pot.
   _IsCrabPotInCatchRange = _PotDetection.ResolveAll().Count > 0;
  }

  /// <summary>
  /// Caches the hook and decides whether it works from its durability. For example, durability 0
  /// gives not working, and 0.5 gives working.
  /// </summary>
  private void OnHookPutIntoSlot(object sender, GrapplingHookSlot.HookPutAwayArgs args)
  {
   _CurrentGrapplingHookInSlot = args.Hook;
   _IsGrapplingHookWorking = ((IDurableEquipment)args.Hook).Durability > 0f;
  }

  /// <summary>
  /// Clears only the cached hook. _IsGrapplingHookWorking keeps the value computed at the last
  /// put-away.
  /// </summary>
  private void OnHookTakenFromSlot(object sender, GrapplingHookSlot.HookTakenArgs args)
  {
   _CurrentGrapplingHookInSlot = null;
  }

  /// <summary>
  /// The catching start and end events drive _IsPlayerCatchingCrabPot, which is declared in the
  /// Object Organizer region.
  /// </summary>
  private void PotCatchingOnCatchingStarted(object sender, EventArgs args)
  {
   _IsPlayerCatchingCrabPot = true;
  }

  private void PotCatchingOnCatchingEnded(object sender, EventArgs args)
  {
   _IsPlayerCatchingCrabPot = false;
  }

  /// <summary>
  /// Pulling is active from PullStarted until either PullCompleted or PullInterrupted.
  /// </summary>
  private void PotCatchingOnPullStarted(object sender, EventArgs args)
  {
   _IsGrapplingHookPullingActive = true;
  }

  private void PotCatchingOnPullCompleted(object sender, EventArgs args)
  {
   _IsGrapplingHookPullingActive = false;
  }

  private void PotCatchingOnPullInterrupted(object sender, EventArgs args)
  {
   _IsGrapplingHookPullingActive = false;
  }

  /// <summary>
  /// Recomputes the flag instead of clearing it, because another pot may still be in the zone. For
  /// example, with two pots in the zone and one leaving, ResolveAll returns 1 and the flag stays
  /// true.
  /// </summary>
  private void PotDetectionOnPotLeavesZone(object sender, EventArgs args)
  {
   _IsCrabPotInCatchRange = _PotDetection.ResolveAll().Count > 0;
  }

  /// <summary>
  /// An entering pot is enough to set the flag, so no recount is needed.
  /// </summary>
  private void PotDetectionOnPotEntersZone(object sender, EventArgs args)
  {
   _IsCrabPotInCatchRange = true;
  }

  /// <summary>
  /// Mirrors AddGrapplingHookListeners handler for handler.
  /// </summary>
  private void RemoveGrapplingHookListeners()
  {
   _Slot.HookPutAway -= OnHookPutIntoSlot;
   _Slot.HookTaken -= OnHookTakenFromSlot;

   _PotCatching.CatchingStarted -= PotCatchingOnCatchingStarted;
   _PotCatching.CatchingEnded -= PotCatchingOnCatchingEnded;
   _PotCatching.PullStarted -= PotCatchingOnPullStarted;
   _PotCatching.PullInterrupted -= PotCatchingOnPullInterrupted;
   _PotCatching.PullCompleted -= PotCatchingOnPullCompleted;

   _PotDetection.PotEntersZone -= PotDetectionOnPotEntersZone;
   _PotDetection.PotLeavesZone -= PotDetectionOnPotLeavesZone;
  }

  #endregion

  #region Winch

  [Inject] private Winch _Winch;

  private bool _IsWinchWorking = false;

  private bool _IsWinchLowered = false;

  private bool _IsWinchRaised = false;

  [FoldoutGroup("Winch")] [ShowInInspector]
  public bool IsWinchWorking => _IsWinchWorking;

  [FoldoutGroup("Winch")] [ShowInInspector]
  public bool IsWinchLowered => _IsWinchLowered;

  [FoldoutGroup("Winch")] [ShowInInspector]
  public bool IsWinchRaised => _IsWinchRaised;

  /// <summary>
  /// Subscribes and replays the winch's current world state, so the lowered and raised flags are
  /// right from startup.
  /// </summary>
  private void AddWinchListeners()
  {
   _Winch.OnStateChanged += WinchOnOnStateChanged;
   WinchOnOnStateChanged(this, new Winch.StateChanged(_Winch.WorldState));
  }

  private void RemoveWinchListeners()
  {
   _Winch.OnStateChanged -= WinchOnOnStateChanged;
  }

  /// <summary>
  /// Lowered covers Down, MovingDown and HookPicked; raised covers Up and MovingUp. The two sets do
  /// not overlap, and any other state leaves both flags false.
  /// </summary>
  private void WinchOnOnStateChanged(object sender, Winch.StateChanged args)
  {
   _IsWinchLowered = args.WorldState == Winch.WorldStateEnum.Down ||
                     args.WorldState == Winch.WorldStateEnum.MovingDown ||
                     args.WorldState == Winch.WorldStateEnum.HookPicked;
   _IsWinchRaised = args.WorldState == Winch.WorldStateEnum.Up ||
                    args.WorldState == Winch.WorldStateEnum.MovingUp;
  }

  #endregion

  #region Winch hook

  [Inject] private WinchHook _WinchHook;

  private bool _IsWinchHookAttachedToCoiler = false;

  /// <summary>
  /// Set by the winch hook attach handler and cleared on detach.
  /// </summary>
  public CrabPot.CrabPot WinchHookCrabPot { get; private set; }

  /// <summary>
  /// Set by the coiler state handler from whatever the coiler currently holds.
  /// </summary>
  public CrabPot.CrabPot CoilerCrabPot { get; private set; }

  private bool _IsCrabPotOnWinchHook = false;

  [FoldoutGroup("WinchHook")]
  [FoldoutGroup("Coiler")]
  [ShowInInspector]
  public bool IsWinchHookAttachedToCoiler => _IsWinchHookAttachedToCoiler;

  [FoldoutGroup("CrabPot")]
  [FoldoutGroup("WinchHook")]
  [ShowInInspector]
  public bool IsCrabPotOnWinchHook => _IsCrabPotOnWinchHook;

  private bool _IsWinchHookTaken = false;

  private bool _IsWinchHookDropped = false;

  private bool _IsWinchHookInInteraction = false;

  [FoldoutGroup("WinchHook")]
  [ShowInInspector]
  public bool IsWinchHookTaken => _IsWinchHookTaken;

  [FoldoutGroup("WinchHook")]
  [ShowInInspector]
  public bool IsWinchHookDropped => _IsWinchHookDropped;

  [FoldoutGroup("WinchHook")]
  [ShowInInspector]
  public bool IsWinchHookInInteraction => _IsWinchHookInInteraction;

  /// <summary>
  /// No current state is replayed, so the winch hook flags start false until the first grab, drop
  /// or attach.
  /// </summary>
  private void AddWinchHookListeners()
  {
   _WinchHook.Attached += WinchHookOnAttached;
   _WinchHook.Detached += WinchHookOnDetached;

   _WinchHook.Grabbed += WinchHookOnGrabbed;
   _WinchHook.Dropped += WinchHookOnDropped;
  }

  private void RemoveWinchHookListeners()
  {
   _WinchHook.Attached -= WinchHookOnAttached;
   _WinchHook.Detached -= WinchHookOnDetached;

   _WinchHook.Grabbed -= WinchHookOnGrabbed;
   _WinchHook.Dropped -= WinchHookOnDropped;
  }

  /// <summary>
  /// A grab marks the hook as taken and in interaction and clears dropped. The drop handler below
  /// sets the exact opposite.
  /// </summary>
  private void WinchHookOnGrabbed(object sender, WinchHook.GrabbedArgs args)
  {
   _IsWinchHookTaken = true;
   _IsWinchHookInInteraction = true;
   _IsWinchHookDropped = false;
  }

  private void WinchHookOnDropped(object sender, WinchHook.DroppedArgs args)
  {
   _IsWinchHookTaken = false;
   _IsWinchHookInInteraction = false;
   _IsWinchHookDropped = true;
  }

  /// <summary>
  /// The attachable is cast directly to CrabPot. The coiler flag is set only when the coiler
  /// currently holds this same pot; otherwise it is left as it was, and only a detach clears it.
  /// </summary>
  private void WinchHookOnAttached(object sender, WinchHook.AttachedArgs args)
  {
   WinchHookCrabPot = (CrabPot.CrabPot)args.Attachable;
   _IsCrabPotOnWinchHook = true;

   if (IsCrabPotOnCoiler && WinchHookCrabPot == CoilerCrabPot)
   {
    _IsWinchHookAttachedToCoiler = true;
   }
  }

  /// <summary>
  /// Detaching clears the cached pot and both attachment flags together.
  /// </summary>
  private void WinchHookOnDetached(object sender, WinchHook.DetachedArgs args)
  {
   WinchHookCrabPot = null;
   _IsCrabPotOnWinchHook = false;
   _IsWinchHookAttachedToCoiler = false;
  }

  #endregion

  #region Object Organizer

  private bool _IsPlayerSortingCrabs = false;

  /// <summary>
  /// Written by the pot catching handlers in the GrapplingHook region.
  /// </summary>
  private bool _IsPlayerCatchingCrabPot = false;

  [FoldoutGroup("Player")]
  [FoldoutGroup("SortingTable")]
  [ShowInInspector]
  public bool IsPlayerSortingCrabs => _IsPlayerSortingCrabs;

  [FoldoutGroup("Player")]
  [FoldoutGroup("GrapplingHook")]
  [ShowInInspector]
  public bool IsPlayerCatchingCrabPot => _IsPlayerCatchingCrabPot;

  [Inject] private PlayerController _PlayerController;

  [Inject] private ObjectOrganizer _ObjectOrganizer;

  /// <summary>
  /// Subscribes to put and take. Both handlers and the seed below use the same capacity test.
  /// </summary>
  private void AddObjectOrganizerListeners()
  {
   _ObjectOrganizer.OnPut += ObjectOrganizerOnOnPut;
   _ObjectOrganizer.OnTake += ObjectOrganizerOnOnTake;

   // The organizer counts as holding a pot whenever any capacity is used. For example, MaxCapacity
   // 4 and LeftCapacity 3 gives true, and 4 and 4 gives false.
   _IsCrabPotInOrganizer = _ObjectOrganizer.LeftCapacity < _ObjectOrganizer.MaxCapacity;
  }

  private void RemoveObjectOrganizerListeners()
  {
   _ObjectOrganizer.OnPut -= ObjectOrganizerOnOnPut;
   _ObjectOrganizer.OnTake -= ObjectOrganizerOnOnTake;
  }

  private void ObjectOrganizerOnOnTake(object sender, ObjectOrganizerArgs.Take args)
  {
   _IsCrabPotInOrganizer = _ObjectOrganizer.LeftCapacity < _ObjectOrganizer.MaxCapacity;
  }

  private void ObjectOrganizerOnOnPut(object sender, ObjectOrganizerArgs.Put args)
  {
   _IsCrabPotInOrganizer = _ObjectOrganizer.LeftCapacity < _ObjectOrganizer.MaxCapacity;
  }

  #endregion

  #region Basket/Buoy

  /// <summary>
  /// Injected by id as the buoy basket storage.
  /// </summary>
  [Inject(Id = StorageTypes.BuoyBasket)] private ItemsStorage _Basket;

  private void AddBasketListeneres()
  {
   _Basket.ItemPut += BasketOnItemPut;
   _Basket.ItemTaken += BasketOnItemTaken;

   // Checks ContainsKey before the count, so a basket with no buoy entry seeds false.
   _IsBuoyAvailableInBasket = _Basket.Content.ContainsKey(EntityType.Buoy) && _Basket.Content[EntityType.Buoy].Count > 0;
  }

  private void RemoveBasketListeners()
  {
   _Basket.ItemPut -= BasketOnItemPut;
   _Basket.ItemTaken -= BasketOnItemTaken;
  }

  /// <summary>
  /// Only buoy items trigger a recount; taking any other item leaves the flag unchanged.
  /// </summary>
  private void BasketOnItemTaken(object sender, ItemsStorage.ItemTakenArgs args)
  {
   if (args.ItemTaken.Type == EntityType.Buoy)
   {
    if (_Basket.Content.ContainsKey(args.ItemTaken.Type) && _Basket.Content[args.ItemTaken.Type].Count > 0)
    {
     _IsBuoyAvailableInBasket = true;
    }
    else
    {
     _IsBuoyAvailableInBasket = false;
    }
   }
  }

  /// <summary>
  /// Putting a buoy sets the flag directly, with no recount.
  /// </summary>
  private void BasketOnItemPut(object sender, ItemsStorage.ItemPutArgs args)
  {
   if (args.ItemPut.Type == EntityType.Buoy)
   {
    _IsBuoyAvailableInBasket = true;
   }
  }


  #endregion

  #region Fridge/Bait

  [Inject(Id = StorageTypes.Fridge)] private ItemsStorage _Fridge;

  /// <summary>
  /// Only these three types count as bait. Other fridge or grinder items never change the bait
  /// flags.
  /// </summary>
  private List<EntityType> _BaitEntityTypes = new List<EntityType>()
  {
    EntityType.HerringBait,
    EntityType.SardinesBait,
    EntityType.SauryBait,
  };

  /// <summary>
  /// The seeding loop can only set the flag to true and never clears it, so it relies on the field
  /// starting false.
  /// </summary>
  private void AddFridgeListeners()
  {
   _Fridge.ItemPut += FridgeOnItemPut;
   _Fridge.ItemTaken += FridgeOnItemTaken;

   foreach (var baitEntityType in _BaitEntityTypes)
   {
    if (_Fridge.Content.ContainsKey(baitEntityType) && _Fridge.Content[baitEntityType].Count > 0)
    {
     _IsBaitAvailableInFridge = true;
    }
   }
  }

  private void RemoveFridgeListeners()
  {
   _Fridge.ItemPut -= FridgeOnItemPut;
   _Fridge.ItemTaken -= FridgeOnItemTaken;
  }

  private void FridgeOnItemPut(object sender, ItemsStorage.ItemPutArgs args)
  {
   if (_BaitEntityTypes.Contains(args.ItemPut.Type))
   {
    _IsBaitAvailableInFridge = true;
   }
  }

  /// <summary>
  /// Clears the flag and then rechecks every bait type, because another kind may remain. For
  /// example, with herring at 0 and sardines at 2 the flag ends true.
  /// </summary>
  private void FridgeOnItemTaken(object sender, ItemsStorage.ItemTakenArgs args)
  {
   if (_BaitEntityTypes.Contains(args.ItemTaken.Type))
   {
    _IsBaitAvailableInFridge = false;
    foreach (var baitEntityType in _BaitEntityTypes)
    {
     if (_Fridge.Content.ContainsKey(baitEntityType) && _Fridge.Content[baitEntityType].Count > 0)
     {
      _IsBaitAvailableInFridge = true;
     }
    }
   }
  }

  #endregion

  #region Grinder

  [Inject] private Grinder _Grinder;

  /// <summary>
  /// Subscribes to grinding and taking, then seeds the flag from the grinder's current content in
  /// the same way as the fridge.
  /// </summary>
  private void AddGrinderListeners()
  {
   _Grinder.OnBaitGround += GrinderOnBaitGround;
   _Grinder.OnBaitTaken += GrinderOnBaitTaken;
   foreach (var baitEntityType in _BaitEntityTypes)
   {
    if (_Grinder.Content.ContainsKey(baitEntityType) && _Grinder.Content[baitEntityType].Count > 0)
    {
     _IsBaitAvailableInGrinder = true;
    }
   }
  }

  private void RemoveGrinderListeners()
  {
   _Grinder.OnBaitGround -= GrinderOnBaitGround;
   _Grinder.OnBaitTaken -= GrinderOnBaitTaken;
  }

  /// <summary>
  /// Any ground bait sets the flag, without checking its type against _BaitEntityTypes.
  /// </summary>
  private void GrinderOnBaitGround(object sender, Grinder.BaitGround args)
  {
   _IsBaitAvailableInGrinder = true;
  }

  /// <summary>
  /// Same recount as the fridge: clear the flag, then set it again if any bait type still has
  /// items.
  /// </summary>
  private void GrinderOnBaitTaken(object sender, Grinder.BaitTaken args)
  {
   if (_BaitEntityTypes.Contains(args.EntityType))
   {
    _IsBaitAvailableInGrinder = false;
    foreach (var baitEntityType in _BaitEntityTypes)
    {
     if (_Grinder.Content.ContainsKey(baitEntityType) && _Grinder.Content[baitEntityType].Count > 0)
     {
      _IsBaitAvailableInGrinder = true;
     }
    }
   }
  }

  #endregion

  #region Sorting Table

  [FoldoutGroup("SortingTable")]
  [ShowInInspector]
  public bool IsSortingTableBroken { get; private set; }

  private bool _IsSortingTableOpen = false;

  private bool _IsSortingTableClosed = false;

  [FoldoutGroup("SortingTable")]
  [ShowInInspector]
  public bool IsSortingTableOpen => _IsSortingTableOpen;

  [FoldoutGroup("SortingTable")]
  [ShowInInspector]
  public bool IsSortingTableClosed => _IsSortingTableClosed;

  [Inject] private SortingTable _SortingTable;

  /// <summary>
  /// Subscribes and replays the table's current state so that the open and closed flags are seeded.
  /// The quality flag is not seeded and starts false.
  /// </summary>
  private void AddSortingTableListeners()
  {
   _SortingTable.StateChanged += SortingTableOnStateChanged;
   _SortingTable.SortingStarted += SortingTableOnSortingStarted;
   _SortingTable.SortingEnded += SortingTableOnSortingEnded;

   SortingTableOnStateChanged(this, new SortingTable.ChangeState(_SortingTable.State));
   ((IHydraulicDevice)_SortingTable).QualityLevelChanged += SortingTableOnQualityLevelChanged;
  }

  private void RemoveSortingTableListeners()
  {
   _SortingTable.StateChanged -= SortingTableOnStateChanged;
   _SortingTable.SortingStarted -= SortingTableOnSortingStarted;
   _SortingTable.SortingEnded -= SortingTableOnSortingEnded;

   ((IHydraulicDevice)_SortingTable).QualityLevelChanged -= SortingTableOnQualityLevelChanged;
  }

  /// <summary>
  /// The open and closed flags are set independently, so any state other than Open and Close leaves
  /// both false.
  /// </summary>
  private void SortingTableOnStateChanged(object sender, SortingTable.ChangeState args)
  {
   _IsSortingTableOpen = args.State == SortingTable.SortingTableState.Open ? true : false;
   _IsSortingTableClosed = args.State == SortingTable.SortingTableState.Close ? true : false;
  }

  /// <summary>
  /// Sorting started and ended drive IsPlayerSortingCrabs.
  /// </summary>
  private void SortingTableOnSortingStarted(object sender, SortingTable.SortingStartedArgs args)
  {
   _IsPlayerSortingCrabs = true;
  }

  private void SortingTableOnSortingEnded(object sender, SortingTable.SortingEndedArgs args)
  {
   _IsPlayerSortingCrabs = false;
  }

  private void SortingTableOnQualityLevelChanged(object sender, Quality.LevelChangedArgs args)
  {
   IsSortingTableBroken = args.Level == QualityLevel.Damaged;
  }

  #endregion

  #region Coiler

  /// <summary>
  /// A pot counts as on the coiler while it is attached, being pulled, or pulled.
  /// </summary>
  [FoldoutGroup("CrabPot")]
  [FoldoutGroup("Coiler")]
  [ShowInInspector]
  public bool IsCrabPotOnCoiler => IsCrabPotAttachedToCoiler || IsCoilerPulling || IsCoilerPulled;

  [FoldoutGroup("CrabPot")]
  [FoldoutGroup("Coiler")]
  [ShowInInspector]
  public bool IsCrabPotAttachedToCoiler => _Coiler.WorldState == Coiler.WorldStateEnum.Attached;

  [FoldoutGroup("Coiler")]
  [ShowInInspector]
  public bool IsCoilerPulling => _Coiler.WorldState == Coiler.WorldStateEnum.Pulling;

  [FoldoutGroup("Coiler")]
  [ShowInInspector]
  public bool IsCoilerPulled => _Coiler.WorldState == Coiler.WorldStateEnum.Pulled;

  [FoldoutGroup("Coiler")]
  [ShowInInspector]
  public bool IsCoilerBroken { get; private set; }

  [Inject] private Coiler _Coiler;

  [Inject] private ITaskManageableCrabsSorting _Sorting;


  /// <summary>
  /// Subscribes and replays the current state, so CoilerCrabPot is set from startup.
  /// </summary>
  private void AddCoilerEvents()
  {
   _Coiler.OnStateChanged += CoilerOnOnStateChanged;
   CoilerOnOnStateChanged(this, new CoilerArgs.StateChange(_Coiler.WorldState));

   ((IHydraulicDevice)_Coiler).QualityLevelChanged += CoilerOnQualityLevelChanged;
  }

  private void RemoveCoilerEvents()
  {
   _Coiler.OnStateChanged -= CoilerOnOnStateChanged;

   ((IHydraulicDevice)_Coiler).QualityLevelChanged -= CoilerOnQualityLevelChanged;
  }

  /// <summary>
  /// Ignores the state in args and reads _Coiler.Attached directly. The direct cast requires the
  /// attached object to be a CrabPot.
  /// </summary>
  private void CoilerOnOnStateChanged(object sender, CoilerArgs.StateChange args)
  {
   if (_Coiler.Attached != null)
   {
    CoilerCrabPot = (CrabPot.CrabPot)_Coiler.Attached;
   }
   else
   {
    CoilerCrabPot = null;
   }
  }

  private void CoilerOnQualityLevelChanged(object sender, Quality.LevelChangedArgs args)
  {
   IsCoilerBroken = args.Level == QualityLevel.Damaged;
  }

  #endregion

  /// <summary>
  /// Zenject calls this after injection, so every injected device is available when the listeners
  /// subscribe.
  /// </summary>
  void IInitializable.Initialize()
  {
   AddListeners();
  }

  /// <summary>
  /// Detaches everything that Initialize attached, so disposed devices no longer call back into
  /// this object.
  /// </summary>
  void IDisposable.Dispose()
  {
   RemoveListeners();
  }

  /// <summary>
  /// Each group subscribes to its own device; most of them also seed their flags from that device's
  /// current state.
  /// </summary>
  private void AddListeners()
  {
   AddCraneListeners();
   AddCoilerEvents();
   AddLauncherListeners();
   AddWinchListeners();
   AddWinchHookListeners();
   AddFridgeListeners();
   AddBasketListeneres();
   AddSortingTableListeners();
   AddGrinderListeners();
   AddObjectOrganizerListeners();
   AddGrapplingHookListeners();
  }

  /// <summary>
  /// Unsubscribes the same groups in the same order as AddListeners.
  /// </summary>
  private void RemoveListeners()
  {
   RemoveCraneListeners();
   RemoveCoilerEvents();
   RemoveLauncherListeners();
   RemoveWinchListeners();
   RemoveWinchHookListeners();
   RemoveFridgeListeners();
   RemoveBasketListeners();
   RemoveSortingTableListeners();
   RemoveGrinderListeners();
   RemoveObjectOrganizerListeners();
   RemoveGrapplingHookListeners();
  }

 #region Folding group names

 private class FoldoutGroupNames
 {
  public static string CrabPot;
  public static string Launcher;
  public static string Coiler;
  public static string GrapplingHook;
  public static string Winch;
  public static string WinchHook;
  public static string SortingTable;
  public static string ObjectOrganizer;
  public static string Crane;

  public static string Bait;
  public static string Buoy;

  public static string Player;
  public static string Deck;
 }

 #endregion

 }
}
