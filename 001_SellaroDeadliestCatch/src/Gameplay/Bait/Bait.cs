using System;
using MessagePack;
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Bait
{
    /// <summary>
    /// One ground bait portion (herring, sardines or saury, named by State.Type). It is carried,
    /// stored in the fridge, mounted in a crab pot and used up when the pot is hauled in.
    /// </summary>
    [Serializable]
    public sealed class Bait : IStoredItem, IPickableItem, IEntity, ISaveable, IDeteriorable, IDurableEquipment, IGroundItem
    {
        public sealed class MountedArgs : GameEventArgs { }

        public sealed class GrabbedArgs : GameEventArgs { }

        public sealed class DroppedArgs : GameEventArgs { }

        public sealed class ConsumedArgs : GameEventArgs { }

        public event EventHandler<MountedArgs> Mounted;
        public event EventHandler<GrabbedArgs> Grabbed;
        public event EventHandler<DroppedArgs> Dropped;
        public event EventHandler<ConsumedArgs> Consumed;

        /// <summary>
        /// MessagePack keys by member name here, so renaming a field breaks reading older saves.
        /// </summary>
        [Serializable, MessagePackObject(true)]
        public sealed class State : IEntityState
        {
            public EntityType Type;
            public Vector3 Position;
            public Quaternion Rotation;
            /// <summary>
            /// New state starts at full durability 1.
            /// </summary>
            public float Durability = 1f;
            public WorldStateEnum WorldState;
            [IgnoreMember] public Type EntityType => typeof(Bait);
        }

        public enum WorldStateEnum
        {
            Idle,
            InPlayerHand,
            Mounted,
            Consumed,
        }

        /// <summary>
        /// With no validator attached, dropping is always allowed.
        /// </summary>
        internal Func<Vector3, bool> _IsDropPossible;

        [ShowInInspector]
        private State _State = new State();

        [ShowInInspector]
        private Quality _Quality;

        public WorldStateEnum WorldState
        {
            get => _State.WorldState;
            internal set => _State.WorldState = value;
        }

        /// <summary>
        /// Pose is kept outside the state and copied in only by Serialize.
        /// </summary>
        public Vector3 Position { get; set; }
        public Quaternion Rotation { get; set; }

        bool IPickableItem.IsInHand => WorldState == WorldStateEnum.InPlayerHand;

        /// <summary>
        /// Orders bait by durability, lowest first, so the fridge hands out the most worn portion
        /// first. The other item must be a Bait or the cast throws.
        /// </summary>
        public int CompareTo(IStoredItem other)
        {
            float otherDurability = ((Bait)other).Quality.Durability.Value;

            if (Quality.Durability.Value < otherDurability)
                return -1;

            if (Quality.Durability.Value > otherDurability)
                return +1;

            return 0;
        }

        public void Mount()
        {
            WorldState = WorldStateEnum.Mounted;
            Mounted?.Invoke(this, new MountedArgs());
        }

        public void Consume()
        {
            WorldState = WorldStateEnum.Consumed;
            Consumed?.Invoke(this, new ConsumedArgs());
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

        /// <summary>
        /// Bait is only mounted through the crab pot's holder, so using it on nothing has no
        /// effect.
        /// </summary>
        void IItem.Use()
        {
        }

        public bool IsDropPossibleFromOrigin(Vector3 origin)
            => _IsDropPossible == null || _IsDropPossible(origin);

        /// <summary>
        /// The grinder passes the durability of the ground block, so a worn block gives worn
        /// portions. The existing Quality is kept, so level listeners stay attached.
        /// </summary>
        void IGroundItem.SetQuality(float value)
        {
            var current = Quality.Durability.Value;
            var target = Mathf.Clamp01(value);

            if (target < current)
            {
                Quality.Durability.Decrease(current - target);
            }
            else if (target > current)
            {
                Quality.Durability.Increase(target - current);
            }
        }

        #region ISaveable / IEntity

        Type ISaveable.SerializationType => typeof(State);
        IEntityState IEntity.State => _State;
        EntityType IEntity.Type => _State.Type;

        public void Initialize(IEntityState entity)
        {
            _State = (State)entity;
            Position = _State.Position;
            Rotation = _State.Rotation;

            // Quality is rebuilt from the saved durability so the saved value takes effect.
            Quality = new Quality(_State.Durability);
        }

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

        #endregion

        #region Quality

        public event EventHandler<Quality.LevelChangedArgs> QualityLevelChanged
        {
            add => Quality.LevelChanged += value;
            remove => Quality.LevelChanged -= value;
        }

        public QualityLevel QualityLevel => Quality.Level;

        float IDurableEquipment.Durability => Quality.Durability.Value;

        void IDeteriorable.Deteriorate(float value)
            => Quality.Durability.Decrease(value);

        /// <summary>
        /// Created on first access, so reading quality before Initialize still yields a default
        /// Quality.
        /// </summary>
        private Quality Quality
        {
            get => _Quality ??= new Quality();
            set => _Quality = value;
        }

        #endregion
    }
}
