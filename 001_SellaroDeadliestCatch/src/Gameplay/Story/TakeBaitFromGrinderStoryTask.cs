using static Sellaro.DeadliestCatch.Gameplay.Equipment.Grinder;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    /// <summary>
    /// Тривиальный квест на взятие наживки из грайндера
    /// </summary>
    [System.Serializable]
    public sealed class TakeBaitFromGrinderStoryTask : StoryTask<BaitTaken>
    {
        /// <summary>
        /// Any bait taken from the grinder completes the task.
        /// </summary>
        internal override void Notify(BaitTaken args)
        {
            Complete();
        }
    }
}
