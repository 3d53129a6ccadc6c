using System;
using System.Collections;
using System.Collections.Generic;
using MEC;
using UnityEngine;

namespace Sellaro.DeadliestCatch.UserInterface
{
    /// <summary>
    /// Shared base of windows and panels. Transitions have no animation: showing activates the
    /// object and ends its in-transition on the next frame, as a fade would; hiding deactivates it
    /// and ends its out-transition on the next frame too, after Hide has returned.
    /// </summary>
    public abstract class UIScreen<TProps> : MonoBehaviour, IUIScreen where TProps : IScreenProperties
    {
        /// <summary>
        /// Properties used when the screen is shown without any.
        /// </summary>
        [SerializeField]
        private TProps _Properties;

        public event Action<IUIScreen> InTransitionFinished;
        public event Action<IUIScreen> OutTransitionFinished;
        public event Action<IUIScreen> CloseRequest;
        public event Action<IUIScreen> ScreenDestroyed;

        private CoroutineHandle _OutTransition;

        public bool IsVisible { get; private set; }

        public string ScreenId { get; set; }

        protected TProps Properties
        {
            get => _Properties;
            set => _Properties = value;
        }

        #region Unity Events

        protected virtual void Awake()
        {
            AddListeners();
        }

        protected virtual void OnDestroy()
        {
            ScreenDestroyed?.Invoke(this);
            RemoveListeners();

            InTransitionFinished = null;
            OutTransitionFinished = null;
            CloseRequest = null;
            ScreenDestroyed = null;
        }

        #endregion

        /// <summary>
        /// Properties of another kind than the screen's are refused and the current ones kept.
        /// </summary>
        public void Show(IScreenProperties properties = null)
        {
            if (properties is TProps typedProperties)
            {
                Properties = typedProperties;
            }
            else if (properties != null)
            {
                UnityEngine.Debug.LogError($"Properties {properties.GetType().Name} do not fit screen {ScreenId} ({GetType().Name}), which takes {typeof(TProps).Name}.");
            }

            OnPropertiesSet();

            // Shown again before its out-transition ended: that transition never ends.
            Timing.KillCoroutines(_OutTransition);

            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
            }

            IsVisible = true;
            StartCoroutine(FinishInTransition());
        }

        private IEnumerator FinishInTransition()
        {
            yield return null;
            InTransitionFinished?.Invoke(this);
        }

        /// <summary>
        /// A screen that is already hidden is left as it is.
        /// </summary>
        public void Hide(bool animate = true)
        {
            if (!IsVisible && !gameObject.activeSelf)
            {
                return;
            }

            OnHide();

            gameObject.SetActive(false);

            IsVisible = false;
            _OutTransition = Timing.RunCoroutine(FinishOutTransition());
        }

        private IEnumerator<float> FinishOutTransition()
        {
            yield return Timing.WaitForOneFrame;
            OutTransitionFinished?.Invoke(this);
        }

        protected virtual void AddListeners()
        {
        }

        protected virtual void RemoveListeners()
        {
        }

        protected virtual void OnPropertiesSet()
        {
        }

        protected virtual void OnHide()
        {
        }

        /// <summary>
        /// Asks whoever holds the screen (the UI frame) to close it.
        /// </summary>
        protected void OnCloseRequest(IUIScreen screen)
        {
            CloseRequest?.Invoke(screen);
        }
    }
}
