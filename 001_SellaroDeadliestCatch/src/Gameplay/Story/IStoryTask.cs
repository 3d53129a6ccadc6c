/*
 * Story step contract: a task exposes its identifier, description and completion flag, moves
 * through Reset, Start and Complete, and raises Started and Completed events.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public interface IStoryTask
    {
        public bool IsComplete { get; }
        public StoryEventIdentifier StoryEventIdentifier { get; }
        public string Description { get; }

        public event EventHandler<StoryTaskEvents.StartedArgs> Started;
        public event EventHandler<StoryTaskEvents.CompletedArgs> Completed;

        public void Reset();
        public void Start();
        public void Complete();
        /// <summary>
        /// Accepts any GameEventArgs subtype, a rule checked at compile time.
        /// </summary>
        public void Notify<T>(T args) where T : GameEventArgs;
    }
}
