/*
 * Generic base for one story task. It holds a completion flag, raises Started and Completed, and
 * saves or restores that flag through SaveSystem. Incoming game events are cast to the task's
 * argument type T and passed to the subclass's Notify.
 */
using System;
using MessagePack;
using Sellaro.DeadliestCatch.Localization;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [Serializable]
    public abstract class StoryTask<T> : IStoryTask, ISaveable where T : EventArgs
    {
        public event EventHandler<StoryTaskEvents.StartedArgs> Started;
        public event EventHandler<StoryTaskEvents.CompletedArgs> Completed;

        [Serializable]
        [MessagePackObject(keyAsPropertyName: true)]
        public sealed class State
        {
            public bool IsCompleted { get; }

            public State(bool isCompleted)
            {
                IsCompleted = isCompleted;
            }
        }

        [SerializeField] internal StoryEventIdentifier _StoryEventIdentifier;
        [Sirenix.OdinInspector.ShowInInspector] [ReadOnly]
        private bool _IsComplete;
        [SerializeField] [HideIf("IsRequired")] private localized_string? _DescriptionTerm;
        public virtual string Description
        {
            get
            {
                var description = string.Empty;
                // A task with no description term reports an empty string, which then also appears
                // in the log lines of OnStarted and OnCompleted.
                if (_DescriptionTerm == null)
                {
                    return description;
                }

                return _DescriptionTerm.Translation;
            }
        }
        public bool IsComplete => _IsComplete;
        public StoryEventIdentifier StoryEventIdentifier => _StoryEventIdentifier;

        internal abstract void Notify(T args);
        public virtual Type SerializationType => typeof(State);

        public void Initialize(State state)
        {
            // Loading can only set the flag. A saved false leaves an already completed task
            // completed, and a saved true on a completed task logs the error in Complete.
            if (state.IsCompleted)
                Complete();
        }

        public virtual byte[] Serialize()
        {
            return SaveSystem.Serialize(new State(IsComplete));
        }

        public virtual void Deserialize(byte[] data)
        {
            var state = SaveSystem.Deserialize<State>(data);
            if (state != null)
                Initialize(state);
        }

        public void Start()
        {
            // Starting a completed task throws, so Reset must clear the flag before a finished
            // task can start again. Reset raises no event.
            if (_IsComplete)
            {
                throw new InvalidOperationException("Could not start task that was completed!");
            }

            OnStarted();
            Started?.Invoke(this, new StoryTaskEvents.StartedArgs());
        }

        public void Reset()
        {
            _IsComplete = false;
        }

        public void Notify<TParam>(TParam args) where TParam : Gameplay.GameEvents.GameEventArgs
        {
            // The as cast yields null when args is not a T, so subclass Notify implementations
            // receive null for event types that do not match.
            Notify(args as T);
        }

        public void Complete()
        {
            if (_IsComplete)
            {
                Debug.LogError("Could not complete task that was completed!");
                return;
            }

            // The flag is set before OnCompleted and the Completed event, so their handlers
            // already see IsComplete as true.
            _IsComplete = true;
            OnCompleted();
            Completed?.Invoke(this, new StoryTaskEvents.CompletedArgs());
        }

        internal virtual void OnStarted()
        {
            Debug.Log($"{Description} - task started");
        }

        internal virtual void OnCompleted()
        {
            Debug.Log($"{Description} - task completed");
        }

        private bool IsRequired()
        {
            // Odin's HideIf on the description field calls this method by name, hiding the field
            // for the two information task types; renaming the method breaks that link.
            return this is ReadInformationStoryTask || this is ReadInformationImageStoryTask;
        }
    }

    public sealed class StoryTaskEvents
    {
        public sealed class StartedArgs
        {
        }

        public sealed class CompletedArgs
        {
        }
    }
}
