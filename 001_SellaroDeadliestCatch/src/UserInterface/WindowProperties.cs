using System;

namespace Sellaro.DeadliestCatch.UserInterface
{
    /// <summary>
    /// Base of every window's properties. How a window stacks (popup, priority, queue) is set on
    /// the window itself, so this carries nothing of its own.
    /// </summary>
    [Serializable]
    public class WindowProperties : IScreenProperties
    {
    }
}
