/*
 * Holds one storage's items in lists grouped by entity type, with the allowed types fixed at
 * construction from the StoragePreset constraints. Put moves an item in by removing it from
 * ItemsSystem, keeps that type's list sorted and raises ItemPut. Take reverses this by index,
 * adding the item back to ItemsSystem and raising ItemTaken. The Try variants turn the expected
 * exceptions into false. On Initialize the storage registers with SaveSystem, and on Dispose it
 * unregisters. Each item is saved as its assembly-qualified type name plus its own bytes, under an
 * id taken from the storage type.
 */
using JetBrains.Annotations;
using MessagePack;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Systems;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Sirenix.OdinInspector;
using System;
using System.Collections.Generic;
using UnityEngine;
using Zenject;
using Object = UnityEngine.Object;

namespace Sellaro.DeadliestCatch.GameData.Equipment
{
    [Serializable]
    public sealed class ItemsStorage : ITaskManageableStorage, ISaveable, IUniqueId, IInitializable, IDisposable
    {
        #region Events, properties, variables
        public event EventHandler<Opened> OnItemStorageOpened;
        public event EventHandler<ItemTakenArgs> ItemTaken;
        public event EventHandler<ItemPutArgs> ItemPut;

        /// <summary>
        /// Returns the live dictionary itself, so changes made through it bypass the constraint
        /// check, the sorting, ItemsSystem and the events.
        /// </summary>
        public Dictionary<EntityType, List<Gameplay.Interaction.IItem>> Content => _Content;

        public StorageTypes Type => _StoragePreset.Type;

        [ShowInInspector, HideInEditorMode]
        private Dictionary<EntityType, List<Gameplay.Interaction.IItem>> _Content;

        private readonly StoragePreset _StoragePreset;
        private readonly ObjectFactory _ObjectFactory;
        private readonly ItemsSystem _ItemsSystem;

        /// <summary>
        /// False until Deserialize finishes, and set true only at the end of Deserialize.
        /// </summary>
        public bool __TemporaryWasInitialized;
        #endregion

        #region Interface
        /// <summary>
        /// Fills _Content right away, so every constrained type has an empty list before any Put or
        /// Take.
        /// </summary>
        [UsedImplicitly]
        public ItemsStorage(
            StoragePreset storagePreset,
            ObjectFactory objectFactory,
            ItemsSystem itemsSystem)
        {
            _StoragePreset = storagePreset;
            _ObjectFactory = objectFactory;
            _ItemsSystem = itemsSystem;

            InitializeContentWithConstraints(_StoragePreset.Constraints);
        }

