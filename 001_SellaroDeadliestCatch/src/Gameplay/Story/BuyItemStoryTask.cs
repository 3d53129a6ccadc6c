/*
 * Counts purchases of one configured entity type in the shop and completes when the bought
 * quantity reaches the target. Purchases of other types return early, and progress round-trips
 * through a MessagePack State so it survives a save and reload.
 */
using System;
using MessagePack;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [Serializable]
    public sealed class BuyItemStoryTask : StoryTask<ShopArgs.ItemBought>
    {
        [SerializeField] private EntityType _Item;
        [SerializeField] private int _Count;

        private int _Current;

        public override Type SerializationType => typeof(State);

        /// <summary>
        /// Fills the {current} and {count} placeholders on every read, so the shown progress
        /// follows _Current.
        /// </summary>
        public override string Description
            => base.Description.Replace("{current}", _Current.ToString()).Replace("{count}", _Count.ToString());

        public void Initialize(State state)
        {
            _Current = state.Current;

            if (state.IsCompleted)
                Complete();
        }

        public override byte[] Serialize()
            => SaveSystem.Serialize(new State(IsComplete, _Current));

        public override void Deserialize(byte[] data)
        {
            State state = SaveSystem.Deserialize<State>(data);

            if (state != null)
            {
                Initialize(state);
            }
        }

        internal override void Notify(ShopArgs.ItemBought args)
        {
            if (args.ItemType != _Item) 
                return;

            // Adds the whole purchased quantity at once, clamped to the target: with _Count 5 and
            // 3 already bought, buying 4 more gives 5.
            _Current = Mathf.Clamp(_Current + args.Count, 0, _Count);
            Debug.Log("Bought " + args.Count + " items of type: " + args.ItemType);

            if (_Current == _Count)
                Complete();
        }

        [Serializable, MessagePackObject(keyAsPropertyName: true)]
        public sealed class State
        {
            public bool IsCompleted { get; }
            public int Current { get; }

            public State(bool isCompleted, int current)
            {
                IsCompleted = isCompleted;
                Current = current;
            }
        }
    }
}
