/*
 * Winch hook contract: attach an IWinchAttachable, detach with no argument, read IsAttached, and
 * listen for the Attached and Detached events.
 */
using System;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    public interface ITaskManageableWinchHook
    {
        public bool IsAttached { get; }
        public event EventHandler<Equipment.WinchHook.AttachedArgs> Attached;
        public event EventHandler<Equipment.WinchHook.DetachedArgs> Detached;
        bool TryAttach(Equipment.IWinchAttachable attachable);
        public bool TryDetach();
    }
}
