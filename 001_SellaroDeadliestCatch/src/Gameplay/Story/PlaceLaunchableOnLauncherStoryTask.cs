/*
 * Story task that completes once a launchable is reported placed on a launcher. It does not look
 * at which one.
 */
using System;
using static Sellaro.DeadliestCatch.Gameplay.Equipment.Launcher;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    /// <summary>
    /// Тривиальный квест 
    /// </summary> 
    [Serializable]
    public sealed class PlaceLaunchableOnLauncherStoryTask : StoryTask<LaunchablePlacedArgs>
    {
        internal override void Notify(LaunchablePlacedArgs args)
        {
            Complete();
        }
    }
}
