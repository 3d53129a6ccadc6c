/*
 * Skips game time behind a loading screen and reports how many whole hours were skipped.
 * RewindTimeWithLoadingScreen locks against repeat calls and signals a ShowLoadingScreen message.
 * Its callback sets the new date, hides the screen and unlocks. The method then raises
 * OnTimeSkipped with the floored hour difference. Settings carry the rest slider step and the
 * maximum rest length, both in hours.
 */
using System;
using static Sellaro.DeadliestCatch.Gameplay.GameEvents.RestTimeArgs;
using Sellaro.DeadliestCatch.GameData.Calendar;
using static Sellaro.DeadliestCatch.UserInterface.External.Messages;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using Sellaro.Messages;
using UnityEngine;
using JetBrains.Annotations;
using Sirenix.OdinInspector;

namespace Sellaro.DeadliestCatch.Gameplay.RestTime
{
    public sealed class RestTime
    {
        [Serializable]
        public class Settings
        {
            //    Public members
            public int RestIntervalStep => _RestIntervalStep;

            public int MaxRestTimeValue => _MaxRestTimeValue;

            //    Private members
            [TitleGroup("Rest Settings")] 
            [FoldoutGroup("Rest Settings/Timing")]
            [SerializeField]
            [InfoBox("Smallest time unit step on rest slider - in hours.")]
            private int _RestIntervalStep = 1;

            /// <summary>
            /// Defaults to 48 hours; RestTime itself only exposes this value through RestSettings
            /// and does not clamp with it.
            /// </summary>
            [TitleGroup("Rest Settings")] 
            [FoldoutGroup("Rest Settings/Timing")]
            [SerializeField]
            [InfoBox("Max rest duration in hours.")]
            private int _MaxRestTimeValue = 48;
        }

        /// <summary>
        /// Raised once for each accepted rewind, with the whole hours between the old current date
        /// and the target.
        /// </summary>
        public EventHandler<TimeSkipped> OnTimeSkipped;

        //    Private members
        private readonly IGameDateTimeManagement _GameDateTime;
        /// <summary>
        /// True from the moment a loading screen is requested until its callback has applied the
        /// new date, so calls made during that window are ignored.
        /// </summary>
        private bool _LockMessageSending;
        private Settings _Settings;

        public Settings RestSettings => _Settings;

        public RestTime(IGameDateTimeManagement gameDateTime, Settings settings)
        {
            _GameDateTime = gameDateTime;
            _Settings = settings;
        }

        [UsedImplicitly]
        public void RewindTimeWithLoadingScreen(DateTime rewindToDate)
        {
            // A second request while a loading screen is pending returns without effect.
            if (_LockMessageSending is true) return;

            // TotalHours is floored, so from 06:00 to 08:30 the next day gives 26.5, which becomes
            // 26. A backwards difference of -1.5 becomes -2.
            int floor = Mathf.FloorToInt((float)(rewindToDate - _GameDateTime.Current).TotalHours);

            // The date is changed inside the loading screen callback and not here, so the new time
            // is applied behind the screen before it is hidden.
            MessageDispatcher.Signal(new ShowLoadingScreen
            {
                Properties = new LoadingScreenProperties(true, () =>
                {
                    _GameDateTime.Current = rewindToDate;
                    MessageDispatcher.Signal(new HideLoadingScreen(), this);
                    _LockMessageSending = false;
                })
            }, this);

            // Set after the message is signalled; the callback clears it again.
            _LockMessageSending = true;

            // The event is raised from this method and not from the loading callback, using the
            // hour count worked out before the date changes.
            OnTimeSkipped?.Invoke(this, new TimeSkipped(floor));
        }
    }
}
