/*
 * Story task that completes on the first item-dropped event, whatever item was dropped.
 */
using static Sellaro.DeadliestCatch.Gameplay.Interaction.Interactions;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [System.Serializable]
    public sealed class DropItemStoryTask : StoryTask<ItemDroppedArgs>
    {
        internal override void Notify(ItemDroppedArgs args) => Complete();
    }
}
