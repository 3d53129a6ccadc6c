/*
 * Counts crabs that go under water, either single crabs or every crab inside a crab pile, and
 * completes the task when the count reaches the target. Notify drops events for other submersion
 * states, for other entity types or with no item, and each remaining crab then passes through
 * CrabSubmersionStateChanged, which filters and counts it. Progress is saved and restored through
 * a MessagePack State, as in the other counting tasks.
 */
using System;
using MessagePack;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Gameplay.Crab;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Sirenix.OdinInspector;
using UnityEngine;
using UltimateWater;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [Serializable]
    public sealed class ChangeCrabSubmersionStateStoryTask : StoryTask<WaterEventsArgs.SubmersionStateChanged>
    {
        [SerializeField] private int _Count;
        [SerializeField] private bool _Any;
        [HideIf("_Any")]
        [SerializeField] private bool _Correct;

        private int _Current;

        public override Type SerializationType => typeof(State);

        public override string Description
        {
            get
            {
                string result = base.Description;

                // A single-crab goal returns the text with its placeholders unfilled.
                if (_Count == 1)
                    return result;

                result = result.Replace("{current}", _Current.ToString());
                return result.Replace("{count}", _Count.ToString());
            }
        }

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

        internal override void Notify(WaterEventsArgs.SubmersionStateChanged args)
        {
            if (args.State != WaterSampler.SubmersionState.Under) return;
            // Null when the event has no item, which the next check then rejects.
            var entityType = args.Item?.Type;

            if (entityType is not EntityType.Crab && entityType is not EntityType.CrabPile) return;

            if (entityType is EntityType.Crab)
            {
                CrabSubmersionStateChanged((Crab.Crab) args.Item);
                return;
            }

            // A pile counts crab by crab: four valid crabs with _Count 3 bring _Current to 3 on
            // the third crab and leave it there.
            foreach (var crab in ((Equipment.CrabsPile) args.Item).Crabs)
                CrabSubmersionStateChanged(crab);
        }

        private bool Validate(Crab.Crab crab)
        {
            // Correct means right on both gender and maturity; otherwise a crab counts when it is
            // wrong on at least one.
            if (_Correct)
                return crab.IsGenderCorrect && crab.IsMaturityCorrect;

            return !crab.IsGenderCorrect || !crab.IsMaturityCorrect;
        }

        private void CrabSubmersionStateChanged(Crab.Crab crab)
        {
            // Null entries are skipped without counting.
            if (crab is null) return;
            
            if (_Any || Validate(crab))
                _Current = Mathf.Clamp(_Current + 1, 0, _Count);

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
