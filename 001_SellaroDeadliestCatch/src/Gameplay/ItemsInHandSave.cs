/*
 * Saves and restores which item the player is holding. An item is recorded by its index in
 * ItemsSystem.Vessel, with owner 0 standing for the player's hand. On load, the hand drops
 * whatever it holds and grabs the item at that index. The class registers with SaveSystem when
 * Zenject initializes it and unregisters when it is disposed.
 */
using System;
using System.Collections.Generic;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using MessagePack;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay
{
    public sealed class ItemsInHandSave : ISaveable, IInitializable, IDisposable
    {
        [Serializable, MessagePackObject(true)]
        private sealed class State
        {
            [Serializable, MessagePackObject(true)]
            public sealed class Entry
            {
                public int ItemIndex { get; }
                public int OwnerIndex { get; }

                public Entry(int itemIndex, int ownerIndex)
                {
                    ItemIndex = itemIndex;
                    OwnerIndex = ownerIndex;
                }
            }

            /// <summary>
            /// Holds one entry per held item. OwnerIndex 0 is the only owner this class writes or
            /// acts on.
            /// </summary>
            public List<Entry> Items = new List<Entry>();
        }

        private readonly ItemsSystem _ItemsSystem;
        private readonly PlayerInteractionHand _PlayerHand;

        Type ISaveable.SerializationType { get; } = typeof(State);

        public ItemsInHandSave(ItemsSystem itemsSystem, PlayerInteractionHand playerHand)
        {
            _ItemsSystem = itemsSystem;
            _PlayerHand = playerHand;
        }

        byte[] ISaveable.Serialize()
        {
            var state = new State();
            foreach (var item in _ItemsSystem.Vessel)
            {
                if (item is IPickableItem pickableItem && pickableItem.IsInHand)
                {
                    // The index is a position in Vessel, so loading relies on Vessel being in the
                    // same order as when it was saved. ItemsSystem's load keeps that order because
                    // it rebuilds the list in saved order.
                    var itemIndex = _ItemsSystem.Vessel.IndexOf(item);
                    if (_PlayerHand.CurrentItem == pickableItem)
                    {
                        state.Items.Add(new State.Entry(itemIndex, 0));
                    }
                }
            }

            return SaveSystem.Serialize(state);
        }

        void ISaveable.Deserialize(byte[] bytes)
        {
            var state = SaveSystem.Deserialize<State>(bytes);
            foreach (var entry in state.Items)
            {
                // If the item at that index is not an IPickableItem, the cast yields null and that
                // null is what gets passed to Grab.
                var item = _ItemsSystem.Vessel[entry.ItemIndex] as IPickableItem;

                switch (entry.OwnerIndex)
                {
                    case 0:
                        // Any item already in the hand is dropped first, so the saved item
                        // replaces it. Owner indices other than 0 match no case and are skipped.
                        if (_PlayerHand.CurrentItem != null) _PlayerHand.Drop();
                        _PlayerHand.Grab(item);
                        break;
                }
            }
        }

        void IInitializable.Initialize()
        {
            SaveSystem.Register(this);
        }

        void IDisposable.Dispose()
        {
            SaveSystem.Unregister(this);
        }
    }
}
