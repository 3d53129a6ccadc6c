using System;
using MessagePack;
using static Sellaro.DeadliestCatch.Gameplay.CrewManagement.CrewmenManagement;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    /// <summary>
    /// Тривиальный квест на подписание с нахождением в портовом меню подписания
    /// </summary>
    [Serializable]
    public sealed class HireCrewStoryTask : StoryTask<CrewmanHiredArgs>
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
        
        [SerializeField] private int _Count;
        private int _Current;

        public override Type SerializationType => typeof(State);

        /// <summary>
        /// Описание квеста, необходимо для заполнения
        /// <br/><b>Используется: </b>{current} - Прогресс квеста; {count} - Необходимое количество
        /// </summary>
        public override string Description => base.Description
            .Replace("{current}", _Current.ToString())
            .Replace("{count}", _Count.ToString());

        /// <summary>
        /// Установить состояние квеста
        /// </summary>
        /// <param name="state">State</param>
        public void Initialize(State state)
        {
            // Progress is restored before completion so the description shows saved numbers even
            // for a finished task.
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
            // A null result leaves the task at its fresh state rather than throwing.
            var state = SaveSystem.Deserialize<State>(data);

            if (state is not null)
                Initialize(state);
        }

        internal override void Notify(CrewmanHiredArgs args)
        {
             // The counter is clamped to 0.._Count, so extra hires after the target never push
             // progress past it; with _Count 3 a fourth hire still leaves 3.
             _Current = Mathf.Clamp(_Current + 1, 0, _Count);

             // Completion needs an exact match, so a _Count of zero or less is never reached by
             // hiring and the task stays open.
             if (_Current == _Count)
                Complete();
        }
    }
}
