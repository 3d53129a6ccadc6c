/*
 * A bait block item that can be picked up, carried, ground, worn down and saved. Its State object
 * is what gets serialized, while Position, Rotation and Quality live outside it: Serialize copies
 * them in and Initialize copies them back out. World-state changes raise StateChanged only on a
 * real change. Grab and Drop raise their own events after that, and a scene component listens to
 * them to switch physics. Durability is held by a Quality object that deterioration lowers.
 */
using System;
using MessagePack;
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    [Serializable]
    public sealed class BaitBlock : IStoredItem, IPickableItem, IEntity, ISaveable, IDeteriorable, IDurableEquipment
    {
        public sealed class GrabbedArgs : GameEventArgs { }

        public sealed class DroppedArgs : GameEventArgs { }

        public sealed class StateChangedArgs : GameEventArgs
        {
            public WorldStateEnum WorldState { get; }

            public StateChangedArgs(WorldStateEnum worldState)
            {
                WorldState = worldState;
            }
        }

        /// <summary>
        /// Drop-position check supplied by the scene component; while it is null, every drop is
        /// allowed. Handlers are combined with +=, and when several are attached only the last
        /// one's result is returned.
        /// </summary>
        internal Func<Vector3, bool> _IsDropPossible;

        public event EventHandler<GrabbedArgs> Grabbed;
        public event EventHandler<DroppedArgs> Dropped;

        public event EventHandler<StateChangedArgs> StateChanged;

        [Serializable, MessagePackObject(true)]
        public sealed class State : IEntityState
        {
            public EntityType Type;
            public Vector3 Position;
            public Quaternion Rotation;
            public float Durability = 1f;
            public WorldStateEnum WorldState;
            [IgnoreMember] public Type EntityType => typeof(BaitBlock);
        }

        public enum WorldStateEnum
        {
            Idle,
            InPlayerHand,
            Grinding,
        }

        [ShowInInspector]
        private State _State = new();

        /// <summary>
        /// Setting the same value again is ignored, so StateChanged fires only on an actual change.
        /// </summary>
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
        bool IPickableItem.IsInHand => WorldState == WorldStateEnum.InPlayerHand;

        /// <summary>
        /// Orders by durability, lowest first: 0.3 against 0.8 gives -1. The other item must be a
        /// BaitBlock, since the cast throws otherwise.
        /// </summary>
        public int CompareTo(IStoredItem other)
        {
            float otherDurability = ((BaitBlock)other).Quality.Durability.Value;
            if (Quality.Durability.Value < otherDurability)
                return -1;

            if (Quality.Durability.Value > otherDurability)
                return +1;

            return 0;
        }

        /// <summary>
        /// StateChanged, when the state really changes, fires before Grabbed, so Grabbed listeners
        /// already see InPlayerHand.
        /// </summary>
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
        }

        public void Grind()
        {
            WorldState = WorldStateEnum.Grinding;
        }

        public bool IsDropPossibleFromOrigin(Vector3 origin)
            => _IsDropPossible == null || _IsDropPossible(origin);

        Type ISaveable.SerializationType => typeof(State);
        IEntityState IEntity.State => _State;
        EntityType IEntity.Type => _State.Type;

        /// <summary>
        /// Replaces the whole state, then rebuilds Quality from the saved durability; handlers
        /// added to QualityLevelChanged before this stay on the discarded Quality, so subscribe
        /// afterwards.
        /// </summary>
        public void Initialize(IEntityState entity)
        {
            _State = (State)entity;
            Position = _State.Position;
            Rotation = _State.Rotation;

            Quality = new Quality(_State.Durability);
        }

        /// <summary>
        /// Live position, rotation and durability are copied into the state first; otherwise the
        /// saved bytes would hold the values from the last Initialize.
        /// </summary>
        public byte[] Serialize()
        {
            _State.Position = Position;
            _State.Rotation = Rotation;

            _State.Durability = Quality.Durability.Value;

            return SaveSystem.Serialize(_State);
        }

        public void Deserialize(byte[] bytes)
        {
            Initialize(SaveSystem.Deserialize<State>(bytes));
        }

        public event EventHandler<Quality.LevelChangedArgs> QualityLevelChanged
        {
            add => Quality.LevelChanged += value;
            remove => Quality.LevelChanged -= value;
        }

        public QualityLevel QualityLevel => Quality.Level;

        float IDurableEquipment.Durability => Quality.Durability.Value;

        void IDeteriorable.Deteriorate(float value)
            => Quality.Durability.Decrease(value);

        [ShowInInspector]
        private Quality _Quality;
        
        /// <summary>
        /// Created lazily with default settings when read before Initialize.
        /// </summary>
        private Quality Quality
        {
            get => _Quality ??= new Quality();
            set => _Quality = value;
        }
    }
}
