/*
 * Shows the in-game date and time beside an icon, and the time left in the season in a separate
 * text, refreshed by a SlowUpdate coroutine tagged with this object. Start sets the icon and
 * starts the loop. Later re-enables restart it from OnEnable, and OnDisable kills it. Every label
 * is looked up through the localization manager on each pass, so a language change shows on the
 * next refresh.
 */
using System;
using System.Collections.Generic;
using I2.Loc;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.GameData.Calendar;
using Sellaro.DeadliestCatch.UserInterface;
using MEC;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch
{
    public sealed class DateEntity : SerializedMonoBehaviour
    {
        [BoxGroup("Resource display settings"), SerializeField]
        private Sprite _Icon = default;

        [BoxGroup("Resource display settings"), SerializeField]
        private TextMeshProUGUI _SeasonTime = default;

        private SpriteLabeledTextValue _DisplayedLabel;

        /// <summary>
        /// Single letters that match the literal d, h and m written by the season format string;
        /// each is swapped for its localized short form.
        /// </summary>
        private const string _DaysShortPlaceholder = "d";

        private const string _HoursShortPlaceholder = "h";

        private const string _MinsShortPlaceholder = "m";

        [UsedImplicitly, Inject] private IGameDateTimeInfo _GameDateTime;
        [UsedImplicitly, Inject] private ISeasonInfo _SeasonInfo;

        /// <summary>
        /// OnEnable runs before Start on first activation, so this flag stops that first OnEnable
        /// from starting a second refresh loop next to the one Start runs.
        /// </summary>
        private bool _Started;

        private string _SeasonPreface => LocalizationManager.GetTranslation("UI/RESOURCES_PANEL_SEASON_ENDS_PREFACE");

        private string _DaysShort => LocalizationManager.GetTranslation("UI/UI_TIME_DAYS_SHORT_TEXT");

        private string _HoursShort => LocalizationManager.GetTranslation("UI/UI_TIME_HOURS_SHORT_TEXT");

        private string _MinsShort => LocalizationManager.GetTranslation("UI/UI_TIME_MINS_SHORT_TEXT");

        private void Awake()
        {
            _DisplayedLabel =  GetComponentInChildren<SpriteLabeledTextValue>();
        }

        private void Start()
        {
            _DisplayedLabel.SetIcon(_Icon);
            RefreshEntityValue();
            Timing.RunCoroutine(RefreshEntityValue(), Segment.SlowUpdate, gameObject);
            _Started = true;
        }

        private void OnEnable()
        {
            if (_Started)
                Timing.RunCoroutine(RefreshEntityValue(), Segment.SlowUpdate, gameObject);
        }

        private void OnDisable()
        {
            // Coroutines are tagged with this gameObject, so this kills only this widget's refresh
            // loop; OnEnable starts it again on re-enable.
            Timing.Instance.KillCoroutinesOnInstance(gameObject);
        }

        private IEnumerator<float> RefreshEntityValue()
        {
            while (gameObject.activeInHierarchy)
            {
                // Both strings use the current localization culture with the standard "m" and "t"
                // format strings, so their order and separators follow the selected language.
                var dateShort = _GameDateTime.Current.ToString("m", LocalizationManager.CurrentCulture);
                var dateTime = _GameDateTime.Current.ToString("t", LocalizationManager.CurrentCulture);

                _DisplayedLabel.SetText($"{dateShort}, {dateTime}");
                var days = _SeasonInfo.Remaining;

                // When the season is not running, the countdown reads as zero, which is "0d 00h
                // 00m" before localization.
                if (!_SeasonInfo.IsRunning)
                    days = TimeSpan.Zero;

                // The escaped letters are literals, so 3 days, 4 hours and 5 minutes give "3d 04h
                // 05m", and the Replace chain then swaps each letter for its localized text.
                var resultShort = $@"{days:d\d\ hh\h\ mm\m}";

                resultShort = resultShort.Replace(_DaysShortPlaceholder, _DaysShort)
                    .Replace(_HoursShortPlaceholder, _HoursShort).Replace(_MinsShortPlaceholder, _MinsShort);

                _SeasonTime.text = _SeasonPreface + resultShort;

                yield return Timing.WaitForOneFrame;
            }
        }
    }
}
