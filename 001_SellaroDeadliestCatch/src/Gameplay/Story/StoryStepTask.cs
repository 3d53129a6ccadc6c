/*
 * Story step that does no tracking of its own: starting it raises Started and then completes it at
 * once, which raises Completed. The only saved data is the completion flag, written through the
 * save system as a State object. Deserialize restores that flag and calls Complete again when it
 * is set. Notify and Reset do nothing, Description is empty, and the step always reports the
 * StoryStep identifier, while the configured TaskType is only exposed for other code to read.
 */
using System;
using JetBrains.Annotations;
using MessagePack;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    /// <summary>
    /// Класс хранящий в себе квест обработки игровых событий, которые по идее игроку невозможно отследить
    /// </summary>
    [Serializable]
    public class StoryStepTask : IStoryTask, ISaveable
    {
        /// <summary>
        /// This is the save payload; the MessagePack attribute's true argument keys its fields by
        /// property name.
        /// </summary>
        [Serializable, MessagePackObject(true)]
        public class State
        {
            public bool IsCompleted { get; }
            
            public State(bool isCompleted)
            {
                IsCompleted = isCompleted;
            }
        }

        [Serializable]
        public enum TaskType
        {
            AllowEmptyingCrabContainerToCargoHoldOnly = 0,
            
            HighlightCrabPotOnRamp = 1,
            
            HighlightCrabPotInSlot = 2,
            
            ValidateFinesCount = 3,
            
            SetActiveFirstStoryMapTracker = 4,
            
            BlockUndoCrabSorting = 5,
        }

        [SerializeField] private TaskType _Type;
        
        private bool _IsComplete;
        
        public virtual Type SerializationType => typeof(State);
        
        public TaskType Type => _Type;
        
        public event EventHandler<StoryTaskEvents.StartedArgs> Started;
        
        public event EventHandler<StoryTaskEvents.CompletedArgs> Completed;
        
        public bool IsComplete => _IsComplete;
        
        public StoryEventIdentifier StoryEventIdentifier => StoryEventIdentifier.StoryStep;
        
        public string Description => String.Empty;

        public void Initialize(State state)
        {
            if (state.IsCompleted)
                Complete();
        }
        
        /// <summary>
        /// Started is raised first, so listeners see the start before the completion event.
        /// </summary>
        public void Start()
        {
            Started?.Invoke(this, new StoryTaskEvents.StartedArgs());
            
            Complete();
        }

        /// <summary>
        /// Complete has no guard, so each call sets the flag and raises Completed again.
        /// </summary>
        public void Complete()
        {
            _IsComplete = true;
            Completed?.Invoke(this, new StoryTaskEvents.CompletedArgs());
        }

        public void Reset()
        {
            
        }

        public void Notify<T>(T args) where T : GameEventArgs
        {
            
        }

        public virtual byte[] Serialize()
        {
            return SaveSystem.Serialize(new State(IsComplete));
        }

        public virtual void Deserialize(byte[] data)
        {
            var state = SaveSystem.Deserialize<State>(data);
            
            // A null deserialization result leaves the step in its current state.
            if (state is not null)
                Initialize(state);
        }
    }
}
