using System;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Sirenix.OdinInspector;
using UnityEngine;
using MessagePack;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    /// <summary>
    /// Тривиальный квест на пропуск времени
    /// </summary>
    [Serializable]
    public sealed class SkipTimeStoryTask : StoryTask<RestTimeArgs.TimeSkipped>
    {
        /// <summary>
        /// Текущее состояние квеста
        /// </summary>
        [Serializable, MessagePackObject(true)]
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
        
        /// <summary>
        /// Hours are accumulated across several skips until this total is reached.
        /// </summary>
        [SerializeField] private int _HoursToSkip;

        private int _Current;

        public override Type SerializationType => typeof(State);

        /// <summary>
        /// Сколько часов осталось до завершения квеста
        /// </summary>
        public int HoursLeft => _HoursToSkip - _Current + 1;

        /// <summary>
        /// Описание квеста, необходимо для заполнения
        /// <br/><b>Используется: </b>{current} - Прогресс квеста; {hoursToSkip} - Общее количество часов для пропуска
        /// </summary>
        public override string Description => base.Description
            .Replace("{current}", _Current.ToString())
            .Replace("{hoursToSkip}", _HoursToSkip.ToString());

        /// <summary>
        /// Установить состояние квеста
        /// </summary>
        /// <param name="state">State</param>
        public void Initialize(State state)
        {
            _Current = state.Current;
            
            if (state.IsCompleted)
                Complete();
        }

        /// <summary>
        /// Использовать для сериализации данных квеста
        /// <br/><i>Используется при сохранении игры</i>
        /// </summary>
        public override byte[] Serialize()
        {
            return SaveSystem.Serialize(new State(IsComplete, _Current));
        }

        /// <summary>
        /// Использовать для восстановления данных квеста
        /// <br/><i>Используется при сохранении игры</i>
        /// </summary>
        public override void Deserialize(byte[] data)
        {
            var state = SaveSystem.Deserialize<State>(data);

            if (state is not null)
                Initialize(state);
        }

        internal override void Notify(RestTimeArgs.TimeSkipped args)
        {
            // Overshoot is clamped, so skipping 10 hours on an 8 hour task records 8 and
            // completes.
            _Current = Mathf.Clamp(_Current + args.Hours, 0, _HoursToSkip);
            
            Debug.Log($"Skipped {args.Hours} hours");

            // Exact match means a zero target is only reached if a skip leaves the clamp at zero.
            if (_Current == _HoursToSkip)
                Complete();
        }
    }
}
