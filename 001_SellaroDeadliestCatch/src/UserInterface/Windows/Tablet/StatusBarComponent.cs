/*
 * Runs the tablet's top bar: power and back buttons that ask the parent TabletWindow to close or
 * go back, a header with the current screen's name, and date and time labels. Screen changes
 * arrive through the window's ScreenChanged event. A MEC coroutine on the SlowUpdate segment keeps
 * the clock current while the bar is enabled. Subscriptions are made in Awake and removed in
 * OnDestroy, so screen changes are handled even while the bar is disabled.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using static Sellaro.DeadliestCatch.Gameplay.Tablet;
using MEC;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace Sellaro.DeadliestCatch.UserInterface.Windows.Tablet
{
    public sealed class StatusBarComponent : MonoBehaviour
    {
        private const string _ReferencesGroup = "References";
        private const string _ReferencesButtonsGroup = "References/Buttons";
        private const string _ReferencesHeaderGroup = "References/Header";
        private const string _ReferencesStatusGroup = "References/Status";

        [SerializeField, BoxGroup(_ReferencesGroup), FoldoutGroup(_ReferencesButtonsGroup)] private Button _PowerButton;
        [SerializeField, FoldoutGroup(_ReferencesButtonsGroup)] private Button _BackButton;
		
        [SerializeField, FoldoutGroup(_ReferencesHeaderGroup)] private TextMeshProUGUI _ScreenName;

        [SerializeField, FoldoutGroup(_ReferencesStatusGroup)] private TextMeshProUGUI _DateText;
        [SerializeField, FoldoutGroup(_ReferencesStatusGroup)] private TextMeshProUGUI _TimeText;

        private TabletWindow _TabletWindow;
        private CoroutineHandle _SlowUpdateHandle;

        private void Awake()
        {
            _TabletWindow = GetComponentInParent<TabletWindow>();

            // Awake and OnDestroy pair up this subscription and both button listeners; moving one
            // of them to OnEnable without its partner would leave handlers attached or missing.
            _TabletWindow.ScreenChanged += OnScreenChanged;

            _PowerButton.onClick.AddListener(PowerButtonOnClicked);
            _BackButton.onClick.AddListener(BackButtonOnClicked);
        }

        private void OnEnable()
        {
            // Kills a leftover loop before starting a new one, so two coroutines never write the
            // same labels.
            if (_SlowUpdateHandle.IsRunning)
            {
                _SlowUpdateHandle.IsRunning = false;
            }
            _SlowUpdateHandle = Timing.RunCoroutine(SlowUpdateRoutine(), Segment.SlowUpdate);
        }

        private void OnDisable()
        {
            _SlowUpdateHandle.IsRunning = false;
        }

        private void OnDestroy()
        {
            _TabletWindow.ScreenChanged -= OnScreenChanged;

            _PowerButton.onClick.RemoveListener(PowerButtonOnClicked);
            _BackButton.onClick.RemoveListener(BackButtonOnClicked);
        }

        private void OnScreenChanged(object sender, ScreenChangedArgs args)
        {
            // The back button appears only when the window isn't on its default screen.
            _BackButton.gameObject.SetActive(_TabletWindow.CurrentScreen != _TabletWindow.DefaultScreen);

            _ScreenName.text = _TabletWindow.CurrentScreenComponent.Name;

            // Refreshes the clock right away instead of waiting for the next tick. Here d is the
            // short date pattern, unlike the month-day format used by the date widget.
            _DateText.text = _TabletWindow.CurrentDateTime.ToString("d", I2.Loc.LocalizationManager.CurrentCulture);
            _TimeText.text = _TabletWindow.CurrentDateTime.ToString("t", I2.Loc.LocalizationManager.CurrentCulture);
        }

        private void PowerButtonOnClicked() => _TabletWindow.RequestClose();
        private void BackButtonOnClicked() => _TabletWindow.RequestBack();

        // COROUTINES

        private IEnumerator<float> SlowUpdateRoutine()
        {
            while (true)
            {
                _DateText.text = _TabletWindow.CurrentDateTime.ToString("d", I2.Loc.LocalizationManager.CurrentCulture);
                _TimeText.text = _TabletWindow.CurrentDateTime.ToString("t", I2.Loc.LocalizationManager.CurrentCulture);

                yield return Timing.WaitForOneFrame;
            }
        }
    }
}
