/*
 * Data side of a pot repair kit entity. Durability and world state read and write straight through
 * to a MessagePack State object. Position and rotation live in properties; Serialize copies them
 * into that State, and Initialize or Deserialize copies them back out. Grab and Drop set the world
 * state and raise events for the scene component. Repair spends durability per frame while adding
 * repair to a target whose type has settings.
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
    public sealed class PotRepairKit : IStoredItem, IPickableItem, IRepairTool, IDurableEquipment
    {
        /// <summary>
        /// Set by the scene component to its drop check; when it is empty, drops are always
        /// allowed.
        /// </summary>
        internal Func<Vector3, bool> _IsDropPossible;
        private readonly RepairToolSettings _RepairToolSettings;

        public enum WorldStateEnum
        {
            Idle,
            InPlayerHand,
        }

        public event EventHandler<GrabbedArgs> Grabbed;
        public event EventHandler<DroppedArgs> Dropped;

        public WorldStateEnum WorldState { get => _State.WorldState; internal set => _State.WorldState = value; }
        public float Durability { get => _State.Durability; internal set => _State.Durability = value; }

        public Vector3 Position { get; set; }
        public Quaternion Rotation { get; set; }

        public sealed class GrabbedArgs : GameEventArgs
        {
        }

        public sealed class DroppedArgs : GameEventArgs
        {
        }

        [Serializable]
        [MessagePackObject(true)]
        public sealed class State : IEntityState
        {
            public Vector3 Position;
            public Quaternion Rotation;
            public WorldStateEnum WorldState;

            [IgnoreMember]
            public Type EntityType => typeof(PotRepairKit);

            public float Durability = 1;
        }

        bool IPickableItem.IsInHand => WorldState == WorldStateEnum.InPlayerHand;

        [ShowInInspector]
        private State _State = new State();

        internal PotRepairKit(RepairToolSettings repairToolSettings)
        {
            _RepairToolSettings = repairToolSettings;
        }

        /// <summary>
        /// Orders kits by durability; other must be a PotRepairKit or the cast throws.
        /// </summary>
        public int CompareTo(IStoredItem other)
        {
            var potRepairKit = (PotRepairKit)other;

            return Durability.CompareTo(potRepairKit.Durability);
        }

        bool IRepairTool.IsAbleToRepair(IRepairable repairableItem)
        {
            // A null settings entry for the target's type means it cannot be repaired.
            return _RepairToolSettings[repairableItem.Type] != null;
        }

        void IRepairTool.Repair(IRepairable repairableItem)
        {
            if (_RepairToolSettings[repairableItem.Type] == null)
            {
                return;
            }

            // Both rates are scaled by Time.deltaTime, so they are per second. With
            // RepairLevelPerSecond 0.2, UsageRatePerSecond 0.1 and a 0.02 s frame, the target
            // gains 0.004 and the kit loses 0.002. The step that exhausts the kit can leave
            // durability below zero; the next call sets it to zero without repairing.
            if (Durability > 0)
            {
                var repairAmount = _RepairToolSettings[repairableItem.Type].RepairLevelPerSecond;
                var usageRate = _RepairToolSettings.UsageRatePerSecond;

                repairableItem.Repair(repairAmount * Time.deltaTime);
                Durability -= usageRate * Time.deltaTime;
            }
            else
            {
                Durability = 0;
            }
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

        Type ISaveable.SerializationType => typeof(State);

        IEntityState IEntity.State => _State;
        EntityType IEntity.Type => EntityType.PotRepairKit;

        public void Initialize(IEntityState entity)
        {
            // Keeps the passed State instance itself, so later changes to WorldState and
            // Durability write into that object.
            _State = (State)entity;

            Position = _State.Position;
            Rotation = _State.Rotation;
            Durability = _State.Durability;
        }

        public byte[] Serialize()
        {
            // Pose is copied in only here, so State.Position and State.Rotation are stale between
            // saves.
            _State.Position = Position;
            _State.Rotation = Rotation;
            _State.Durability = Durability;

            return SaveSystem.Serialize(_State);
        }

        public void Deserialize(byte[] bytes)
        {
            var savedState = SaveSystem.Deserialize<State>(bytes);

            Initialize(savedState);
        }
    }
}
