using Sellaro.DeadliestCatch.ItemOrganization;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    /// <summary>
    /// Тривиальный квест на извлечение краболовки из слота
    /// </summary>
    [System.Serializable]
    public sealed class TakeCrabPotFromSlotStoryTask : StoryTask<ObjectOrganizerArgs.Take>
    {
        /// <summary>
        /// Any take from an organizer slot completes the task.
        /// </summary>
        internal override void Notify(ObjectOrganizerArgs.Take args)
        {
            Complete();
        }
    }
}
