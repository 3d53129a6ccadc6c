/*
 * Story task that completes on the first size-determined event from the sorting table, whatever
 * size was found.
 */
using Sellaro.DeadliestCatch.Gameplay.GameEvents;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [System.Serializable]
    public sealed class CheckCrabMaturityStoryTaskcs : StoryTask<SortingTableArgs.SizeDetermined>
    {
        internal override void Notify(SortingTableArgs.SizeDetermined args)
        {
            Complete();
        }
    }
}
