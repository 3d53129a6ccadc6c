/*
 * Two window modes: forced into the foreground or enqueued.
 */
namespace Sellaro.DeadliestCatch.UserInterface
{
    public enum WindowPriority
    {
        ForceForeground,
        Enqueue
    }
}
