/*
 * Story task that completes on the first winch-hook attached event it receives, without checking
 * anything in the event.
 */
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using static Sellaro.DeadliestCatch.Gameplay.Equipment.WinchHook;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [System.Serializable]
    public sealed class AttachWinchHookStoryTask : StoryTask<AttachedArgs>
    {
        internal override void Notify(AttachedArgs args) => Complete();
    }
}
