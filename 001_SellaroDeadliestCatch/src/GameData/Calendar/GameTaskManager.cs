/*
 * Fluent builder that puts a GameTask together step by step and hands it to the runner. CreateTask
 * starts a fresh task in _Current. The name, action, start time, interval and duration calls each
 * fill one field and return this same object through a narrower interface. Schedule copies the
 * task, schedules the copy and clears _Current. Setters therefore need a CreateTask before them;
 * after Schedule, or before any CreateTask, they hit a null _Current.
 */
using System;
using JetBrains.Annotations;
using Sirenix.OdinInspector;

namespace Sellaro.DeadliestCatch.GameData.Calendar
{

    /// <summary>
    /// Manages the game tasks configuration.
    /// </summary>
    [Serializable]
    internal sealed class GameTaskManager : IGameTaskManager, IConfigureTask, IRepeat, IForDuration, ISchedule, IDisposeTask
    {
        /// <summary>
        /// Creates a game task and return the configuration object.
        /// </summary>
        /// <returns>Confgiuration object.</returns>
        public IConfigureTask CreateTask()
        {
            _Current = new GameTask();
            return this;
        }

        public IDisposeTask DisposeTask(GameTask gameTask)
        {
            _Runner.RemoveTask(gameTask);
            return this;
        }        

        /// <inheritdoc/>
        public IConfigureTask SetName(string name)
        {
            _Current.Name = name;
            return this;
        }

        /// <inheritdoc/>
        public IConfigureTask AddAction(Action<DateTime> action)
        {
            _Current.Actions += action;
            return this;
        }

        /// <inheritdoc/>
        public IRepeat SetStartDateTime(DateTime dateTime)
        {
            _Current.StartDateTime = dateTime;
            return this;
        }        
              
        /// <inheritdoc/>
        public IForDuration Repeat(TimeSpan timeSpan)
        {
            _Current.Interval = timeSpan;
            return this;
        }

        /// <inheritdoc/>
        public ISchedule ForDuration(TimeSpan timeSpan)
        {
            _Current.Duration = timeSpan;
            return this;
        }                

        /// <inheritdoc/>
        public GameTask Schedule()
        {
            // The copy, not _Current, goes into the runner and is returned, so the copy is the
            // reference DisposeTask needs in order to remove the task again.
            var copy = GameTask.DeepCopy(_Current);
            _Runner.ScheduleTask(copy);
            _Current = null;
            return copy;
        }

        [UsedImplicitly]
        internal GameTaskManager(GameTaskRunner runner)
        {            
            _Runner = runner;
        }

        private GameTask _Current;

        internal readonly GameTaskRunner _Runner ;
    }
}
