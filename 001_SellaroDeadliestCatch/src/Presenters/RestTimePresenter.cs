/*
 * Opens the rest-time window when the rest button is pressed and rewinds game time to the date the
 * player confirms. Story activation clears BlockRestTime and deactivation sets it; Update ignores
 * the button while it is set. Each request recomputes the latest selectable date from the season
 * end, or, in the tutorial, from the hours left on the active step's SkipTimeStoryTask. A
 * confirmed date is checked against SeasonEndWarningSystem and rewound at once if allowed;
 * otherwise a Resting warning is shown.
 */
using System;
using System.Linq;
using JetBrains.Annotations;
using Sellaro.Core;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.RestTime;
using Sellaro.DeadliestCatch.Gameplay.Story;
using Sellaro.DeadliestCatch.GameData.Calendar;
using Sellaro.DeadliestCatch.Systems.Input;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using Sellaro.Messages;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Presenters
{
    public sealed class RestTimePresenter : MonoBehaviour, IStoryComponentActivator, IMessageSender
    {
        [Inject] RestTime _RestTime;

        [Inject] StoryJournal _StoryJournal;

        [Inject] GameInput _GameInput;

        [Inject] IGameDateTimeInfo _GameDateTime;

        [Inject] ISeasonInfo _SeasonInfo;
        
        [Inject] InitialValues _InitialValues;

        [Inject] SeasonEndWarningSystem _SeasonEndWarningSystem;

        
        [UsedInInspector]
        public bool BlockRestTime { get; set; } = false;

        /// <summary>
        /// Upper bound for the chosen date. It is set in Start but overwritten on every request.
        /// </summary>
        DateTime _MaxDateTime;
        
        void IStoryComponentActivator.Activate()
        {
            BlockRestTime = false;
        }

        void IStoryComponentActivator.Deactivate()
        {
            BlockRestTime = true;
        }

        void Start()
        {
            _MaxDateTime = _SeasonInfo.EndDateTime;
        }
        
#region UnityEventMethods

        void Update()
        {
            if (BlockRestTime)
            {
                return;
            }
            if (_GameInput.RestTimeButtonDown)
            {
                RequestRestTimeWindow();
            }
        }

        #endregion

        void RequestRestTimeWindow() {
            // Reset to the season end on every request, so a tutorial cap from an earlier request
            // does not carry over.
            _MaxDateTime = _SeasonInfo.EndDateTime;

            if (_InitialValues.IsTutorial) {

                // Takes the first SkipTimeStoryTask in the current step. Without one, the season
                // end stays the limit.
                var task = _StoryJournal.ActiveMission.CurrentStep.Tasks.FirstOrDefault(x => x is SkipTimeStoryTask) as SkipTimeStoryTask;

                if (task != null) {
                    // The tutorial cap replaces the season end outright. For example, with the
                    // clock at 10:00 and HoursLeft 5, the latest date becomes 15:00, whichever of
                    // the two is earlier.
                    _MaxDateTime = _GameDateTime.Current + TimeSpan.FromHours(task.HoursLeft);
                }
            }

            // Window arguments: header key, the current time as the start, the maximum rest value
            // and interval step from RestSettings, the latest allowed date, and labels for a
            // confirm button wired to OnRestConfirmed and a cancel button with an empty callback.
            this.Signal(new RestTimeWindow.ShowMessage
            {
                Properties = new RestTimeProperties(
                    "UI/UI_HEADER_REST",
                    _GameDateTime.Current,
                    _RestTime.RestSettings.MaxRestTimeValue,
                    _MaxDateTime,
                    _RestTime.RestSettings.RestIntervalStep,
                    "UI/UI_BUTTON_WAIT",
                    OnRestConfirmed,
                    "UI/UI_BUTTON_CANCEL",
                    () => {})
            });
        }

        void OnRestConfirmed(DateTime chosenDate)
        {
            if (_SeasonEndWarningSystem.CheckIfCanRest(chosenDate))
            {
                _RestTime.RewindTimeWithLoadingScreen(chosenDate);
                return;
            }

            // The first callback performs the same rewind as the allowed path; the second does
            // nothing.
            _SeasonEndWarningSystem.DisplayWarning
            (
                SeasonEndWarningTerms.WarningType.Resting,
                () => { _RestTime.RewindTimeWithLoadingScreen(chosenDate); },
                () => {}
            );
        }
    }
}
