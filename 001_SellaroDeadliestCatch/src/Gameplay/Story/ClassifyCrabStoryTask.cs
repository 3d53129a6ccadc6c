/*
 * Counts distinct crabs placed on any sorting-table pile other than the main one and completes
 * when the count reaches the target. Each crab is remembered in a list so it adds to the count
 * only once, while the count and completion flag are saved through a MessagePack State.
 */
using System;
using MessagePack;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using UnityEngine;
using System.Collections.Generic;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [Serializable]
    public sealed class ClassifyCrabStoryTask : StoryTask<SortingTableArgs.CrabAddedToPile>
    {
        [SerializeField] private int _Count;

        private int _Current;

        public override Type SerializationType => typeof(State);

        public override string Description =>
            base.Description.Replace("{current}", _Current.ToString()).Replace("{count}", _Count.ToString());

        public void Initialize(State state)
        {
            // Null is accepted here, so Deserialize can pass its result straight in without a
            // check of its own.
            if (state == null) return;
            
            _Current = state.Current;

            if (state.IsCompleted)
                Complete();
        }

        public override byte[] Serialize()
            => SaveSystem.Serialize(new State(IsComplete, _Current));

        public override void Deserialize(byte[] data)
        {
            State state = SaveSystem.Deserialize<State>(data);
            Initialize(state);
        }

        private List<Crab.Crab> _ClassifiedCrabs = new();
        
        internal override void Notify(SortingTableArgs.CrabAddedToPile args)
        {
            // Crabs put on the main pile are not counted.
            if (args.Pile == CrabsSorting.SortingTable.Pile.Main) return;
            
            // Recreated if null before use, so the Contains check below never runs on a null list.
            _ClassifiedCrabs ??= new List<Crab.Crab>();

            // A crab counts once, so placing it again or moving it to another pile adds nothing.
            if (_ClassifiedCrabs.Contains(args.Crab))
            {
                return;
            }
            
            _ClassifiedCrabs.Add(args.Crab);
            _Current++;
            
            // Exact equality: with _Count 3, the third new crab completes the task.
            if (_Current == _Count)
                Complete();
        }

        [Serializable, MessagePackObject(keyAsPropertyName: true)]
        public class State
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
