/*
 * Forwards winch hook attached events to the story journal under the AttachWinchHook identifier.
 * The handler is added in the constructor and removed only in the explicitly implemented Dispose,
 * so callers must dispose it through IDisposable to detach it.
 */
using System;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Services;
using Sellaro.DeadliestCatch.GameData.WorldMap;
using static Sellaro.DeadliestCatch.Gameplay.Equipment.WinchHook;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public sealed class WinchHookAttachedEventListener : StoryEventListener<AttachedArgs>, IDisposable
    {
        private readonly WinchHook _Winch;

        [UsedImplicitly]
        public WinchHookAttachedEventListener(WinchHook winchHook)
        {
            _Winch = winchHook;
            _Winch.Attached += OnAttachWinchHook;
        }

        void IDisposable.Dispose()
        {
            _Winch.Attached -= OnAttachWinchHook;
        }

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.AttachWinchHook;

        private void OnAttachWinchHook(object sender, AttachedArgs args)
        {
            // Passes the original sender and args on unchanged.
            NotifyStoryJournal(sender, args);
        }
    }
}
