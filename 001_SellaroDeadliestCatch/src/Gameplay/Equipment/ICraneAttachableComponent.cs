/*
 * Component side of crane attachment: a CaBeAttached flag, attach and detach calls, and a failure
 * notification.
 */
namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    public interface ICraneAttachableComponent
    {
        public bool CaBeAttached { get; }

        public void AttachToCrane();
        public void DetachFromCrane();
        public void NotifyFailedToAttach();
    }
}
