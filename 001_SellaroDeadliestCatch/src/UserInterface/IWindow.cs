/*
 * UI screen with focus, popup and priority flags, a hide-on-foreground-loss flag, and a window
 * priority.
 */
using UnityEngine;

namespace Sellaro.DeadliestCatch.UserInterface
{
    public interface IWindow : IUIScreen
    {
        public bool HasFocus { get; set; }
        public bool IsPopup { get; }
        public bool IsPriority { get; }
        public bool HideOnForegroundLost { get; }
        
        public WindowPriority WindowPriority { get; }
    }
}
