using Sellaro.DeadliestCatch.ItemOrganization;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    /// <summary>
    /// Тривиальный квест на установку краболовки в слот 
    /// </summary>
    [System.Serializable]
    public sealed class PutCrabPotIntoSlotStoryTask : StoryTask<ObjectOrganizerArgs.Put>
    {
        /// <summary>
        /// Any put into an organizer slot completes the task.
        /// </summary>
        internal override void Notify(ObjectOrganizerArgs.Put args)
        {
            Complete();
        }
    }
}
