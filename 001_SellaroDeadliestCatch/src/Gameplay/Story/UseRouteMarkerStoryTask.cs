using System;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Gameplay.TravelSystem;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Sirenix.OdinInspector;
using UnityEngine;
using MessagePack;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    /// <summary>
    /// Тривиальтный квест на использование вешки
    /// </summary>
    [Serializable]
    public sealed class UseRouteMarkerStoryTask : StoryTask<TravelSystemArgs.MarkerUsed>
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
        
        [SerializeField]
        private TravelSystem.TravelSystem.MarkerActionTypes _ActionType;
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

        internal override void Notify(TravelSystemArgs.MarkerUsed args)
        {
            // Other marker actions neither count nor complete.
            if (args.Action != _ActionType) return;
            
            // Unlike the other counters this one is not clamped, so it only completes on the exact
            // step reaching _Count.
            _Current++;
            
            // A _Count of zero or less is never hit by incrementing from a fresh start, so such a
            // task stays open.
            if (_Current == _Count)
                Complete();
        }
    }
}
