using System;

namespace Sellaro.DeadliestCatch.UserInterface
{
    public interface IUIScreen
    {
        /// <summary>
        /// Each event passes the screen itself, so one handler can serve many screens.
        /// </summary>
        public event Action<IUIScreen> InTransitionFinished;
        public event Action<IUIScreen> OutTransitionFinished;

        public event Action<IUIScreen> CloseRequest;
        public event Action<IUIScreen> ScreenDestroyed;

        public bool IsVisible { get; }
        /// <summary>
        /// Settable, so the caller assigns the identifier, not the screen.
        /// </summary>
        public string ScreenId { get; set; }

        /// <summary>
        /// Decides how the screen should be shown
        /// </summary>
        /// <param name="properties"> Custom window(or any kind of a region overlaying ) parameters that control its behavior </param>
        public void Show(IScreenProperties properties = null);

        /// <summary>
        /// Hides the screen.
        /// </summary>
        public void Hide(bool animate = true);
    }
}
