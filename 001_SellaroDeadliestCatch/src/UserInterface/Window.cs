using JetBrains.Annotations;
using UnityEngine;

namespace Sellaro.DeadliestCatch.UserInterface
{
    /// <summary>
    /// A window: one at a time is current in the frame's window layer. A popup or priority window
    /// opens over the current one; any other hides it (if it hides on foreground lost) until the
    /// new one closes.
    /// </summary>
    public abstract class Window<TProps> : UIScreen<TProps>, IWindow where TProps : WindowProperties
    {
        [SerializeField]
        private bool _IsPopup;

        [SerializeField]
        private bool _IsPriority;

        [SerializeField]
        private bool _HideOnForegroundLost = true;

        [SerializeField]
        private WindowPriority _WindowPriority = WindowPriority.ForceForeground;

        public bool HasFocus { get; set; }

        public bool IsPopup => _IsPopup;

        public bool IsPriority => _IsPriority;

        public bool HideOnForegroundLost => _HideOnForegroundLost;

        public WindowPriority WindowPriority => _WindowPriority;

        [UsedImplicitly]
        public virtual void Inspector_Close()
        {
            OnCloseRequest(this);
        }
    }

    /// <summary>
    /// A window shown without properties of its own.
    /// </summary>
    public abstract class Window : Window<WindowProperties>
    {
    }
}
