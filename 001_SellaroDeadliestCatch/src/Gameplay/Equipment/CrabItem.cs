/*
 * A carried crab item: it wraps one crab and can be grabbed, dropped, used or thrown into the
 * cargo hold. It is saved with the crab nested inside: the save state stores the crab as its own
 * serialized bytes, and Initialize rebuilds it through an injected object factory. Changing the
 * crab raises a disconnect for the old one and a connect for the new one. World-state changes
 * raise StateChanged only on a real change. A scene component can plug a drop-position check into
 * _IsDropPossible.
 */
using System;
using JetBrains.Annotations;
using MessagePack;
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Crab;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.Systems;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    [Serializable]
    public sealed class CrabItem : IStoredItem, IPickableItem, IEntity, ISaveable
    {
        /// <summary>
        /// Event payloads for crab swaps; each carries the crab being attached or detached.
        /// </summary>
        public sealed class Connected
        {
            public Crab.Crab Crab { get; }

            public Connected(Crab.Crab crab)
            {
                Crab = crab;
            }
        }
        
        public sealed class Disconnected
        {
            public Crab.Crab Crab { get; }
            public Disconnected(Crab.Crab crab)
            {
                Crab = crab;
            }
        }
        
        public sealed class Used : GameEventArgs { }

        public sealed class StateChangedArgs : GameEventArgs
        {
            public WorldStateEnum WorldState { get; }

            public StateChangedArgs(WorldStateEnum worldState)
            {
                WorldState = worldState;
            }
        }
        
        public sealed class GrabbedArgs : GameEventArgs { }

        public sealed class DroppedArgs : GameEventArgs { }

        /// <summary>
        /// While null, every drop is allowed; with several handlers combined, only the last one's
        /// answer counts.
        /// </summary>
        internal Func<Vector3, bool> _IsDropPossible;
        
        public event EventHandler<Connected> OnCrabConnected;
        public event EventHandler<Disconnected> OnCrabDisconnected;
        public event EventHandler<Used> OnUsed;
        public event EventHandler<StateChangedArgs> StateChanged;
        public event EventHandler<GrabbedArgs> Grabbed;
        public event EventHandler<DroppedArgs> Dropped;

        [Serializable, MessagePackObject(true)]
        public sealed class State : IEntityState
        {
            /// <summary>
            /// Bytes produced by the crab's own Serialize and read back as Crab.Crab.State; null
            /// when no crab was stored.
            /// </summary>
            public byte[] Crab;
            public Vector3 Position;
            public Quaternion Rotation;
            public WorldStateEnum WorldState;
            
            [IgnoreMember] public Type EntityType => typeof(CrabItem);
        }
        
        public enum WorldStateEnum
        {
            Idle,
            InPlayerHand,
            InCargoHold
        }

        [ShowInInspector]
        private State _State = new();
        
        private Crab.Crab _Crab;

        /// <summary>
        /// Assigning the current crab does nothing. Otherwise the old crab, if any, is announced
        /// through OnCrabDisconnected first; then the new one is stored and OnCrabConnected fires,
        /// also when the new value is null.
        /// </summary>
        public Crab.Crab Crab
        {
            get => _Crab;
            internal set
            {
                if (_Crab == value)
                    return;
                
                if (_Crab != null)
                {
                    OnCrabDisconnected?.Invoke(this, new Disconnected(_Crab));
                    _Crab = null;
                }
                    
                _Crab = value;
                OnCrabConnected?.Invoke(this, new Connected(_Crab));
            }
        }

        public WorldStateEnum WorldState
        {
            get => _State.WorldState;
            internal set
            {
                if (_State.WorldState == value)
                    return;

                _State.WorldState = value;
                StateChanged?.Invoke(this, new StateChangedArgs(_State.WorldState));
            }
        }
        public Vector3 Position { get; set; }
        public Quaternion Rotation { get; set; }
        public bool IsInHand => WorldState == WorldStateEnum.InPlayerHand;

        /// <summary>
        /// Filled by Zenject injection; Initialize needs it to rebuild the crab, so injection must
        /// happen first.
        /// </summary>
        [Inject, UsedImplicitly] private ObjectFactory _ObjectFactory;
        
        /// <summary>
        /// Every crab item ranks equal, so no crab item sorts ahead of another.
        /// </summary>
        public int CompareTo(IStoredItem other)
        {
            return 0;
        }

        void IPickableItem.Grab()
        {
            WorldState = WorldStateEnum.InPlayerHand;
            Grabbed?.Invoke(this, new GrabbedArgs());
        }

        void IPickableItem.Drop()
        {
            WorldState = WorldStateEnum.Idle;
            Dropped?.Invoke(this, new DroppedArgs());
        }

        void IItem.Use()
        {
            OnUsed?.Invoke(this, new Used());
        }

        /// <summary>
        /// Only changes the world state; anything that reacts to the hold does so through
        /// StateChanged.
        /// </summary>
        public void ThrowToCargoHold()
        {
            WorldState = WorldStateEnum.InCargoHold;
        }

        public bool IsDropPossibleFromOrigin(Vector3 origin)
            => _IsDropPossible == null || _IsDropPossible(origin);

        Type ISaveable.SerializationType => typeof(State);
        IEntityState IEntity.State => _State;
        EntityType IEntity.Type => EntityType.CrabItem;

        /// <summary>
        /// Position and rotation are restored only when a crab is stored, matching Serialize, which
        /// writes them only when a crab is present.
        /// </summary>
        public void Initialize(IEntityState entity)
        {
            _State = (State)entity;

            if (_State.Crab != null)
            {
                Crab.Crab.State state = SaveSystem.Deserialize<Crab.Crab.State>(_State.Crab);
                Crab = _ObjectFactory.Create<Crab.Crab>(state);
                Position = _State.Position;
                Rotation = _State.Rotation;
            }
        }

        /// <summary>
        /// With no crab, the state keeps whatever crab bytes and pose it last had, and those are
        /// what get saved.
        /// </summary>
        public byte[] Serialize()
        {
            if (_Crab != null)
            {
                _State.Crab = _Crab.Serialize();
                _State.Position = Position;
                _State.Rotation = Rotation;
            }

            return SaveSystem.Serialize(_State);
        }

        public void Deserialize(byte[] bytes)
        {
            Initialize(SaveSystem.Deserialize<State>(bytes));
        }
    }
}
