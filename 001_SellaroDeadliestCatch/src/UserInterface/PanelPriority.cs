/*
 * Four panel priority levels, declared in order from None to Blocker.
 */
namespace Sellaro.DeadliestCatch.UserInterface
{
    public enum PanelPriority
    {
        None,
        High,
        Tutorial,
        Blocker
    }
}
