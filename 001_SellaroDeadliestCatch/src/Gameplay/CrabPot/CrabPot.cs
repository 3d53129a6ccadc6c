/*
 * Models a crab pot as an entity whose saved data lives in a nested State object, with properties
 * that read and write it and raise events for listeners. Crane, winch, coiler and launch calls
 * move it between world states, and entering InWater records the game date and marks it as having
 * been in water. Bait and buoy leave the items system when mounted and go back through the task
 * methods. Initialize rebuilds bait, buoy, crabs and Quality from saved bytes, Serialize writes
 * them back, and Quality's level sets Efficiency, which scales the catch coefficient.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MessagePack;
using Sellaro.Core;
using Sellaro.DeadliestCatch.Gameplay.Bait;
using Sellaro.DeadliestCatch.Gameplay.Crab;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.GameData.Calendar;
using Sellaro.DeadliestCatch.ItemOrganization;
using Sellaro.DeadliestCatch.Structure;
using Sellaro.DeadliestCatch.Systems;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Sellaro.DeadliestCatch.Systems.SceneLoading;
using Sellaro.Messages;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;
using Quaternion = UnityEngine.Quaternion;
using Vector3 = UnityEngine.Vector3;

namespace Sellaro.DeadliestCatch.Gameplay.CrabPot
{
    [Serializable]
    public sealed class CrabPot : ICrabPot, ICoilerAttachable, IItem, IEntity, ISaveable, IDisposable, IMessageSender,
        ITaskManageableCrabPot, IWinchAttachable, ILaunchable, IRepairable, IDurableEquipment, ICraneAttachable,
        IOrganizableObject, IDeteriorable
    {
        /// <summary>
        /// Saved form of the pot: bait, buoy and each crab are stored as their own serialized byte
        /// arrays, and the drop date as a DateTime binary value.
        /// </summary>
        [Serializable]
        [MessagePackObject(true)]
        public sealed class State : IEntityState
        {
            public Vector3 Position;
            public Quaternion Rotation;
            public Vector3 PositionOnVessel;
            public Quaternion RotationOnVessel;
            public Vector3 PositionCollider;
            public WorldStateEnum WorldState;
            public DoorStateEnum DoorState;
            /// <summary>
            /// Null or empty means no bait is rebuilt in Initialize; the same holds for Buoy.
            /// </summary>
            public byte[] Bait;
            public byte[] Buoy;
            public List<byte[]> Crabs;
            /// <summary>
            /// Written from DroppedIntoWaterDate.ToBinary in Serialize and read with
            /// DateTime.FromBinary, so the default 0 loads as DateTime.MinValue.
            /// </summary>
            public long DroppedIntoWaterDate;
            public bool WasInWater;

            /// <summary>
            /// Marked IgnoreMember so the type is only used by the entity system and not written
            /// into the save data.
            /// </summary>
            [IgnoreMember]
            public Type EntityType => typeof(CrabPot);

            /// <summary>
            /// Starts at 1, is copied from Quality on Serialize, and seeds a new Quality on
            /// Initialize.
            /// </summary>
            public float Durability = 1;
        }

        /// <summary>
        /// Unlike most event types here it does not derive from GameEventArgs; the winch events
        /// below are the same.
        /// </summary>
        public sealed class PositionChanged
        {
            public Vector3 Position { get; }

            public PositionChanged(Vector3 position) => Position = position;
        }
        
        public sealed class DoorStateChanged : GameEventArgs
        {
            public DoorStateEnum DoorState { get; }

            public DoorStateChanged(DoorStateEnum doorState) => DoorState = doorState;
        }

        public sealed class WorldStateChanged : GameEventArgs
        {
            public WorldStateEnum WorldState { get; }

            public WorldStateChanged(WorldStateEnum state) => WorldState = state;
        }

        public sealed class Destroyed : GameEventArgs
        {
        }

        public sealed class MountBait : GameEventArgs
        {
            public Bait.Bait Bait { get; }

            public MountBait(Bait.Bait bait) => Bait = bait;
        }

        public sealed class MountBuoy : GameEventArgs
        {
            public Buoy Buoy { get; }

            public MountBuoy(Buoy buoy) => Buoy = buoy;
        }

        public sealed class BuoyMounted : GameEventArgs
        {
        }

        public sealed class BuoyRemoved : GameEventArgs
        {
        }

        public sealed class BaitMounted : GameEventArgs
        {
            public EntityType BaitType { get; }

            public BaitMounted(EntityType baitType) => BaitType = baitType;
        }

        public sealed class BaitRemoved : GameEventArgs
        {
        }

        public sealed class AttachedToWinch
        {
        }

        public sealed class DetachedFromWinch
        {
        }

        public sealed class OnPlaceOnRamp : GameEventArgs
        {
            public Transform Transform { get; }

            public OnPlaceOnRamp(Transform tr) => Transform = tr;
        }

        public sealed class OnThrowToWater : GameEventArgs
        {
        }

        /// <summary>
        /// Tells listeners whether the crab objects should be destroyed along with the list
        /// entries.
        /// </summary>
        public sealed class RemoveCrabsArgs : GameEventArgs
        {
            public bool DestroyGameObjects { get; }

            public RemoveCrabsArgs(bool destroyGameObjects) => DestroyGameObjects = destroyGameObjects;
        }

        /// <summary>
        /// Carries the buoy as it was just before the coiler detach clears it.
        /// </summary>
        public sealed class OnDetachedFromCoiler : GameEventArgs
        {
            public Buoy Buoy { get; }
            public OnDetachedFromCoiler(Buoy buoy) => Buoy = buoy;
        }

        public enum DoorStateEnum
        {
            Closed,
            Open
        }

        public enum WorldStateEnum
        {
            Idle,
            OnCrane,
            OnCoiler,
            OnWinch,
            OnRamp,
            InWater,
            ThrowingIntoWater,
            DroppedByCrane
        }

        /// <summary>
        /// Replaced by the state passed to Initialize; this default only covers use before that.
        /// </summary>
        [ShowInInspector] private State _State = new State();

        /// <summary>
        /// Kept as live objects and only turned into bytes in State when Serialize runs.
        /// </summary>
        private Bait.Bait _Bait;
        private Buoy _Buoy;

        [ShowInInspector] private Sellaro.DeadliestCatch.Gameplay.Equipment.Quality _Quality;

        [Inject]
        private IGameDateTimeInfo _GameDateTime;

        [Inject]
        private ItemsSystem _ItemsSystem;

        [Inject]
        private ObjectFactory _ObjectFactory;

        public readonly List<Crab.Crab> Crabs = new List<Crab.Crab>();
        /// <summary>
        /// A pot can only be thrown out while it holds at least one crab.
        /// </summary>
        bool ILaunchable.CanThrowOut => Crabs.Count > 0;
        public ICoilerAttachableComponent Component { get; set; }

        /// <summary>
        /// The coiler may only take the pot from the water or when it is idle.
        /// </summary>
        bool ICoilerAttachable.Attachable => _State.WorldState == WorldStateEnum.InWater ||
                                             _State.WorldState == WorldStateEnum.Idle;

        public event EventHandler<PositionChanged> OnPositionChanged;
        public event EventHandler<DoorStateChanged> OnDoorStateChanged;
        public event EventHandler<WorldStateChanged> OnWorldStateChanged;
        public event EventHandler<BaitMounted> OnBaitMounted;
        public event EventHandler<BaitRemoved> OnBaitRemoved;
        public event EventHandler<BuoyMounted> OnBuoyMounted;
        public event EventHandler<BuoyRemoved> OnBuoyRemoved;
        public event EventHandler<OnPlaceOnRamp> OnPlaceOnRampEvent;
        public event EventHandler<OnThrowToWater> OnThrowToWaterEvent;
        public event EventHandler<RemoveCrabsArgs> OnRemoveCrabsEvent;
        public event EventHandler<OnDetachedFromCoiler> DetachedFromCoiler;
        public event EventHandler<AttachedToWinch> OnAttachedToWinch;
        public event EventHandler<DetachedFromWinch> OnDetachedFromWinch;
        public event EventHandler<Destroyed> OnDestroyed;
        public event EventHandler OnAttachedToCrane;
        public event EventHandler OnDetachedFromCrane;
        
        bool ILaunchable.CanPlaceOnRamp => WorldState != WorldStateEnum.OnCoiler &&
                               WorldState != WorldStateEnum.OnCrane;

        /// <summary>
        /// Equal values return early, so no duplicate events; OnStateChanged runs before the event
        /// so listeners already see the updated drop date and WasInWater.
        /// </summary>
        public WorldStateEnum WorldState
        {
            get => _State.WorldState;
            set
            {
                if (_State.WorldState == value)
                    return;


                _State.WorldState = value;
                OnStateChanged(_State.WorldState);
                OnWorldStateChanged?.Invoke(this, new WorldStateChanged(_State.WorldState));
            }
        }


        public DoorStateEnum DoorState
        {
            get => _State.DoorState;
            set
            {
                if (_State.DoorState == value)
                    return;

                _State.DoorState = value;
                OnDoorStateChanged?.Invoke(this, new DoorStateChanged(_State.DoorState));
            }
        }

        int ICrabPot.MaxCrabAmount => 80;

        public Vector3 PositionOnVessel
        {
            get => _State.PositionOnVessel;
            set => _State.PositionOnVessel = value;
        }

        public Vector3 PositionCollider
        {
            get => _State.PositionCollider;
            set => _State.PositionCollider = value;
        }

        public Quaternion RotationOnVessel
        {
            get => _State.RotationOnVessel;
            set => _State.RotationOnVessel = value;
        }

        /// <summary>
        /// Unlike WorldState and DoorState, every set raises OnPositionChanged even when the value
        /// is the same.
        /// </summary>
        public Vector3 Position
        {
            get => _State.Position;
            set
            {
                _State.Position = value;
                OnPositionChanged?.Invoke(this, new PositionChanged(_State.Position));
            }
        }

        public Quaternion Rotation
        {
            get => _State.Rotation;
            set => _State.Rotation = value;
        }

        /// <summary>
        /// The door may be opened only while the pot is on the ramp.
        /// </summary>
        public bool CanOpenDoor => _State.WorldState == WorldStateEnum.OnRamp;

        public bool WasInWater
        {
            get => _State.WasInWater;
            set => _State.WasInWater = value;
        }

        /// <summary>
        /// Held outside State between saves; Serialize copies it in and Initialize reads it back.
        /// </summary>
        public DateTime DroppedIntoWaterDate { get; private set; }

        [ShowInInspector]
        [ReadOnly]
        public Bait.Bait Bait
        {
            get => _Bait;
            // A non-null bait raises OnBaitMounted and is then taken out of the items system; null
            // only raises OnBaitRemoved, so returning the bait to the items system is left to the
            // caller, as TryRemoveBait does.
            set
            {
                _Bait = value;
                if (_Bait != null)
                {
                    OnBaitMounted?.Invoke(this, new BaitMounted(((IEntity) _Bait).Type));
                    _ItemsSystem.Remove(_Bait);
                }
                else
                {
                    OnBaitRemoved?.Invoke(this, new BaitRemoved());
                }
            }
        }

        [ShowInInspector]
        [ReadOnly]
        public Buoy Buoy
        {
            get => _Buoy;
            set
            {
                _Buoy = value;
                if (_Buoy != null)
                {
                    OnBuoyMounted?.Invoke(this, new BuoyMounted());
                    _ItemsSystem.Remove(_Buoy);
                }
                else
                {
                    OnBuoyRemoved?.Invoke(this, new BuoyRemoved());
                }
            }
        }

        bool ITaskManageableCrabPot.IsBaitMounted => Bait != null;
        bool ITaskManageableCrabPot.IsBuoyMounted => Buoy != null;
        bool ITaskManageableCrabPot.IsDoorOpen => DoorState == DoorStateEnum.Open;
        bool ITaskManageableCrabPot.HasCrabs => Crabs.Count > 0;
        int ITaskManageableCrabPot.CrabsCount => Crabs.Count;

        public bool IsAttached => WorldState == WorldStateEnum.OnCrane;

        /// <summary>
        /// Only an empty pot with no bait, no buoy, no crabs and a closed door can be picked.
        /// </summary>
        public bool CanPick => _Bait == null && _Buoy == null && Crabs.Count <= 0 && DoorState == DoorStateEnum.Closed;

        public bool IsOrganized { get; set; }
        public int OccupiedOrganizerSlotIndex { get; set; }
        Vector3 IOrganizableObject.Position => Position;

        public void AttachToCrane()
        {
            WorldState = WorldStateEnum.OnCrane;
            IsOrganized = true;
            OnAttachedToCrane?.Invoke(this, null);
        }

        /// <summary>
        /// Leaves the pot in DroppedByCrane rather than Idle, so winch attach, which needs Idle,
        /// will refuse it.
        /// </summary>
        public void DetachFromCrane()
        {
            WorldState = WorldStateEnum.DroppedByCrane;
            IsOrganized = false;
            OnDetachedFromCrane?.Invoke(this, null);
        }

        GetTransform IOrganizableObject.GetTransform { get; set; }

        void IOrganizableObject.AttachToSlot(ISlot slot) => Position = slot.Position;

        bool IWinchAttachable.TryAttach()
        {
            if (WorldState != WorldStateEnum.Idle)
                return false;

            WorldState = WorldStateEnum.OnWinch;
            OnAttachedToWinch?.Invoke(this, new AttachedToWinch());
            return true;
        }

        /// <summary>
        /// Re-raises the attach event for a pot already in OnWinch without changing its state,
        /// letting listeners rebuild their link.
        /// </summary>
        bool IWinchAttachable.TryRestore()
        {
            if (WorldState != WorldStateEnum.OnWinch)
                return false;

            OnAttachedToWinch?.Invoke(this, new AttachedToWinch());
            return true;
        }

        bool IWinchAttachable.TryDetach()
        {
            if (WorldState != WorldStateEnum.OnWinch)
                return false;

            WorldState = WorldStateEnum.Idle;
            OnDetachedFromWinch?.Invoke(this, new DetachedFromWinch());
            return true;
        }

        /// <summary>
        /// The event captures _Buoy before Buoy is set to null; that assignment raises
        /// OnBuoyRemoved but does not add the buoy back to the items system.
        /// </summary>
        void ICoilerAttachable.Detach()
        {
            WorldState = WorldStateEnum.Idle;
            DetachedFromCoiler?.Invoke(this, new OnDetachedFromCoiler(_Buoy));
            Buoy = null;
        }

        void ICoilerAttachable.Attach()
        {
            WorldState = WorldStateEnum.OnCoiler;
        }

        void ICrabPot.AddCrab(Crab.Crab crab) => Crabs.Add(crab);

        /// <summary>
        /// An open door gives 0; a closed pot at Poor quality gives 0.8.
        /// </summary>
        float ICrabPot.GetCoefficient() => DoorState != DoorStateEnum.Open ? Efficiency : 0;

        /// <summary>
        /// Uses the bait's durability when it is durable equipment; otherwise, or with no bait, 0.
        /// </summary>
        float ICrabPot.GetBaitCoefficient() =>
            Bait is IDurableEquipment ? (Bait as IDurableEquipment).Durability : 0;

        int ICrabPot.GetAmount() => Crabs.Count;

        void IItem.Use()
        {
        }

        void ILaunchable.PlaceOnRamp(Transform launchableHolder)
        {
            WorldState = WorldStateEnum.OnRamp;
            OnPlaceOnRampEvent?.Invoke(this, new OnPlaceOnRamp(launchableHolder));
        }

        /// <summary>
        /// Only raises the event; the world state is left as it is here.
        /// </summary>
        void ILaunchable.ThrowToWater()
        {
            OnThrowToWaterEvent?.Invoke(this, new OnThrowToWater());
        }

        /// <summary>
        /// The list is cleared before the event, so listeners already see zero crabs.
        /// </summary>
        public void RemoveCrabs(bool destroyGameObjects)
        {
            Crabs.Clear();
            OnRemoveCrabsEvent?.Invoke(this, new RemoveCrabsArgs(destroyGameObjects));
        }

        public void Dispose()
        {
            DeadliestCatchSceneManager.OnSceneChanged -= OnSceneChanged;
            OnDestroyed?.Invoke(this, new Destroyed());
        }

        bool ITaskManageableCrabPot.TryOpenDoor()
        {
            if (DoorState == DoorStateEnum.Open)
                return false;

            DoorState = DoorStateEnum.Open;
            return true;
        }

        bool ITaskManageableCrabPot.TryMountBait(Bait.Bait bait)
        {
            if (Bait != null)
                return false;

            Bait = bait;
            return true;
        }

        bool ITaskManageableCrabPot.TryMountBuoy(Buoy buoy)
        {
            if (Buoy != null)
                return false;

            Buoy = buoy;
            return true;
        }

        bool ITaskManageableCrabPot.TryCloseDoor()
        {
            if (DoorState != DoorStateEnum.Open)
                return false;

            DoorState = DoorStateEnum.Closed;
            return true;
        }

        /// <summary>
        /// The bait goes back to the items system first, then the setter raises OnBaitRemoved.
        /// </summary>
        bool ITaskManageableCrabPot.TryRemoveBait()
        {
            if (Bait == null)
                return false;

            _ItemsSystem.Add(Bait);
            Bait = null;
            return true;
        }

        bool ITaskManageableCrabPot.TryRemoveBuoy()
        {
            if (Buoy == null)
                return false;

            _ItemsSystem.Add(Buoy);
            Buoy = null;
            return true;
        }

        /// <summary>
        /// Runs on every real world-state change but acts only on InWater, stamping the current
        /// game time each time the pot enters the water.
        /// </summary>
        private void OnStateChanged(WorldStateEnum state)
        {
            if (state != WorldStateEnum.InWater)
                return;

            DroppedIntoWaterDate = _GameDateTime.Current;
            WasInWater = true;
        }

        /// <summary>
        /// A pot still being thrown when the scene changes is settled into InWater, which also
        /// records the drop date.
        /// </summary>
        void OnSceneChanged(DeadliestCatchSceneManager.Scenes obj)
        {
            if (WorldState != WorldStateEnum.ThrowingIntoWater)
                return;

            WorldState = WorldStateEnum.InWater;
        }

        #region Saving

        public Type SerializationType => typeof(State);
        
        IEntityState IEntity.State => _State;
        EntityType IEntity.Type => EntityType.CrabPot;

        /// <summary>
        /// Replaces _State by reference, so later property writes go straight into the passed
        /// object; Deserialize reaches this too.
        /// </summary>
        public void Initialize(IEntityState entity)
        {
            DeadliestCatchSceneManager.OnSceneChanged += OnSceneChanged;
            
            _State = (State) entity;

            // Raised directly because assigning _State bypasses the WorldState setter and its
            // event.
            OnWorldStateChanged?.Invoke(this, new WorldStateChanged(_State.WorldState));

            if (_State.Bait != null && _State.Bait.Length > 0)
            {
                var baitState = SaveSystem.Deserialize<Sellaro.DeadliestCatch.Gameplay.Bait.Bait.State>(_State.Bait);

                var bait = _ObjectFactory.Create<Sellaro.DeadliestCatch.Gameplay.Bait.Bait>(baitState);
                // Going through the Bait setter raises OnBaitMounted and removes the new object
                // from the items system, as a manual mount would.
                Bait = bait;
            }

            if (_State.Buoy != null && _State.Buoy.Length > 0)
            {
                var buoyState = SaveSystem.Deserialize<Sellaro.DeadliestCatch.Structure.Buoy.State>(_State.Buoy);

                var buoy = _ObjectFactory.Create<Sellaro.DeadliestCatch.Structure.Buoy>(buoyState);
                Buoy = buoy;
            }

            // A null or empty saved list leaves the current Crabs list as it is instead of
            // clearing it.
            if (_State.Crabs != null && _State.Crabs.Count > 0)
            {
                Crabs.Clear();
                foreach (var bytes in _State.Crabs)
                {
                    var state = SaveSystem.Deserialize<Sellaro.DeadliestCatch.Gameplay.Crab.Crab.State>(bytes);

                    var crab = _ObjectFactory.Create<Crab.Crab>(state);
                    Crabs.Add(crab);
                }
            }

            // The Quality setter hooks level changes and computes Efficiency right away, so
            // durability 1 gives the matching level's efficiency at once.
            Quality = new Sellaro.DeadliestCatch.Gameplay.Equipment.Quality(_State.Durability);

            DroppedIntoWaterDate = DateTime.FromBinary(_State.DroppedIntoWaterDate);
        }


        /// <summary>
        /// Copies live data into _State before packing it: bait and buoy become null when absent,
        /// and crabs become an empty list when there are none.
        /// </summary>
        public byte[] Serialize()
        {
            _State.DroppedIntoWaterDate = DroppedIntoWaterDate.ToBinary();

            _State.Bait = Bait != null ? Bait.Serialize() : null;
            _State.Buoy = Buoy != null ? Buoy.Serialize() : null;
            _State.Crabs = Crabs.Select(x => x.Serialize()).ToList();
            _State.Durability = Quality.Durability.Value;

            return SaveSystem.Serialize(_State);
        }

        public void Deserialize(byte[] bytes)
        {
            var state = SaveSystem.Deserialize<State>(bytes);
            Initialize(state);
        }

        #endregion

        /// <summary>
        /// Handlers go to the Quality current at subscribe time; a Quality created later by
        /// Initialize does not carry them.
        /// </summary>
        public event EventHandler<Sellaro.DeadliestCatch.Gameplay.Equipment.Quality.LevelChangedArgs> 
            QualityLevelChanged
        {
            add => Quality.LevelChanged += value;
            remove => Quality.LevelChanged -= value;
        }

        [ShowInInspector]
        public float Efficiency { get; private set; }

        public QualityLevel QualityLevel => Quality.Level;

        float IDurableEquipment.Durability => Quality.Durability.Value;

        void IRepairable.Repair(float value) => Quality.Durability.Increase(value);

        void IDeteriorable.Deteriorate(float value) => Quality.Durability.Decrease(value);
        
        
        /// <summary>
        /// The getter creates a default Quality without hooking LevelChanged, so Efficiency is only
        /// computed once the setter has run.
        /// </summary>
        private Sellaro.DeadliestCatch.Gameplay.Equipment.Quality Quality
        {
            get => _Quality ?? (_Quality = new Sellaro.DeadliestCatch.Gameplay.Equipment.Quality());

            set
            {
                _Quality = value;

                _Quality.LevelChanged += QualityOnLevelChanged;

                QualityOnLevelChanged(this, new Sellaro.DeadliestCatch.Gameplay.Equipment.Quality.LevelChangedArgs(
                    _Quality.Level));
            }
        }
        
        /// <summary>
        /// Maps each quality level to a catch factor; a level not listed leaves the previous
        /// Efficiency in place.
        /// </summary>
        private void UpdateEfficiency()
        {
            switch (Quality.Level)
            {
                case Sellaro.DeadliestCatch.Gameplay.Equipment.QualityLevel.Good:
                    Efficiency = 1f;
                    break;
                case Sellaro.DeadliestCatch.Gameplay.Equipment.QualityLevel.Poor:
                    Efficiency = 0.8f;
                    break;
                case Sellaro.DeadliestCatch.Gameplay.Equipment.QualityLevel.Bad:
                    Efficiency = 0.6f;
                    break;
                case Sellaro.DeadliestCatch.Gameplay.Equipment.QualityLevel.Damaged:
                    Efficiency = 0f;
                    break;
            }
        }


        /// <summary>
        /// Any level change recomputes Efficiency from the current Quality.
        /// </summary>
        private void QualityOnLevelChanged(object sender,
            Sellaro.DeadliestCatch.Gameplay.Equipment.Quality.LevelChangedArgs args)
            => UpdateEfficiency();
    }
}
