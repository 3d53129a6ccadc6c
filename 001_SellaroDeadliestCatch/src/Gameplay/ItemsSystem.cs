/*
 * Holds the list of entities on the vessel and tells listeners when one is added or removed
 * through Add and Remove. For saving, each entity is written as its assembly-qualified type name
 * plus the bytes from its own Serialize. Loading recreates each entity through ObjectFactory from
 * that name, then feeds it those bytes. The list can also be swapped whole through
 * ISeasonCleanable.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Sellaro.DeadliestCatch.Systems;
using UnityEngine;
using Zenject;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;
using MessagePack;
using Sirenix.OdinInspector;
using Serialization = UnityEngine.Serialization.FormerlySerializedAsAttribute;

namespace Sellaro.DeadliestCatch.Gameplay
{
    public sealed class ItemsSystem : ISaveable, ISeasonCleanable
    {
        [Serializable, MessagePackObject(true)]
        private sealed class State
        {
            [Serializable, MessagePackObject(true)]
            public sealed class Entry
            {
                public string Type;
                public byte[] Data;
            }

            public List<Entry> Items;
        }
        

        public bool NotifyBadCondition;

        [Inject, UsedImplicitly] private ObjectFactory _ObjectFactory;

        [ShowInInspector]
        private List<IEntity> _Vessel = new List<IEntity>();

        public ModifiedValue<float> RepairSpeedModifier = new ModifiedValue<float>(1.0f);
        
        
        Type ISaveable.SerializationType => typeof(State);

        public event EventHandler<AddedArgs> Added;
        public event EventHandler<RemovedArgs> Removed;

        List<IEntity> ISeasonCleanable.Vessel { get => _Vessel; set => _Vessel = value; }
        /// <summary>
        /// AsReadOnly wraps the live list, so each wrapper shows later adds and removes but cannot
        /// change them.
        /// </summary>
        public ReadOnlyCollection<IEntity> Vessel => _Vessel.AsReadOnly();

        public void Add(IEntity item, IEntityComponent component = null)
        {
            _Vessel.Add(item);
            Added?.Invoke(this, new AddedArgs(item, component));
        }

        public void Remove(IEntity item)
        {
            _Vessel.Remove(item);
            // Removed is raised even when the item was not in the list.
            Removed?.Invoke(this, new RemovedArgs(item));
        }

        byte[] ISaveable.Serialize()
        {
            var state = new State {Items = new List<State.Entry>()};
            foreach (var pickableItem in _Vessel)
            {
                var pickableItemType = pickableItem.GetType();
                var data = pickableItem.Serialize();
                // The assembly-qualified name lets load find the exact runtime type again with
                // Type.GetType.
                state.Items.Add(new State.Entry { Data = data, Type = pickableItemType.AssemblyQualifiedName });
            }

            return MessagePackSerializer.Serialize(state);
        }

        void ISaveable.Deserialize(byte[] bytes)
        {
            var state = SaveSystem.Deserialize<State>(bytes);
            // The list is cleared and refilled without raising Added or Removed, so listeners see
            // loaded entities only by reading Vessel.
            _Vessel.Clear();
            foreach (var entry in state.Items)
            {
                // Type.GetType returns null when the stored name no longer resolves, for example
                // after the type is renamed.
                var item = _ObjectFactory.Create(Type.GetType(entry.Type));
                item.Deserialize(entry.Data);
                _Vessel.Add(item);
            }
        }
        
        public class AddedArgs : GameEventArgs
        {
            public IEntity Item { get; }
            public IEntityComponent Component { get; }

            public AddedArgs(IEntity item, IEntityComponent component)
            {
                Item = item;
                Component = component;
            }
        }

        public class RemovedArgs : GameEventArgs
        {
            public IEntity Item { get; }

            public RemovedArgs(IEntity item)
            {
                Item = item;
            }
        }
    }
}
