/*
 * Models a coiling device as a four-state machine: Attach moves it from Idle to Attached, Pull
 * moves it on to Pulling, and Detach returns it from Pulled to Idle, each refusing to run from any
 * other state. Every assignment to WorldState raises OnStateChanged. CoilerComponent listens to
 * that event for visuals, and its pull coroutine performs the step from Pulling to Pulled.
 * Durability lives in a wrapped HydraulicDevice and is copied into the MessagePack State on save.
 * The instance registers with SaveSystem during Zenject initialization and unregisters on
 * disposal.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;
using MessagePack;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Zenject;
using Sirenix.OdinInspector;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    public sealed class Coiler : IInitializable, IDisposable, ITaskManageableCoiler, IEntity, ISaveable, IHydraulicDevice, IRepairable, IDurableEquipment, IDeteriorable
    {
        [ShowInInspector]
        private HydraulicDevice _HydraulicDevice;
        public event EventHandler<CoilerArgs.StateChange> OnStateChanged;
        
        /// <summary>
        /// The setter raises OnStateChanged on every assignment, even when the value does not
        /// change, so Restore can replay Attached to listeners by assigning it again.
        /// </summary>
        public WorldStateEnum WorldState
        {
            get => _State.WorldState;
            internal set
            {
                _State.WorldState = value;
                OnStateChanged?.Invoke(this, new CoilerArgs.StateChange(_State.WorldState));
            }
        }

        public ICoilerAttachable Attached { get; private set; }
        bool ITaskManageableCoiler.IsAttached => Attached != null;
        WorldStateEnum ITaskManageableCoiler.CurrentState => WorldState;
        /// <summary>
        /// Forwards to OnStateChanged, so subscribers through the interface and through the public
        /// event share one invocation list.
        /// </summary>
        event EventHandler<CoilerArgs.StateChange> ITaskManageableCoiler.StateChanged
        {
            add => OnStateChanged += value;
            remove => OnStateChanged -= value;
        }

        /// <summary>
        /// Attached is set before WorldState so that handlers of the Attached event can already
        /// read the object; from any state other than Idle this returns false and changes nothing.
        /// </summary>
        public bool Attach(ICoilerAttachable attachable)
        {
            if (WorldState != WorldStateEnum.Idle)
                return false;

            Attached = attachable;
            WorldState = WorldStateEnum.Attached;
            return true;
        }

        /// <summary>
        /// Only valid from Pulled, otherwise it returns null and changes nothing; it tells the
        /// attachable to detach before clearing the reference and going back to Idle.
        /// </summary>
        public ICoilerAttachable Detach()
        {
            if (WorldState != WorldStateEnum.Pulled)
                return null;

            ICoilerAttachable attached = Attached;
            Attached.Detach();
            Attached = null;
            WorldState = WorldStateEnum.Idle;

            return attached;
        }

        bool ITaskManageableCoiler.TryPull()
        {
            return Pull();
        }
        
        /// <summary>
        /// Only moves from Attached to Pulling; Pulled is reached later, when the component's pull
        /// animation finishes.
        /// </summary>
        public bool Pull()
        {
            if (WorldState != WorldStateEnum.Attached)
                return false;

            WorldState = WorldStateEnum.Pulling;
            return true;
        }

        /// <summary>
        /// Used after loading. Attached is replayed, and Pulling collapses to Pulled because no
        /// pull animation resumes, so a save taken mid-pull reloads with the object already at the
        /// target. Idle and unknown states raise no event.
        /// </summary>
        public void Restore(ICoilerAttachable attachable)
        {
            Attached = attachable;

            switch (WorldState)
            {
                case WorldStateEnum.Idle:
                    break;
                case WorldStateEnum.Attached:
                    WorldState = WorldStateEnum.Attached;
                    break;
                case WorldStateEnum.Pulling:
                case WorldStateEnum.Pulled:
                    WorldState = WorldStateEnum.Pulled;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Private and marked as used because the container constructs it with the bound
        /// CoilerSettings.
        /// </summary>
        [UsedImplicitly]
        private Coiler(CoilerSettings settings)
            => _Settings = settings;

        void IInitializable.Initialize()
            => SaveSystem.Register(this);

        void IDisposable.Dispose()
            => SaveSystem.Unregister(this);

        #region ISaveable

        Type ISaveable.SerializationType => typeof(State);

        #endregion

        #region IEntity

        IEntityState IEntity.State => _State;
        EntityType IEntity.Type => EntityType.CoilingSystem;

        #endregion
        
        #region Settings

        internal CoilerSettings _Settings { get; }

        #endregion

        #region Variables

        [ShowInInspector]
        private State _State = new State();
        /// <summary>
        /// Creates a fresh device on first access if none was set, so durability and quality reads
        /// work before Initialize(IEntityState) has run.
        /// </summary>
        private HydraulicDevice HydraulicDevice
        {
            get => _HydraulicDevice ?? (_HydraulicDevice = new HydraulicDevice());
            set => _HydraulicDevice = value;
        }

        #endregion

        /// <summary>
        /// Replaces the whole state and rebuilds the hydraulic device from the saved durability;
        /// handlers subscribed through QualityLevelChanged are moved to the new device.
        /// </summary>
        public void Initialize(IEntityState state)
        {
            _State = (State)state;
            HydraulicDevice = new HydraulicDevice(_State.Durability);
            HydraulicDevice.QualityLevelChanged += _QualityLevelChangedHandlers;
        }

        byte[] ISaveable.Serialize()
        {
            // Durability is copied into State first, because Damage and Repair act on the device
            // and not on State.
            _State.Durability = HydraulicDevice.Durability;
            return SaveSystem.Serialize(_State);
        }

        void ISaveable.Deserialize(byte[] data)
        {
            // Goes through Initialize, which swaps the state without raising OnStateChanged.
            State state = SaveSystem.Deserialize<State>(data);
            Initialize(state);
        }

        /// <summary>
        /// Keeps the subscribed handlers so that Initialize can attach them again when it replaces
        /// the device.
        /// </summary>
        private EventHandler<Quality.LevelChangedArgs> _QualityLevelChangedHandlers;
        event EventHandler<Quality.LevelChangedArgs> IHydraulicDevice.QualityLevelChanged
        {
            add { _QualityLevelChangedHandlers += value; HydraulicDevice.QualityLevelChanged += value; }
            remove { _QualityLevelChangedHandlers -= value; HydraulicDevice.QualityLevelChanged -= value; }
        }

        float IDurableEquipment.Durability => HydraulicDevice.Durability;
        float IHydraulicDevice.Efficiency => HydraulicDevice.Efficiency;
        QualityLevel IHydraulicDevice.QualityLevel => HydraulicDevice.Quality;
        void IDeteriorable.Deteriorate(float value) => HydraulicDevice.Damage(value);
        void IRepairable.Repair(float value) => HydraulicDevice.Repair(value);

        /// <summary>
        /// Members are keyed by name, so renaming WorldState or Durability leaves older saves
        /// unable to fill the renamed member.
        /// </summary>
        [MessagePackObject(true), SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Global")]
        [Serializable]
        public sealed class State : IEntityState
        {
            public WorldStateEnum WorldState = WorldStateEnum.Idle;
            public float Durability;
            #region IEntityState

            [IgnoreMember]
            public Type EntityType => typeof(Coiler);

            #endregion
        }
        
        /// <summary>
        /// Stored inside State, so reordering or inserting values changes what already saved states
        /// mean.
        /// </summary>
        public enum WorldStateEnum
        {
            Idle,
            Attached,
            Pulling,
            Pulled
        }
    }
}
