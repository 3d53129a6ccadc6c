/*
 * Story task that completes on the first gender-determined event from the sorting table, whatever
 * gender was found.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;


namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [Serializable]
    public sealed class CheckCrabGenderStoryTask : StoryTask<SortingTableArgs.GenderDetermined>
    {
        internal override void Notify(SortingTableArgs.GenderDetermined args)
        {
            Complete();
        }
    }
}
