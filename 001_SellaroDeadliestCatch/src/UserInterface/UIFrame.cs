/*
 * Keeps the panels of one UI in a dictionary keyed by screen id, and hands windows to a
 * WindowUILayer child that is found or created when the first window is registered. RegisterScreen
 * sorts each screen by type, sets its id and parents its object. For panels it also subscribes to
 * their close and destroy events, and the frame answers these by hiding or unregistering the
 * panel. Open, close, show and hide calls look a screen up by id and log an error instead of
 * throwing when it is missing.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Sellaro.DeadliestCatch.UserInterface
{
    /// <summary>
    /// Root of one UI: holds its windows and panels by screen id (the screen prefab's name) and
    /// opens, closes, shows and hides them. Windows go through the window layer (history and
    /// queue); panels are shown and hidden independently.
    /// </summary>
    public sealed class UIFrame : MonoBehaviour
    {
        private readonly Dictionary<string, IPanel> _Panels = new Dictionary<string, IPanel>();

        private Canvas _MainCanvas;

        private WindowUILayer _WindowLayer;

        public Canvas MainCanvas
        {
            get
            {
                // Cached on first use; Unity's null check means a destroyed canvas is looked up
                // again.
                if (_MainCanvas == null)
                {
                    _MainCanvas = GetComponent<Canvas>();
                }

                return _MainCanvas;
            }
        }

        /// <summary>
        /// Null when the frame has no Canvas; the canvas camera itself may also be unset.
        /// </summary>
        public Camera UICamera => MainCanvas != null ? MainCanvas.worldCamera : null;

        /// <summary>
        /// Null until a window has been registered, because only window registration sets the layer
        /// field.
        /// </summary>
        public IWindow CurrentWindow => _WindowLayer != null ? _WindowLayer.CurrentWindow : null;

        /// <summary>
        /// In the order they were registered.
        /// </summary>
        public IReadOnlyDictionary<string, IPanel> RegisteredPanels => _Panels;

        /// <summary>
        /// The layer is made with the first window, so a frame of panels only has none and
        /// FindObjectOfType&lt;WindowUILayer&gt; finds the layer that really holds windows.
        /// </summary>
        private WindowUILayer WindowLayer
        {
            get
            {
                if (_WindowLayer == null)
                {
                    _WindowLayer = GetComponentInChildren<WindowUILayer>();
                }

                // Created only when no child layer exists, placed under the frame with its local
                // transform kept.
                if (_WindowLayer == null)
                {
                    var layerObject = new GameObject("WindowLayer");
                    layerObject.transform.SetParent(transform, false);
                    _WindowLayer = layerObject.AddComponent<WindowUILayer>();
                }

                return _WindowLayer;
            }
        }

        #region Registration

        /// <summary>
        /// Registers a window or a panel under the id and puts its object under the frame.
        /// </summary>
        public void RegisterScreen(string screenId, IUIScreen screen, Transform screenTransform)
        {
            // The id is set before the type check, so even a rejected screen carries it.
            screen.ScreenId = screenId;

            if (screen is IWindow window)
            {
                WindowLayer.RegisterScreen(screenId, window);
                // Windows live under the layer's transform; false keeps the object's local layout
                // values instead of its world position.
                screenTransform.SetParent(WindowLayer.transform, false);
            }
            else if (screen is IPanel panel)
            {
                // If the id is held by a different panel, the old panel loses its handlers and its
                // entry before the new one is stored.
                if (_Panels.TryGetValue(screenId, out IPanel previous) && previous != panel)
                {
                    UnityEngine.Debug.LogWarning($"Panel {screenId} was registered twice; the later one replaces the earlier.");
                    UnregisterPanel(previous);
                }

                _Panels[screenId] = panel;
                panel.CloseRequest += OnPanelCloseRequest;
                panel.ScreenDestroyed += OnPanelDestroyed;
                // Panels sit directly under the frame, beside the window layer rather than inside
                // it.
                screenTransform.SetParent(transform, false);
            }
            else
            {
                UnityEngine.Debug.LogError($"Screen {screenId} ({screen.GetType().Name}) is neither a window nor a panel.");
            }
        }

        #endregion

        #region Windows

        public void OpenWindow(string screenId, WindowProperties properties = null)
        {
            IWindow window = FindWindow(screenId);

            if (window != null)
            {
                _WindowLayer.ShowScreen(window, properties);
            }
        }

        public void OpenWindow<TProps>(string screenId, TProps properties) where TProps : WindowProperties
        {
            // The cast selects the non-generic overload. Without it, the call would bind to this
            // generic method again and recurse forever.
            OpenWindow(screenId, (WindowProperties)properties);
        }

        public void CloseWindow(string screenId)
        {
            IWindow window = FindWindow(screenId);

            if (window != null)
            {
                _WindowLayer.HideScreen(window);
            }
        }

        public void CloseCurrentWindow()
        {
            if (CurrentWindow != null)
            {
                // Hides whichever window the layer reports as current, with no id lookup.
                _WindowLayer.HideScreen(CurrentWindow);
            }
        }

        private IWindow FindWindow(string screenId)
        {
            // Uses the field, not the WindowLayer property, so looking up a window never creates a
            // layer; FindWindow returns null until a window has been registered.
            if (_WindowLayer != null && _WindowLayer.RegisteredWindows.TryGetValue(screenId, out IWindow window))
            {
                return window;
            }

            UnityEngine.Debug.LogError($"No window {screenId} is registered in the UI frame {name}.");
            return null;
        }

        #endregion

        #region Panels

        public void ShowPanel(string screenId, IPanelProperties properties = null)
        {
            IPanel panel = FindPanel(screenId);

            // Null properties are passed on to Show unchanged.
            panel?.Show(properties);
        }

        public void ShowPanel<TProps>(string screenId, TProps properties) where TProps : IPanelProperties
        {
            // The cast is needed here for the same reason as in the generic OpenWindow.
            ShowPanel(screenId, (IPanelProperties)properties);
        }

        public void HidePanel(string screenId)
        {
            IPanel panel = FindPanel(screenId);

            panel?.Hide();
        }

        private IPanel FindPanel(string screenId)
        {
            if (_Panels.TryGetValue(screenId, out IPanel panel))
            {
                return panel;
            }

            UnityEngine.Debug.LogError($"No panel {screenId} is registered in the UI frame {name}.");
            return null;
        }

        /// <summary>
        /// A panel that asks to close is hidden, not unregistered, so it can be shown again by id.
        /// </summary>
        private void OnPanelCloseRequest(IUIScreen screen)
        {
            screen.Hide();
        }

        private void OnPanelDestroyed(IUIScreen screen)
        {
            // This handler is subscribed only for panels, so the cast holds.
            UnregisterPanel((IPanel)screen);
        }

        private void UnregisterPanel(IPanel panel)
        {
            panel.CloseRequest -= OnPanelCloseRequest;
            panel.ScreenDestroyed -= OnPanelDestroyed;

            // Removes the entry only if it still maps to this panel, so when a replaced panel is
            // destroyed later, its replacement stays registered.
            if (panel.ScreenId != null && _Panels.TryGetValue(panel.ScreenId, out IPanel registered) && registered == panel)
            {
                _Panels.Remove(panel.ScreenId);
            }
        }

        #endregion
    }
}
