/*
 * Models a buoy as a saveable world entity that the player can pick up, carry, drop and mount,
 * with a quality based on durability. Its position, rotation, world state and durability are kept
 * in a nested State object. Serialize first copies the live Position, Rotation and durability into
 * that State, and Initialize reads them back and rebuilds Quality from the stored durability.
 * Mount, Grab and Drop each set WorldState before raising their event, so handlers already see the
 * new state. Deterioration, sorting and the durability reported to equipment code all read the
 * same Quality object.
 */
using MessagePack;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.GameData.Equipment;
using System;
using UnityEngine;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sirenix.OdinInspector;
using Sellaro.DeadliestCatch.Systems.SaveSystem;

namespace Sellaro.DeadliestCatch.Structure
{
    public sealed class Buoy : IStoredItem, IEntity, ISaveable, IDeteriorable, IDurableEquipment
    {
        #region Events
        public sealed class MountedArgs : GameEventArgs { }

        public sealed class GrabbedArgs : GameEventArgs { }

        public sealed class DroppedArgs : GameEventArgs { }

        public event EventHandler<MountedArgs> Mounted;
        public event EventHandler<GrabbedArgs> Grabbed;
        public event EventHandler<DroppedArgs> Dropped;
        #endregion

        #region InspectorFields
        /// <summary>
        /// Backing field for the Quality property; it stays null until Quality is first read or
        /// Initialize assigns one.
        /// </summary>
        [Sirenix.OdinInspector.ShowInInspector] private Quality _Quality;
        #endregion

        #region State
        [Serializable]
        [MessagePackObject(true)]
        public sealed class State : IEntityState
        {
            public EntityType Type;
            public Vector3 Position;
            public Quaternion Rotation;
            public WorldStateEnum WorldState;

            [IgnoreMember] public Type EntityType => typeof(Buoy);

            /// <summary>
            /// Defaults to 1, so a State created without saved data gives a buoy with durability 1
            /// once it passes through Initialize.
            /// </summary>
            public float Durability = 1f;
        }

        public enum WorldStateEnum
        {
            Idle,
            Mounted,
            InPlayerHand,
        }
        #endregion

        /// <summary>
        /// Starts as a fresh State, so WorldState reads Idle, the first enum value, until
        /// Initialize or Deserialize replaces it.
        /// </summary>
        private State _State = new State();

        [Sirenix.OdinInspector.ShowInInspector, ReadOnly]
        public WorldStateEnum WorldState
        {
            get => _State.WorldState;
            internal set => _State.WorldState = value;
        }

        [Sirenix.OdinInspector.ShowInInspector, ReadOnly]
        public Vector3 Position { get; set; }

        [Sirenix.OdinInspector.ShowInInspector, ReadOnly]
        public Quaternion Rotation { get; set; }

        bool IPickableItem.IsInHand => WorldState == WorldStateEnum.InPlayerHand;

        /// <summary>
        /// Optional check that is set from within the assembly; while it is null,
        /// IsDropPossibleFromOrigin allows a drop from every origin.
        /// </summary>
        internal Func<Vector3, bool> _IsDropPossible = null;

        /// <summary>
        /// Orders buoys by current durability, lower first: comparing 0.4 with 0.7 returns -1. The
        /// cast requires other to be a Buoy.
        /// </summary>
        public int CompareTo(IStoredItem other)
        {
            var otherDurability = ((Buoy)other).Quality.Durability.Value;

            if (Quality.Durability.Value < otherDurability) return -1;
            else if (Quality.Durability.Value > otherDurability) return 1;
            else return 0;
        }

        public void Mount()
        {
            WorldState = WorldStateEnum.Mounted;
            Mounted?.Invoke(this, new MountedArgs());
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
        }

        public bool IsDropPossibleFromOrigin(Vector3 origin)
        {
            return _IsDropPossible == null || _IsDropPossible(origin);
        }

        #region ISaveable Methods
        Type ISaveable.SerializationType => typeof(State);

        IEntityState IEntity.State => _State;

        EntityType IEntity.Type => EntityType.Buoy;

        /// <summary>
        /// Keeps the given state object itself, then copies Position and Rotation onto the live
        /// properties and builds a new Quality from the stored Durability.
        /// </summary>
        public void Initialize(IEntityState entity)
        {
            _State = (State)entity;

            Position = _State.Position;
            Rotation = _State.Rotation;
            Quality = new Quality(_State.Durability);
        }

        /// <summary>
        /// The live position, rotation and durability are held outside _State while the buoy is in
        /// play, so they are written back before serializing.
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

        /// <summary>
        /// Subscriptions go to whichever Quality instance is current; the getter creates one on
        /// first use.
        /// </summary>
        public event EventHandler<Quality.LevelChangedArgs> QualityLevelChanged
        {
            add => Quality.LevelChanged += value;
            remove => Quality.LevelChanged -= value;
        }
        #endregion

        Quality Quality
        {
            get => _Quality ?? (_Quality = new Quality());
            set => _Quality = value;
        }

        public QualityLevel QualityLevel => Quality.Level;

        float IDurableEquipment.Durability => Quality.Durability.Value;
        /// <summary>
        /// Lowers the same durability that Serialize saves and CompareTo sorts by.
        /// </summary>
        void IDeteriorable.Deteriorate(float value) => Quality.Durability.Decrease(value);
    }
}
