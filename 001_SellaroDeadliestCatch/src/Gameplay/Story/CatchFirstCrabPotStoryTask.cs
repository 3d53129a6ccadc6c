/*
 * Story task that completes on the first crab-pot pull completed event, whatever the result of the
 * pull.
 */
using Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [System.Serializable]
    public sealed class CatchFirstCrabPotStoryTask : StoryTask<CrabPotPullingController.PullCompletedArgs>
    {
        internal override void Notify(CrabPotPullingController.PullCompletedArgs args) => Complete();
    }
}
