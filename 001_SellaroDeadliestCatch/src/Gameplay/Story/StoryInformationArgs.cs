/*
 * Nests a data-free Close event args type under StoryInformationArgs.
 */
using Sellaro.DeadliestCatch.Gameplay.GameEvents;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public sealed class StoryInformationArgs
    {
        public sealed class Close : GameEventArgs
        {
        }
    }
}
