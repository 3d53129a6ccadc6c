/*
 * Warns the player when the season is about to end and the vessel may not reach port in time, and
 * answers whether travelling or resting is still possible. On initialize it registers with the
 * save system and schedules a repeating game task that calls Check. Check shows the popup once and
 * then sets a read flag, and the flag is saved and loaded. The port is treated as the world
 * origin, and return time is distance divided by the vessel's maximum speed. The last travel time
 * worked out is stored in _RequiredTimeToReachPort, and BackToPort uses it to move the clock
 * forward.
 */
using System;
using System.Collections.Generic;
using Sellaro.Messages;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Sellaro.DeadliestCatch.Systems.SceneLoading;
using static Sellaro.DeadliestCatch.UserInterface.External.Messages;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using UnityEngine;
using Zenject;
using MessagePack;
using Sirenix.OdinInspector;
using System.Linq;
using Sellaro.DeadliestCatch.Gameplay.Vessel;

namespace Sellaro.DeadliestCatch.GameData.Calendar
{
    public class SeasonEndWarningSystem : IInitializable, IDisposable, IMessageSender, ISaveable
    {
        [Serializable]
        public sealed class Settings
        {
            [SerializeField] private SeasonEndingWarningSettings _WarningSettings;
            [SerializeField][BoxGroup("Localization keys")] private List<SeasonEndWarningTerms> _SeasonEndWarningTerms;
            
            public SeasonEndingWarningSettings WarningSettings => _WarningSettings; 
            public List<SeasonEndWarningTerms> SeasonEndWarningTerms => _SeasonEndWarningTerms; 
        }

        [Serializable, MessagePackObject(true)]
        internal sealed class State
        {
           /// <summary>
           /// Saved copy of _MessageMarkedAsRead; once it is set, Check shows no more popups.
           /// </summary>
           public bool _MessageWasRead;
        }

        private CalendarFacade _Calendar;
        private Settings _Settings;
        private Vessel _Vessel;
        private DeadliestCatchSceneManager _SceneManager;
        private ISeasonInfo _SeasonInfo;
        private IGameDateTimeManagement _GameDateTime;

        private readonly Vector3 _PortPosition = Vector3.zero;
        private const string _TaskName = "SeasonEndWarningCheck";
        private const float _SecondsInMinute = 60.0f;
        /// <summary>
        /// Written by both ShouldPopupShowUp and CanTravelBack, so it holds whichever of them ran
        /// last; BackToPort adds it to the game clock.
        /// </summary>
        private TimeSpan _RequiredTimeToReachPort;
        private bool _MessageMarkedAsRead;

        private readonly State _State = new State();

        private SeasonEndWarningSystem(CalendarFacade calendar, Vessel vessel, DeadliestCatchSceneManager sceneManager, Settings settings, ISeasonInfo seasonInfo, IGameDateTimeManagement gameDateTime)
        {
            _Calendar = calendar;
            _Settings = settings;
            _Vessel = vessel;
            _SceneManager = sceneManager;
            _SeasonInfo = seasonInfo;
            _GameDateTime = gameDateTime;
        }

        /// <summary>
        /// A vessel at the port, or a season that is not running, can always travel. Otherwise the
        /// arrival time of the planned trip must still leave room to return to port before the
        /// season ends. A refusal sets the read flag, so the periodic popup does not also appear.
        /// </summary>
        public bool CheckIfPlayerCanTravel(Vector3 fromPosition, TimeSpan potentialTravelDuration)
        {
            if (fromPosition == _PortPosition || !_SeasonInfo.IsRunning)
            {
                return true;
            }

            var canPlayerTravel = CanTravelBack(fromPosition, _GameDateTime.Current + potentialTravelDuration);

            if (!canPlayerTravel)
            {
                MarkAsRead();
            }

            return canPlayerTravel;
        }

        public bool CheckIfCanRest(DateTime endOfRestingDate)
        {
            // Asks whether the vessel, from where it is now, could still return in time if it set
            // off at the end of the rest.
            return CanTravelBack(_Vessel.Position, endOfRestingDate);
        }

        public void DisplayWarning(SeasonEndWarningTerms.WarningType warningType, Action onContinue, Action onBackToPort = null)
        {
            var message = this.Allocate<ShowMessageBox>();

            // First throws InvalidOperationException when no term in the list has this warning
            // type.
            var messageWithThisType = _Settings.SeasonEndWarningTerms.First(s => s.MessageType.Equals(warningType));
            message.Properties = new MessageBoxProperties(
                messageWithThisType.BoxCaption.TranslationKey,
                messageWithThisType.MessageText.TranslationKey,
                messageWithThisType.ContinueText.TranslationKey,
                () =>
                {
                    // The continue button runs the caller's action and then sets the read flag;
                    // the cancel button runs onBackToPort, or BackToPort when none is given.
                    onContinue?.Invoke();
                    MarkAsRead();
                },
                messageWithThisType.CancelText.TranslationKey,
                onBackToPort ?? BackToPort);

            this.Signal(message);
        }

