/*
 * Story task that completes on the first crabs-sold event from the processing factory. There is no
 * check on what was sold.
 */
using Sellaro.DeadliestCatch.Gameplay.GameEvents;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    /// <summary>
    /// Тривиальный квест на продажу крабов
    /// </summary>
    [System.Serializable]
    public sealed class SellCrabsStoryTask : StoryTask<ProcessingFactoryArgs.CrabsSold>
    {
        internal override void Notify(ProcessingFactoryArgs.CrabsSold args)
        {
            Complete();
        }
    }
}
