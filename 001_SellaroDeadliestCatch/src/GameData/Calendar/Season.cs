/*
 * Runs one fishing season: its start and end dates, its participants, and a scheduled task that
 * ends it. StartSeason sets the dates, raises Started and schedules a game task for the end date.
 * When that task fires it calls EndSeason, which raises Ended and then PostEnded and disposes the
 * task. CompleteSeason then raises Completed, resets the dates to DateTime.MaxValue and clears the
 * participants. The season registers with the save system in Initialize and unregisters in
 * Dispose. Saving writes only the running flag and the date ticks; participants go into
 * SeasonMemento through SaveMemento.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using MessagePack;
using Sirenix.OdinInspector;
using Zenject;

namespace Sellaro.DeadliestCatch.GameData.Calendar
{
    [Serializable]
    public sealed class Season : ISaveable, IInitializable, IDisposable
    {
        public sealed class StartedArgs : GameEventArgs
        {
            public DateTime DateTime { get; }
            public TimeSpan Duration { get; }

            public StartedArgs(DateTime dateTime, TimeSpan duration) { DateTime = dateTime; Duration = duration; }
        }

        public sealed class EndedArgs : GameEventArgs { public DateTime DateTime { get; }
            public EndedArgs(DateTime dateTime) { DateTime = dateTime; }
        }
        public sealed class PostEndedArgs : GameEventArgs { }
        public sealed class CompletedArgs : GameEventArgs { }

        /// <summary>
        /// Save payload; dates are stored as raw ticks, so their Kind is not kept and is supplied
        /// again on load.
        /// </summary>
        [Serializable, MessagePackObject(true)]
        public sealed class State
        {
            public bool IsRunning;
            public long StartDateTimeTicks;
            public long EndDateTimeTicks;
        }

        #region Fields
        [ShowInInspector]
        private bool _IsRunning;

        /// <summary>
        /// MaxValue marks "no season"; with both dates at MaxValue, Duration is TimeSpan.Zero.
        /// </summary>
        [ShowInInspector]
        private DateTime _StartDateTime = DateTime.MaxValue;

        [ShowInInspector]
        private DateTime _EndDateTime = DateTime.MaxValue;

        [ShowInInspector]
        private readonly Participants _Participants = new Participants();

        private readonly IGameTaskManager _GameTaskManager;
        #endregion Fields

        #region GameTasks
        private GameTask _EndSeasonGameTask;
        #endregion GameTasks

        #region Public.Properties
        public IParticipants Participants => _Participants;
        public TimeSpan Duration => _EndDateTime - _StartDateTime;
        public DateTime StartDateTime => _StartDateTime;
        public DateTime EndDateTime => _EndDateTime;
        public bool IsRunning => _IsRunning;
        #endregion Public.Properties

        #region Public.Methods
        [Button]
        public void RegisterParticipant(int identifier, string captain, string vessel)
        {
            _Participants.Add(identifier, captain, vessel);
        }
        #endregion Public.Methods

        #region  Internal.Methods
        internal void StartSeason(DateTime start, TimeSpan duration)
        {
            if (_IsRunning)
            {
                UnityEngine.Debug.LogError("Trying to start season that was already started!");
            }

            _StartDateTime = start;
            // Example: a start of 1 June 06:00 with a duration of 14 days gives an end of 15 June
            // 06:00, which also becomes the end task's start time.
            _EndDateTime = _StartDateTime + duration;

            _IsRunning = true;

            UnityEngine.Debug.Log($"Season has started on {start} and will last {duration.TotalDays} days.");
            // Started is raised after the dates and IsRunning are set, so handlers already see the
            // new season; the end task is only scheduled after they return.
            Started?.Invoke(this, new StartedArgs(_StartDateTime, duration));

            // The stored task lets EndSeason dispose it, and lets Deserialize dispose it when a
            // running season is replaced.
            _EndSeasonGameTask = _GameTaskManager
                .CreateTask()
                .SetName("End of Season").AddAction(OnSeasonEnd)
                .SetStartDateTime(_EndDateTime)
                .Schedule();
        }
        internal void EndSeason() 
        {
            if (!_IsRunning)
            {
                UnityEngine.Debug.LogError("Trying to end season that was not started first!");
            }

            _IsRunning = false;

            UnityEngine.Debug.Log($"Season has ended on {_EndDateTime}.");
            // Ended comes before PostEnded, so PostEnded handlers can depend on work done by Ended
            // handlers.
            Ended?.Invoke(this, new EndedArgs(_EndDateTime));
            PostEnded?.Invoke(this, new PostEndedArgs());

            _GameTaskManager.DisposeTask(_EndSeasonGameTask);
        }

        internal void CompleteSeason()
        {
            // Completed fires before the reset, so handlers can still read the dates and
            // participants of the finished season.
            Completed?.Invoke(this, new CompletedArgs());

            _StartDateTime = DateTime.MaxValue;
            _EndDateTime = DateTime.MaxValue;

            _Participants.Collection.Clear();
        }
        #endregion  Internal.Methods

        #region Private.Methods
        internal Season(IGameTaskManager gameTaskManager)
        {
            _GameTaskManager = gameTaskManager;
        }

        private void OnSeasonEnd(DateTime dateTime)
        {
            EndSeason();
        }
        #endregion Private.Methods

        #region Events
        public event EventHandler<StartedArgs> Started;
        public event EventHandler<EndedArgs> Ended;
        public event EventHandler<PostEndedArgs> PostEnded;
        public event EventHandler<CompletedArgs> Completed;
        #endregion Events

        #region ISaveable
        internal SeasonMemento SaveMemento()
        {
            // Participants are copied here instead of in Serialize, so the save-system payload
            // holds only the dates and the running flag.
            return new SeasonMemento(StartDateTime, EndDateTime, _Participants.Collection);
        }

        Type ISaveable.SerializationType => typeof(State);
        byte[] ISaveable.Serialize()
        {
            var state = new State
            {
                IsRunning = _IsRunning,
                StartDateTimeTicks = _StartDateTime.Ticks,
                EndDateTimeTicks = _EndDateTime.Ticks,
            };

            return Systems.SaveSystem.SaveSystem.Serialize(state);
        }

        void ISaveable.Deserialize(byte[] data)
        {
            var state = Systems.SaveSystem.SaveSystem.Deserialize<State>(data);

            // A saved state that was not running changes nothing, so a season already running in
            // memory is left in place.
            if (state.IsRunning)
            {
                // A running season is torn down first, including its end task, so that StartSeason
                // does not schedule a second end task.
                if (_IsRunning)
                {
                    _IsRunning = false;
                    _StartDateTime = DateTime.MaxValue;
                    _EndDateTime = DateTime.MaxValue;

                    _Participants.Collection.Clear();
                    _GameTaskManager.DisposeTask(_EndSeasonGameTask);
                }

                // Ticks carry no Kind, so the Kind of the current fields is reused.
                var startDateTime = new DateTime(state.StartDateTimeTicks, _StartDateTime.Kind);
                var endDatatime = new DateTime(state.EndDateTimeTicks, _EndDateTime.Kind);

                // Going back through StartSeason raises Started again and schedules a new end task
                // at the saved end date.
                StartSeason(startDateTime, endDatatime - startDateTime);
            }
        }
        #endregion ISaveable

        #region:IInitializable
        void IInitializable.Initialize()
        {
            Systems.SaveSystem.SaveSystem.Register(this);
        }
        #endregion:IInitializable

        #region:IDisposable
        void IDisposable.Dispose()
        {
            Systems.SaveSystem.SaveSystem.Unregister(this);
        }
        #endregion:IDisposable
    }
}
