/*
 * Nests a data-free Close event args type under StoryInformationImageArgs.
 */
using Sellaro.DeadliestCatch.Gameplay.GameEvents;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public sealed class StoryInformationImageArgs
    {
        public sealed class Close : GameEventArgs
        {
        }
    }
}
