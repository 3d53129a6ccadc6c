/*
 * Story task that completes on any launchable throw-content event. Its arguments are not
 * inspected.
 */
using static Sellaro.DeadliestCatch.Gameplay.Equipment.Launcher;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [System.Serializable]
    public sealed class SpillOutCrabsFromCrabPotStoryTask : StoryTask<LaunchableThrowContentArgs>
    {
        internal override void Notify(LaunchableThrowContentArgs args)
        {
            Complete();
        }
    }
}
