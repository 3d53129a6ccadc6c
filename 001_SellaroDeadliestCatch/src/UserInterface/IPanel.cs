/*
 * A UI screen that also carries a read-only panel priority.
 */
namespace Sellaro.DeadliestCatch.UserInterface
{
    public interface IPanel : IUIScreen
    {
        public PanelPriority Priority { get; }
    }
}
