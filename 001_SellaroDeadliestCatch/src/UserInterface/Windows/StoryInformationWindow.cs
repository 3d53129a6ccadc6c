/*
 * Shows a text-only story popup with a header and information text; unlike the image popup, it
 * does not pause time. The skip button is hidden when properties are set and appears after a
 * configured real-time delay. Hiding the window raises the close event on the injected story
 * events.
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
    public sealed class StoryInformationWindow: Window<StoryInformationWindowProperties>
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
        [FoldoutGroup("References/Button")]
        private Button _Skip;

        [SerializeField]
        [FoldoutGroup("Time")]
        private float _ShowSkipButtonTime;

        [Inject]
        private StoryInformationEvents _StoryInformationEvents;

        [Serializable]
        public sealed class ShowMessage
        {
            public StoryInformationWindowProperties Properties;
        }

        private void OnEnable()
        {
            // Started on every enable, so the delay restarts each time the window opens.
            StartCoroutine(ShowSkipButton(_ShowSkipButtonTime));
        }

        protected override void OnPropertiesSet()
        {
            _Header.text = Properties.Header;
            _Information.text = Properties.Information;
            SetSkipButtonActive(false);
        }

        protected override void OnHide()
        {
            // Closing is reported through the injected story events, so whatever waits on this
            // popup can continue.
            _StoryInformationEvents.InvokeOnClose();
        }

        private void SetSkipButtonActive(bool active)
        {
            _Skip.gameObject.SetActive(active);
        }
        
        private IEnumerator ShowSkipButton(float time)
        {
            // Because the wait runs in real time, the delay is the same whatever the game's time
            // scale.
            yield return new WaitForSecondsRealtime(time);
            SetSkipButtonActive(true);
        }
    }
}