        void IInitializable.Initialize()
        {
            SaveSystem.Register(this);
            CreateTasks();
        }

        void IDisposable.Dispose()
        {
            SaveSystem.Unregister(this);
        }

        private void CreateTasks()
        {
            // The first check runs at the current game time and then every CheckFrequency game
            // minutes.
            _Calendar.GameTaskManager
                .CreateTask()
                .SetName(_TaskName)
                .AddAction(Check)
                .SetStartDateTime(_GameDateTime.Current)
                .Repeat(TimeSpan.FromMinutes(_Settings.WarningSettings.CheckFrequency))
                .Schedule();
        }

        private void Check(DateTime dateTime)
        {
            if (_MessageMarkedAsRead)
            {
                return;
            }

            if (DeadliestCatchSceneManager.CurrentScene == DeadliestCatchSceneManager.Scenes.DutchHarbour)
            {
                return;
            }

            if (!ShouldPopupShowUp())
            {
                return;
            }

            // Here the continue button returns the vessel to port and the cancel button only sets
            // the read flag. The flag is also set right away, so the popup is shown only once.
            DisplayWarning(SeasonEndWarningTerms.WarningType.OnShip, BackToPort, MarkAsRead);
            MarkAsRead();
        }

        private bool ShouldPopupShowUp()
        {
            // Distance in metres divided by speed in m/s gives seconds, and dividing by 60 gives
            // minutes. Example: 6000 m at 10 m/s is 600 s, or 10 minutes.
            float timeToMakeItToHarbor = (Convert.ToSingle((Vector3.Distance(_Vessel.Position, _PortPosition) / _Vessel.MaximumSpeed.TotalMetersPerSecond) / _SecondsInMinute));
            _RequiredTimeToReachPort = TimeSpan.FromMinutes(timeToMakeItToHarbor);
            DateTime currentDateTime = _GameDateTime.Current + TimeSpan.FromMinutes(timeToMakeItToHarbor);
            TimeSpan leftTime = _SeasonInfo.EndDateTime - currentDateTime;
            // Shown only inside a window: arrival must not be later than the season end, and no
            // more than MaxPlayerReactionTime minutes may remain. Example: the end is at 18:00, it
            // is now 17:00 and travel takes 40 minutes, so arrival is 17:40 and 20 minutes remain;
            // with a reaction time of 30 the popup shows.
            return leftTime.TotalHours >= 0 && leftTime.TotalMinutes <= _Settings.WarningSettings.MaxPlayerReactionTime;
        }

        private bool CanTravelBack(Vector3 startPosition, DateTime currentDateTime)
        {
            float timeToMakeItToHarbor = (Convert.ToSingle((Vector3.Distance(startPosition, _PortPosition) / _Vessel.MaximumSpeed.TotalMetersPerSecond) / _SecondsInMinute));
            _RequiredTimeToReachPort = TimeSpan.FromMinutes(timeToMakeItToHarbor);
            // Returning is refused when start time + travel time + reaction time is later than the
            // end. Example: 17:00 + 40 min + 30 min = 18:10, which is later than an 18:00 end, so
            // the method returns false.
            bool canPlayerReturn = currentDateTime + TimeSpan.FromMinutes(timeToMakeItToHarbor + _Settings.WarningSettings.MaxPlayerReactionTime) > _SeasonInfo.EndDateTime;

            return !canPlayerReturn;
        }

        private void BackToPort()
        {
            // Acts only on the vessel scene; from any other scene the button does nothing.
            if (DeadliestCatchSceneManager.CurrentScene != DeadliestCatchSceneManager.Scenes.CrabVessel)
            {
                return;
            }

            _Vessel.Teleport = _PortPosition;
            // Moves the clock forward by the last travel time worked out, as if the vessel had
            // sailed home.
            _GameDateTime.Current += _RequiredTimeToReachPort;
            _SceneManager.LoadDutchHarbor();
        }

        private void MarkAsRead()
        {
            _MessageMarkedAsRead = true;
        }

        #region ISaveable
        Type ISaveable.SerializationType => typeof(State);

        byte[] ISaveable.Serialize()
        {
            _State._MessageWasRead = _MessageMarkedAsRead;

            return Systems.SaveSystem.SaveSystem.Serialize(_State);
        }

        void ISaveable.Deserialize(byte[] data)
        {
            // With null or empty data, the value already in _State is kept (false on a fresh
            // instance) and is then copied to the flag.
            if (data != null && data.Length > 0)
            {
                _State._MessageWasRead = Systems.SaveSystem.SaveSystem.Deserialize<State>(data)._MessageWasRead;
            }

            _MessageMarkedAsRead = _State._MessageWasRead;
        }
        #endregion ISaveable
    }
}
