/*
 * Runs the status bar on the world map: it shows the localized screen name and keeps the tablet's
 * current date and time on screen while enabled. The power button hides the world map. The back
 * button hides it and, one frame later, signals the tablet window to show. Button listeners are
 * added in Awake and removed in OnDestroy, and the clock coroutine starts on enable and stops on
 * disable.
 */
using System.Collections.Generic;
using I2.Loc;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.GameData.WorldMap;
using Sellaro.DeadliestCatch.Localization;
using Sellaro.DeadliestCatch.UserInterface.External;
using Sellaro.Messages;
using MEC;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    public class WorldMapStatusBar : MonoBehaviour, IMessageSender
    {
        [BoxGroup("References"), FoldoutGroup("References/Buttons"), SerializeField] private Button _PowerButton;
        [FoldoutGroup("References/Buttons"), SerializeField] private Button _BackButton;

        [FoldoutGroup("References/Header"), SerializeField] private TextMeshProUGUI _ScreenName;

        [FoldoutGroup("References/Status"), SerializeField] private TextMeshProUGUI _DateText;
        [FoldoutGroup("References/Status"), SerializeField] private TextMeshProUGUI _TimeText;

        [FoldoutGroup("References/Header"), SerializeField] private localized_string _ScreenNameLocalizedString;

        [Inject, UsedImplicitly] private Gameplay.Tablet   _Tablet;
        [Inject, UsedImplicitly] private WorldMap _WorldMap;

        private CoroutineHandle _SlowUpdateHandle;
        
        private const string _ReferencesGroup = "References";
        private const string _ReferencesButtonsGroup = _ReferencesGroup + "/" + "Buttons";
        private const string _ReferencesHeaderGroup = _ReferencesGroup + "/" + "Header";
        private const string _ReferencesStatusGroup = _ReferencesGroup + "/" + "Status";

        private void Awake()
        {
            _PowerButton.onClick.AddListener(PowerButtonOnClicked);
            _BackButton.onClick.AddListener(BackButtonOnClicked);
        }

        private void OnEnable()
        {
            // Any coroutine still running from an earlier enable is stopped before a new one
            // starts, so only one clock loop writes the text.
            if (_SlowUpdateHandle.IsRunning)
                _SlowUpdateHandle.IsRunning = false;

            _SlowUpdateHandle = Timing.RunCoroutine(SlowUpdateRoutine(), Segment.SlowUpdate);

            // The screen name is read only on enable, so it reflects the language current at that
            // moment.
            _ScreenName.text = _ScreenNameLocalizedString.Translation;
        }

        private void OnDisable()
        {
            _SlowUpdateHandle.IsRunning = false;
        }

        private void OnDestroy()
        {
            _PowerButton.onClick.RemoveListener(PowerButtonOnClicked);
            _BackButton.onClick.RemoveListener(BackButtonOnClicked);
        }

        private void PowerButtonOnClicked()
        {
            _WorldMap.Hide();
        }

        private void BackButtonOnClicked()
        {
            // Runs as a separate coroutine so the tablet message can wait one frame after the map
            // hides.
            Timing.RunCoroutine(BackCoroutine());
        }

        private IEnumerator<float> SlowUpdateRoutine()
        {
            while (true)
            {
                // The d and t standard formats give the short date and short time patterns of the
                // current localization culture.
                _DateText.text = _Tablet.CurrentDateTime.ToString("d", LocalizationManager.CurrentCulture);
                _TimeText.text = _Tablet.CurrentDateTime.ToString("t", LocalizationManager.CurrentCulture);

                yield return Timing.WaitForOneFrame;
            }
        }

        private IEnumerator<float> BackCoroutine()
        {
            _WorldMap.Hide();
            yield return Timing.WaitForOneFrame;
            this.Signal<External.Messages.ShowTabletWindow>();
        }
    }
}
