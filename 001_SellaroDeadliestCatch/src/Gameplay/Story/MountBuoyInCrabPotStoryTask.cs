/*
 * Story task that completes as soon as a buoy is reported mounted in a crab pot. The event's
 * arguments are never inspected, so any buoy or pot counts.
 */
using JetBrains.Annotations;

using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using Sellaro.DeadliestCatch.Systems.Entities;

using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    /// <summary>
    /// Тривиальный квест на установку бакена в краболовку 
    /// </summary>
    [System.Serializable]
    public sealed class MountBuoyInCrabPotStoryTask : StoryTask<CrabPot.CrabPot.BuoyMounted>
    {
        internal override void Notify(CrabPot.CrabPot.BuoyMounted args)
        {
            Complete();
        }
    }
}
