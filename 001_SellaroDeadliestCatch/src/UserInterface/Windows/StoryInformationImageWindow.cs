/*
 * Shows a story popup with a header, text and image, and pauses the game while it is enabled. The
 * skip button starts hidden and appears after a configured delay counted in real time. Hiding the
 * window reports the close through the injected story events.
 */
using System;
using System.Collections;

using Sellaro.DeadliestCatch.Gameplay.Story;

using Sirenix.OdinInspector;

using TMPro;

using UnityEngine;
using UnityEngine.UI;

using Zenject;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    public sealed class StoryInformationImageWindow : Window<StoryInformationImageWindowProperties>
    {
        [SerializeField]
        [TitleGroup("References")]
        [FoldoutGroup("References/Window")]
        private TextMeshProUGUI _Header;
        
        [SerializeField]
        [TitleGroup("References")]
        [FoldoutGroup("References/Window")]
        private TextMeshProUGUI _Information;
        
        [SerializeField]
        [TitleGroup("References")]
        [FoldoutGroup("References/Window")]
        private Image _SpriteImage;

        [SerializeField]
        [TitleGroup("References")]
        [FoldoutGroup("References/Button")]
        private Button _SkipButton;

        [SerializeField]
        [FoldoutGroup("Time")]
        private float _ShowSkipButtonTime;

        [Inject]
        private StoryInformationImageEvents _StoryInformationEvents;

        [Serializable]
        public sealed class ShowMessage
        {
            public StoryInformationImageWindowProperties Properties;
        }

        private void OnEnable()
        {
            // The coroutine starts on every enable, so the delay restarts each time the window
            // opens.
            StartCoroutine(ShowSkipButton(_ShowSkipButtonTime));
            // The current time scale is saved before pausing and restored in OnDisable, so the
            // game resumes at whatever scale it had.
            _TimeScale = Time.timeScale;
            Time.timeScale = 0f;
        }

        private void OnDisable()
        {
            Time.timeScale = _TimeScale;
        }

        protected override void OnPropertiesSet()
        {
            _Header.text = Properties.Header;
            _Information.text = Properties.Information;
            _SpriteImage.sprite = Properties.SpriteImage;
            SetSkipButtonActive(false);
        }

        /// <summary>
        /// Closing is reported to the story events, so whatever waits on this popup can continue.
        /// </summary>
        protected override void OnHide()
        {
            _StoryInformationEvents.InvokeClosed();
        }

        private void SetSkipButtonActive(bool active)
        {
            _SkipButton.gameObject.SetActive(active);
        }

        private IEnumerator ShowSkipButton(float time)
        {
            // A real-time wait is needed here because the time scale is 0 while the window is
            // open; a scaled wait would never finish.
            yield return new WaitForSecondsRealtime(time);
            SetSkipButtonActive(true);
        }

        /// <summary>
        /// Time scale saved in OnEnable and restored in OnDisable.
        /// </summary>
        private float _TimeScale;
    }
}
