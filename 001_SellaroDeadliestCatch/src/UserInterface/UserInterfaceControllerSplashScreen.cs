/*
 * Plays the splash sequence. Awake saves and hides the cursor, then Start creates the UI frame and
 * runs a coroutine that shows each registered panel in turn. Each panel stays up until it hides or
 * _SplashTimeout elapses, and a key press can skip it. The coroutine then signals the loading
 * screen, waits _Delay seconds and sets the scene manager's ActivateRequiredScenes flag.
 */
using System.Collections.Generic;
using MEC;
using Sellaro.DeadliestCatch.Systems.SceneLoading;
using static Sellaro.DeadliestCatch.UserInterface.External.Messages;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using Sellaro.Messages;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.UserInterface
{
    public class UserInterfaceControllerSplashScreen : UserInterfaceController, IMessageSender
    {
        [SerializeField] private float _Delay = 1f;
        [SerializeField] private float _SplashTimeout = 4f;
        [SerializeField] private bool _KeyPressToSkip = true;
        
        private bool _CursorWasVisible;
        private CursorLockMode _PreviousCursorState;
        [Inject] private DeadliestCatchSceneManager _SceneManager = default;

        void Awake()
        {
            HideCursor();
        }

        void Start()
        {
            _UIFrame = _UISettings.CreateUIInstance();

            Timing.RunCoroutine(SplashScreensCoroutine());
        }

        void OnEnable()
        {
            MessageDispatcher.Register(this);
        }

        void OnDisable()
        {
            MessageDispatcher.Unregister(this);
        }

        IEnumerator<float> SplashScreensCoroutine()
        {
            foreach (var panel in _UIFrame.RegisteredPanels.Values)
            {
                panel.Show();

                // The timeout starts only once the panel reports visible. With the default of 4,
                // each panel stays up to 4 seconds after that.
                yield return Timing.WaitUntilTrue(() => panel.IsVisible);

                // With an empty action, CallContinuously works as a plain timer whose IsRunning
                // turns false after _SplashTimeout seconds.
                var timeout = Timing.CallContinuously(_SplashTimeout, () => { });

                while (panel.IsVisible && timeout.IsRunning)
                {
                    if (_KeyPressToSkip && Input.anyKeyDown)
                    {
                        panel.Hide();
                    }

                    // In MEC, yielding float.NegativeInfinity waits one frame, so Input.anyKeyDown
                    // is checked once per frame.
                    yield return float.NegativeInfinity;
                }
            }

            ShowLoadingPanel();

            yield return Timing.WaitForSeconds(_Delay);

            _SceneManager.ActivateRequiredScenes = true;
        }

        void ShowLoadingPanel()
        {
            _SceneManager.LoadingScreenEnabled = true;

            var signal = this.Allocate<ShowLoadingScreen>();
            // RestoreCursor is passed as a callback, so the cursor hidden in Awake stays hidden
            // until that callback is invoked.
            signal.Properties = new LoadingScreenProperties(false, null, RestoreCursor);
            this.Signal(signal);
        }

        void HideCursor()
        {
            // The previous cursor settings are saved before being overwritten so that
            // RestoreCursor can put them back.
            _PreviousCursorState = Cursor.lockState;
            _CursorWasVisible = Cursor.visible;
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
        }
        
        void RestoreCursor()
        {
            Cursor.lockState = _PreviousCursorState;
            Cursor.visible = _CursorWasVisible;
        }
    }
}
