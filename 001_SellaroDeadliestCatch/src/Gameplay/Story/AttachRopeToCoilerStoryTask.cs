/*
 * Story task that completes when a coiler state-change event reports the Attached world state; any
 * other coiler state is ignored.
 */
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [System.Serializable]
    public sealed class AttachRopeToCoilerStoryTask : StoryTask<CoilerArgs.StateChange>
    {
        internal override void Notify(CoilerArgs.StateChange args)
        {
            if (args.State == Coiler.WorldStateEnum.Attached)
                Complete();
        }
    }
}
