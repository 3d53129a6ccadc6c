/*
 * Story task that completes on the first crewman highlight-change event. 99: The arguments are
 * ignored, so any highlight change counts.
 */
using System;
using static Sellaro.DeadliestCatch.Gameplay.CrewManagement.CrewInteractions;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    /// <summary>
    /// Тривиальный квест на осмотр члена команды 
    /// </summary>
    [Serializable]
    public sealed class LookAtCrewmanStoryTask : StoryTask<HighlightedChangedArgs>
    {
        internal override void Notify(HighlightedChangedArgs args)
        {
            Complete();
        }
    }
}