        /// <summary>
        /// Always takes index 0, the lowest item in the sorted list. An unknown type raises
        /// KeyNotFoundException and an empty list raises ArgumentOutOfRangeException; both are
        /// reported as false with a null item.
        /// </summary>
        bool ITaskManageableStorage.TryTakeItem(EntityType item, out Gameplay.Interaction.IItem itemData)
        {
            try
            {
                itemData = Take(item, 0);
            }
            catch (Exception e) when (
                e is KeyNotFoundException or
                ArgumentOutOfRangeException)
            {
                itemData = null;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Turns constraint rejection or a missing key into false; any other exception still
        /// propagates.
        /// </summary>
        bool ITaskManageableStorage.TryPutItem(Gameplay.Interaction.IItem itemData)
        {
            try
            {
                Put(itemData);
            }
            catch (Exception e) when (
                e is KeyNotFoundException or ArgumentException)
            {
                return false;
            }
            return true;
        }

        public void Put(Gameplay.Interaction.IItem entity)
        {
            var entityType = entity.Type;
            // Rejects a type outside the constraints before anything changes, so a failed Put
            // leaves both the storage and ItemsSystem untouched.
            if (!_StoragePreset.Constraints.Includes(entityType))
            {
                throw new ArgumentException("Storage is not valid for " + entity.GetType().Name + "!");
            }

            Content[entityType].Add(entity);
            // The whole list is re-sorted after each add with IStoredItem.CompareTo, so every
            // stored item must implement IStoredItem. Index 0 then always refers to the
            // lowest-ordered item.
            Content[entityType].Sort((x, y) => ((IStoredItem)x).CompareTo((IStoredItem)y));
            // The item leaves ItemsSystem only after it is in the list, and ItemPut fires last,
            // when the state is already consistent.
            _ItemsSystem.Remove(entity);
            ItemPut?.Invoke(this, new ItemPutArgs(entity));
        }

        /// <summary>
        /// Catches only ArgumentException, unlike TryPutItem, which also catches
        /// KeyNotFoundException.
        /// </summary>
        public bool TryPut(Gameplay.Interaction.IItem itemData)
        {
            try
            {
                Put(itemData);
            }
            catch (ArgumentException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The index refers to the sorted order, so in a three-item list index 1 takes the
        /// second-lowest item. The item is read before RemoveAt, then handed back to ItemsSystem
        /// before ItemTaken fires.
        /// </summary>
        public Gameplay.Interaction.IItem Take(EntityType descriptor, int index)
        {
            Gameplay.Interaction.IItem item = Content[descriptor][index];

            Content[descriptor].RemoveAt(index);
            _ItemsSystem.Add(item, null);

            ItemTaken?.Invoke(this, new ItemTakenArgs(item));
            return item;
        }

        public bool TryTake(EntityType descriptor, int index, out Gameplay.Interaction.IItem itemData)
        {
            try
            {
                itemData = Take(descriptor, index);
            }
            catch (Exception e) when (e is KeyNotFoundException or ArgumentOutOfRangeException)
            {
                itemData = null;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Empties every list but keeps the keys, so the allowed types stay. It raises no events
        /// and does not touch ItemsSystem.
        /// </summary>
        public void Clear()
        {
            foreach (var pair in _Content)
            {
                pair.Value.Clear();
            }
        }

        /// <summary>
        /// Only raises the event carrying this storage's type; the contents are not changed.
        /// </summary>
        public void Open()
        {
            OnItemStorageOpened?.Invoke(this, new Opened(Type));
        }

        /// <summary>
        /// Dictionary.Add throws on a repeated key, so the constraint descriptors must be unique.
        /// </summary>
        private void InitializeContentWithConstraints(EntityTypeList containerConstraints)
        {
            _Content = new();
            foreach (EntityType type in containerConstraints.Descriptors)
            {
                _Content.Add(type, new());
            }
        }

        #region Event args
        public sealed class Opened : GameEventArgs
        {
            public StorageTypes StorageType { get; }
            public Opened(StorageTypes storageType)
            {
                StorageType = storageType;
            }
        }

        public sealed class ItemTakenArgs : GameEventArgs
        {
            public Gameplay.Interaction.IItem ItemTaken { get; }
            public ItemTakenArgs(Gameplay.Interaction.IItem itemTaken)
            {
                ItemTaken = itemTaken;
            }
        }

        public sealed class ItemPutArgs : GameEventArgs
        {
            public Gameplay.Interaction.IItem ItemPut { get; }
            public ItemPutArgs(Gameplay.Interaction.IItem itemPut)
            {
                ItemPut = itemPut;
            }
        }
        #endregion
        #endregion

        #region Save

        /// <summary>
        /// Tells SaveSystem which type to deserialize the saved bytes into.
        /// </summary>
        Type ISaveable.SerializationType => typeof(State);

        /// <summary>
        /// Derived from the storage type name, so any two storages with the same StorageTypes value
        /// get the same save id.
        /// </summary>
        public string UniqueId => _StoragePreset.Type.ToString();

        void IInitializable.Initialize()
        {
            SaveSystem.Register(this);
        }

        void IDisposable.Dispose()
        {
            SaveSystem.Unregister(this);
        }

        /// <summary>
        /// Flattens all lists into a single entry list in dictionary order, each entry holding the
        /// item's own bytes and type name. The per-type grouping is not saved; it is rebuilt from
        /// each item's Type when Put runs on load.
        /// </summary>
        byte[] ISaveable.Serialize()
        {
            State state = new State
            {
                Items = new()
            };

            foreach (var pair in _Content)
            {
                foreach (var item in pair.Value)
                {
                    Type type = item.GetType();
                    byte[] data = item.Serialize();

                    state.Items.Add(new State.Entry
                    {
                        Data = data,
                        Type = type.AssemblyQualifiedName
                    });
                }
            }

            return MessagePackSerializer.Serialize(state);
        }

        /// <summary>
        /// Clears first and then rebuilds each item through ObjectFactory from its saved type name,
        /// restores its data and passes it through Put. Loaded items therefore go through the
        /// constraint check, sorting, removal from ItemsSystem and ItemPut events like any other
        /// put.
        /// </summary>
        void ISaveable.Deserialize(byte[] bytes)
        {
            var state = SaveSystem.Deserialize<State>(bytes);

            Clear();
            foreach (var entry in state.Items)
            {
                Gameplay.Interaction.IItem item =
                    _ObjectFactory.Create<Gameplay.Interaction.IItem>(System.Type.GetType(entry.Type));

                item.Deserialize(entry.Data);
                Put(item);
            }

            __TemporaryWasInitialized = true;
        }

        #region Save/Load Data

        /// <summary>
        /// keyAsPropertyName makes MessagePack key each member by its name rather than by an index.
        /// </summary>
        [Serializable, MessagePackObject(keyAsPropertyName: true)]
        private sealed class State
        {
            public List<Entry> Items;

            [Serializable, MessagePackObject(keyAsPropertyName: true)]
            public sealed class Entry
            {
                public string Type;
                public byte[] Data;
            }
        }
        #endregion

        #endregion
    }
}
