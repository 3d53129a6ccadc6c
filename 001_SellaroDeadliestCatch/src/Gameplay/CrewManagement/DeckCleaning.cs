/*
 * Moves loose pickable items on the vessel into their storage. Buoys go to the buoy basket, bait
 * goes to the fridge, and penetrating oil, pot repair kits, grappling hooks and empty crab
 * containers go to the warehouse. Three per-frame coroutines share the fields below. UpdateCycle,
 * started from AddListeners, recomputes availability. WalkingCycle picks a target and sends the
 * crewman walking. CleaningCycle, once the crewman has stopped within interaction distance, either
 * stores the held item or takes the target item. The crewman's DestinationReached event clears
 * _IsWalkingToDestination, which hands control from walking back to choosing and acting.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using MEC;
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using UnityEngine;
using UnityEngine.AI;
using MessagePack;
using Sellaro.DeadliestCatch.Gameplay.CrabContainer;
using Sellaro.DeadliestCatch.Gameplay.Navigation;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sirenix.OdinInspector;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    /// <summary>
    /// Keys are member names; every [IgnoreMember] field (services, coroutine handles, the held
    /// item) is left out of saves and rebuilt at runtime.
    /// </summary>
    [MessagePackObject(true)]
    public sealed class DeckCleaning : Assignment
    {
        /// <summary>
        /// The three storages are injected by id, and CleaningCycle chooses one of them from
        /// _CurrentDestination.
        /// </summary>
        [Inject(Id = StorageTypes.BuoyBasket), UsedImplicitly, IgnoreMember]
        private ITaskManageableStorage _Basket;

        [Inject(Id = StorageTypes.Fridge), UsedImplicitly, IgnoreMember]
        private ITaskManageableStorage _Fridge;

        [Inject(Id = StorageTypes.Warehouse), UsedImplicitly, IgnoreMember]
        private ITaskManageableStorage _Warehouse;
    
        [Inject, UsedImplicitly, IgnoreMember]
        private ItemsSystem _ItemsSystem;

        [Inject, UsedImplicitly, IgnoreMember]
        private NavigationSystem _NavigationSystem;

        /// <summary>
        /// Handles are kept so RemoveListeners can kill the update loop and StopWorking can pause
        /// the other two.
        /// </summary>
        [IgnoreMember]
        private CoroutineHandle _UpdateCycleHandle;
                                       
        [IgnoreMember]
        private CoroutineHandle _WalkingCycleHandle;

        [IgnoreMember]
        private CoroutineHandle _CleaningCycleHandle;

        /// <summary>
        /// True from SetWalkDestination until DestinationReached; while set, WalkingCycle keeps its
        /// target and CleaningCycle does nothing.
        /// </summary>
        [ShowInInspector]
        private bool _IsWalkingToDestination;

        /// <summary>
        /// Serialized but overwritten every frame by UpdateCycle.
        /// </summary>
        [ShowInInspector]
        private bool _IsAvailable = true;

        
        /// <summary>
        /// Not saved; OnAssigned and StartWorking restore it from the crewman's hand.
        /// </summary>
        [IgnoreMember]
        private IPickableItem _ItemInHand;

        /// <summary>
        /// WalkingCycle checks these lists in order basket, fridge, warehouse; a held type in none
        /// of them logs an error and the target stays the basket waypoint.
        /// </summary>
        [IgnoreMember]
        private List<EntityType> _BuoyBasketTypes = new List<EntityType>()
        {
            EntityType.Buoy
        };
        
        [IgnoreMember]
        private List<EntityType> _FridgeTypes = new List<EntityType>()
        {
            EntityType.HerringBait,
            EntityType.HerringBaitBlock,
            EntityType.SardinesBait,
            EntityType.SardinesBaitBlock,
            EntityType.SauryBait,
            EntityType.SauryBaitBlock
        };
        
        [IgnoreMember]
        private List<EntityType> _WarehouseTypes = new List<EntityType>()
        {
            EntityType.PenetratingOil,
            EntityType.PotRepairKit,
            EntityType.GrapplingHook,
            EntityType.CrabContainer
        };

        /// <summary>
        /// Saved as the enum name, so the stored value does not depend on member order.
        /// </summary>
        [MessagePackFormatter(typeof(MessagePack.Formatters.EnumAsStringFormatter<DestinationsOrder>))]
        [ShowInInspector]
        private DestinationsOrder _CurrentDestination;

        [ShowInInspector]
        private Vector3 _TargetDestination;

        /// <summary>
        /// Set by WalkingCycle's scan and moved into _ItemInHand by CleaningCycle on arrival.
        /// </summary>
        [ShowInInspector]
        private IPickableItem _TargetItem;
 
        /// <summary>
        /// Filled by InitializeWaypoints in StartWorking, which must run before WalkingCycle
        /// indexes it.
        /// </summary>
        [ShowInInspector, IgnoreMember]
        private Dictionary<DestinationsOrder, NavigationWaypoint> _NavigationWaypoints;
        public override Assignments Type => Assignments.DeckCleaning;

        /// <summary>
        /// Also true while an item is carried, so a crewman can finish a delivery after the deck is
        /// clear.
        /// </summary>
        public override bool IsAvailable => _IsAvailable || _ItemInHand != null;

        public override IReadOnlyList<ISubtask> Subtasks { get; }

        /// <summary>
        /// UpdateCycle starts here rather than in StartWorking, so availability is tracked even
        /// while nobody works this assignment.
        /// </summary>
        protected internal override void AddListeners()
        {
            _UpdateCycleHandle = Timing.RunCoroutine(UpdateCycle());
            Assigned += OnAssigned;
            AfterUnassigned += OnAfterUnassigned;
            
            if (AssignedCrewman != null) // needed when deserializing, which happens after script is awake, but listener might get bound after
                OnAssigned(this, new AssignedArgs(Type, AssignedCrewman));
        }

        private void OnAfterUnassigned(object sender, UnassignedArgs args)
        {
            _ItemInHand = null;
        }

        /// <summary>
        /// A crewman who already holds something takes it as the item to deliver.
        /// </summary>
        private void OnAssigned(object sender, AssignedArgs args)
        {
            if (args.Crewman.Hand.CurrentItem != null)
                _ItemInHand = args.Crewman.Hand.CurrentItem;
        }

        /// <summary>
        /// Only the update loop is killed here; walking and cleaning loops are paused by
        /// StopWorking.
        /// </summary>
        protected internal override void RemoveListeners()
        {
            Timing.KillCoroutines(_UpdateCycleHandle);
        }

        /// <summary>
        /// Order matters: waypoints exist before WalkingCycle reads them, and the reach events are
        /// attached before the first walk so the walking flag can be cleared.
        /// </summary>
        protected internal override void StartWorking()
        {
            base.StartWorking();
            
            if (AssignedCrewman.Hand.CurrentItem != null)
            {
                _ItemInHand = AssignedCrewman.Hand.CurrentItem;
            }
            else
            {
                _ItemInHand = null;
            }

            InitializeWaypoints();
            AttachToCrewmanEvents();
            ResetDestination();
            _IsWalkingToDestination = false;
            _WalkingCycleHandle = Timing.RunCoroutine(WalkingCycle());
            _CleaningCycleHandle = Timing.RunCoroutine(CleaningCycle());
        }

        protected internal override void StopWorking()
        {
            base.StopWorking();
            
            DetachFromCrewmanEvents();
            
            Timing.PauseCoroutines(_WalkingCycleHandle);
            Timing.PauseCoroutines(_CleaningCycleHandle);
            
            // The held item is forgotten and dropped, so the next StartWorking starts
            // empty-handed.
            if (AssignedCrewman.Hand.CurrentItem != null)
            {
                _ItemInHand = null;
                AssignedCrewman.Hand.Drop();
            }
        }

        /// <summary>
        /// Cleanup completes after a one-second delay in CleanUpCycle.
        /// </summary>
        protected internal override void StartCleanUp()
        {
            Timing.RunCoroutine(CleanUpCycle());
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
        /// Clearing the flag lets WalkingCycle choose the next target and CleaningCycle act on the
        /// current one in the same or next frame.
        /// </summary>
        private void CrewmanOnDestinationReached(object sender, Crewman.DestinationReachedArgs args)
        {
            _IsWalkingToDestination = false;
        }
        
        private void CrewmanOnDestinationChanged(object sender, Crewman.DestinationChangedArgs args)
        {
        }

        /// <summary>
        /// Runs every frame while working. A failed TryPutItem keeps the item in hand, and it is
        /// retried on the next frame, because the destination is unchanged while the crewman stands
        /// there.
        /// </summary>
        private IEnumerator<float> CleaningCycle()
        {
            while (true)
            {
                if (!_IsWalkingToDestination && Vector3.Distance(AssignedCrewman.Position, _TargetDestination) < AssignedCrewman.InteractionDistance)
                {
                    if (_ItemInHand != null)
                    {
                        switch (_CurrentDestination)
                        {
                            // On success the reference is cleared first and the physical item is
                            // then released from the hand.
                            case DestinationsOrder.BuoyBasket:
                                if (_Basket.TryPutItem(_ItemInHand))
                                {
                                    _ItemInHand = null;
                                    if (AssignedCrewman.Hand.CurrentItem != null)
                                    {
                                        AssignedCrewman.Hand.Drop();
                                    }
                                }
                                break;
                            case DestinationsOrder.Fridge:
                                if (_Fridge.TryPutItem(_ItemInHand))
                                {
                                    _ItemInHand = null;
                                    if (AssignedCrewman.Hand.CurrentItem != null)
                                    {
                                        AssignedCrewman.Hand.Drop();
                                    }
                                }
                                break;
                            case DestinationsOrder.Warehouse:
                                if (_Warehouse.TryPutItem(_ItemInHand))
                                {
                                    _ItemInHand = null;
                                    if (AssignedCrewman.Hand.CurrentItem != null)
                                    {
                                        AssignedCrewman.Hand.Drop();
                                    }
                                }
                                break;
                        }
                    }
                    else
                    {
                        // With nothing in hand, arriving at the chosen item picks it up; Grab runs
                        // only if the hand is empty.
                        if (_TargetItem != null)
                        {
                            _ItemInHand = _TargetItem;
                            _TargetItem = null;
                            if (AssignedCrewman.Hand.CurrentItem == null)
                            {
                                AssignedCrewman.Hand.Grab(_ItemInHand);
                            }
                        }
                    }
                }

                yield return Timing.WaitForOneFrame;
            }

            // ReSharper disable once IteratorNeverReturns
        }

        /// <summary>
        /// Runs every frame while working but only retargets when not walking. The target defaults
        /// to the basket waypoint. A held item is routed to its storage; otherwise the first loose
        /// reachable item is chosen. Walking starts only if the target is beyond interaction
        /// distance.
        /// </summary>
        private IEnumerator<float> WalkingCycle()
        {
            while (true)
            {
                if (!_IsWalkingToDestination)
                {
                    // Default target, so with nothing to do the crewman heads to the basket
                    // waypoint.
                    _TargetDestination = _NavigationSystem.GetWaypoint(WaypointType.Basket).Position;

                    // Reads _IsAvailable as last computed by UpdateCycle.
                    if (_IsAvailable || _ItemInHand != null)
                    {
                        if (_ItemInHand != null)
                        {
                            if (_BuoyBasketTypes.Contains(_ItemInHand.Type))
                            {
                                _TargetDestination = _NavigationWaypoints[DestinationsOrder.BuoyBasket].Position;
                                _CurrentDestination = DestinationsOrder.BuoyBasket;
                            }
                            else if (_FridgeTypes.Contains(_ItemInHand.Type))
                            {
                                _TargetDestination = _NavigationWaypoints[DestinationsOrder.Fridge].Position;
                                _CurrentDestination = DestinationsOrder.Fridge;
                            }
                            else if (_WarehouseTypes.Contains(_ItemInHand.Type))
                            {
                                _TargetDestination = _NavigationWaypoints[DestinationsOrder.Warehouse].Position;
                                _CurrentDestination = DestinationsOrder.Warehouse;
                            }
                            else
                            {
                                Debug.LogError("Something went wrong. Held item is not supported!");
                            }
                        }
                        else
                        {
                            // Uses the same filter as UpdateCycle; the two must stay alike, or
                            // availability will disagree with what can be picked up.
                            foreach (var entity in _ItemsSystem.Vessel)
                            {
                                // Skips items already held and the grappling hook currently in its
                                // slot.
                                if (entity is IPickableItem item && !item.IsInHand && item != WorldStates.CurrentGrapplingHookInSlot)
                                {
                                    // Crab containers still holding crabs are left alone; only
                                    // empty ones are tidied.
                                    if (entity.Type == EntityType.CrabContainer)
                                    {
                                        CrabContainer.CrabContainer container = (CrabContainer.CrabContainer)entity;
                                        if (container.Crabs.Count > 0)
                                        {
                                            continue;
                                        }
                                    }
                                    // The item must lie within 1 unit of the navmesh; for example,
                                    // an item 1.5 units off the mesh is skipped as unreachable.
                                    if (NavMesh.SamplePosition(item.Position, out _, 1f, NavMesh.AllAreas))
                                    {
                                       _TargetDestination = item.Position;
                                       _TargetItem = item;
                                       // The first qualifying item in Vessel enumeration order is
                                       // taken, not the nearest.
                                       break;
                                    }
                                }
                            }
                        }
                    }
                    
                    // When the target is already within reach no walk starts, the flag stays
                    // false, and CleaningCycle can act on the next frame.
                    if (Vector3.Distance(AssignedCrewman.Position, _TargetDestination) > AssignedCrewman.InteractionDistance)
                    {
                        AssignedCrewman.SetWalkDestination(_TargetDestination);
                        _IsWalkingToDestination = true;
                    }
                }
                
                yield return Timing.WaitForOneFrame;
            }
            // ReSharper disable once IteratorNeverReturns
        }

        /// <summary>
        /// Availability is true when an item is held or any loose, reachable item (by the same
        /// filter as WalkingCycle) exists on the vessel.
        /// </summary>
        private IEnumerator<float> UpdateCycle()
        {
            while (true)
            {
                _IsAvailable = _ItemInHand != null;
                foreach (var entity in _ItemsSystem.Vessel)
                {
                    if (entity is IPickableItem item && !item.IsInHand && item != WorldStates.CurrentGrapplingHookInSlot)
                    {
                        if (entity.Type == EntityType.CrabContainer)
                        {
                            CrabContainer.CrabContainer container = (CrabContainer.CrabContainer)entity;
                            if (container.Crabs.Count > 0)
                            {
                                continue;
                            }
                        }
                        if (NavMesh.SamplePosition(item.Position, out _, 1f, NavMesh.AllAreas))
                        {
                            _IsAvailable = true;
                            break;
                        }
                    }
                }

                yield return Timing.WaitForOneFrame;
            }
            // ReSharper disable once IteratorNeverReturns
        }

        private void ResetDestination()
        {
            _CurrentDestination = DestinationsOrder.Default;
        }
        
        /// <summary>
        /// Default and BuoyBasket both resolve to the basket waypoint.
        /// </summary>
        private void InitializeWaypoints()
        {
            _NavigationWaypoints = new Dictionary<DestinationsOrder, NavigationWaypoint>()
            {
                {DestinationsOrder.Default, _NavigationSystem.GetWaypoint(WaypointType.Basket)},
                {DestinationsOrder.BuoyBasket, _NavigationSystem.GetWaypoint(WaypointType.Basket)},
                {DestinationsOrder.Fridge, _NavigationSystem.GetWaypoint(WaypointType.Fridge)},
                {DestinationsOrder.Warehouse, _NavigationSystem.GetWaypoint(WaypointType.Warehouse)}
            };
        }

        [Serializable]
        private enum DestinationsOrder
        {
            Default,
            Fridge,
            BuoyBasket,
            Warehouse
        }
        
        /// <summary>
        /// Waits one second before telling the owner cleanup is done.
        /// </summary>
        private IEnumerator<float> CleanUpCycle()
        {
            yield return Timing.WaitForSeconds(1f);

            NotifyCleanedUp();
        }
    }
}
