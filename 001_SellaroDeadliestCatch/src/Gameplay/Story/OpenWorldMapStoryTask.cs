/*
 * Story task that completes the first time the world map is reported shown. The event contents are
 * not checked.
 */
using Sellaro.DeadliestCatch.Gameplay.GameEvents;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    /// <summary>
    /// Тривиальтный квест на открытие карты
    /// </summary>
    [System.Serializable]
    public sealed class OpenWorldMapStoryTask : StoryTask<WorldMapArgs.Shown>
    {
        internal override void Notify(WorldMapArgs.Shown args)
        {
            Complete();
        }
    }
}
