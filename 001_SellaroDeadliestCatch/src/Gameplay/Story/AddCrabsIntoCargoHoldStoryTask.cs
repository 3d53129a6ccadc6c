/*
 * Counts crabs added to the cargo hold toward a target and completes the task when the count
 * reaches it, optionally counting only crabs whose correctness matches a setting. Progress and
 * completion go into a State object through SaveSystem, and Deserialize feeds that State back
 * through Initialize so a reloaded task resumes where it left off.
 */
using System;
using static Sellaro.DeadliestCatch.Gameplay.Ship.CargoHold;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [Serializable]
    public sealed class AddCrabsIntoCargoHoldStoryTask : StoryTask<CrabAddedArgs>
    {
        [SerializeField] private int _Count;
        [SerializeField] private bool _Any;
        /// <summary>
        /// Shown only when _Any is off; true counts crabs that are right on both gender and
        /// maturity, false counts crabs that are wrong on either.
        /// </summary>
        [HideIf("_Any")]
        [SerializeField] private bool _Correct;

        private int _Current;

        public override Type SerializationType => typeof(State);

        public override string Description
        {
            get
            {
                string result = base.Description;

                // A single-crab goal returns the text as it is, so its placeholders are not
                // filled.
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

        internal override void Notify(CrabAddedArgs args)
        {
            if (_Any || Validate(args.Crab))
                _Current = Mathf.Clamp(_Current + 1, 0, _Count);

            if (_Current == _Count)
                Complete();
        }

        private bool Validate(Crab.Crab crab)
        {
            bool isCorrect = crab.IsGenderCorrect && crab.IsMaturityCorrect;
            return isCorrect == _Correct;
        }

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
