/*
 * Story task that completes when an enhancement-unlocked event names the enhancement chosen in the
 * inspector; unlocking any other enhancement does nothing.
 */
using System;
using UnityEngine;
using Sellaro.DeadliestCatch.Gameplay.Enhancements;
using static Sellaro.DeadliestCatch.Gameplay.Enhancements.EnhancementsManager;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [Serializable]
    public sealed class BuySkillStoryTask : StoryTask<UnlockedArgs>
    {
        [SerializeField] private EnhancementId _Skill;

        internal override void Notify(UnlockedArgs args)
        {
            if (args.Enhancement == _Skill)
                Complete();
        }
    }
}
