using System.Collections.Generic;
using UnityEngine;

namespace Sellaro.DeadliestCatch.UserInterface
{
    /// <summary>
    /// The frame's windows: which one is current, the history of windows under it, and the queue
    /// of Enqueue-priority windows waiting for the current one to close. Closing the current
    /// window shows the next queued window, or else the previous one in the history again.
    /// </summary>
    public sealed class WindowUILayer : MonoBehaviour
    {
        private readonly struct Entry
        {
            public readonly IWindow Window;
            public readonly IScreenProperties Properties;

            public Entry(IWindow window, IScreenProperties properties)
            {
                Window = window;
                Properties = properties;
            }
        }

        private readonly Dictionary<string, IWindow> _Windows = new Dictionary<string, IWindow>();
        private readonly List<Entry> _History = new List<Entry>();
        private readonly List<Entry> _Queue = new List<Entry>();

        public IWindow CurrentWindow { get; private set; }

        public IReadOnlyDictionary<string, IWindow> RegisteredWindows => _Windows;

        public void RegisterScreen(string screenId, IWindow window)
        {
            if (_Windows.TryGetValue(screenId, out IWindow previous) && previous != window)
            {
                UnityEngine.Debug.LogWarning($"Window {screenId} was registered twice; the later one replaces the earlier.");
                UnregisterScreen(previous);
            }

            _Windows[screenId] = window;
            window.CloseRequest += OnCloseRequest;
            window.ScreenDestroyed += OnScreenDestroyed;
        }

        /// <summary>
        /// Opens the window with the given properties (null keeps its own). A window already
        /// current is shown again with them.
        /// </summary>
        public void ShowScreen(IWindow window, IScreenProperties properties)
        {
            var entry = new Entry(window, properties);

            if (window != CurrentWindow && ShouldEnqueue(window))
            {
                _Queue.Add(entry);
                return;
            }

            DoShow(entry);
        }

        /// <summary>
        /// Closes the window. The current one gives way to the next queued window or the previous
        /// one; a window further down is only taken out of the history and the queue.
        /// </summary>
        public void HideScreen(IWindow window)
        {
            if (window == null)
            {
                return;
            }

            if (window != CurrentWindow)
            {
                _History.RemoveAll(x => x.Window == window);
                _Queue.RemoveAll(x => x.Window == window);
                window.HasFocus = false;
                window.Hide();
                return;
            }

            _History.RemoveAt(_History.Count - 1);
            CurrentWindow = null;
            window.HasFocus = false;
            window.Hide();

            if (_Queue.Count > 0)
            {
                Entry next = _Queue[0];
                _Queue.RemoveAt(0);
                DoShow(next);
            }
            else if (_History.Count > 0)
            {
                Entry previous = _History[_History.Count - 1];
                _History.RemoveAt(_History.Count - 1);
                DoShow(previous);
            }
        }

        private bool ShouldEnqueue(IWindow window)
        {
            if (CurrentWindow == null && _Queue.Count == 0)
            {
                return false;
            }

            return window.WindowPriority == WindowPriority.Enqueue;
        }

        private void DoShow(Entry entry)
        {
            IWindow window = entry.Window;

            if (window == CurrentWindow)
            {
                _History[_History.Count - 1] = entry;
                window.Show(entry.Properties);
                return;
            }

            if (CurrentWindow != null)
            {
                CurrentWindow.HasFocus = false;
            }

            // A popup or priority window goes over the others; any other window hides those that
            // are still showing (the current one, and any left showing under a popup).
            if (!window.IsPopup && !window.IsPriority)
            {
                foreach (Entry below in _History)
                {
                    if (below.Window != window && below.Window.IsVisible && below.Window.HideOnForegroundLost)
                    {
                        below.Window.Hide();
                    }
                }
            }

            _History.Add(entry);
            CurrentWindow = window;
            window.HasFocus = true;
            window.Show(entry.Properties);
        }

        private void OnCloseRequest(IUIScreen screen)
        {
            HideScreen(screen as IWindow);
        }

        private void OnScreenDestroyed(IUIScreen screen)
        {
            UnregisterScreen((IWindow)screen);
        }

        private void UnregisterScreen(IWindow window)
        {
            window.CloseRequest -= OnCloseRequest;
            window.ScreenDestroyed -= OnScreenDestroyed;

            if (window.ScreenId != null && _Windows.TryGetValue(window.ScreenId, out IWindow registered) && registered == window)
            {
                _Windows.Remove(window.ScreenId);
            }

            _History.RemoveAll(x => x.Window == window);
            _Queue.RemoveAll(x => x.Window == window);

            if (CurrentWindow == window)
            {
                CurrentWindow = null;
            }
        }
    }
}
