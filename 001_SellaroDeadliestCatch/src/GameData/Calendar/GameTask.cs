using System;
using Sirenix.OdinInspector;

namespace Sellaro.DeadliestCatch.GameData.Calendar
{

    /// <summary>
    /// Data structure that describe a single task.
    /// </summary>
    [Serializable]
    public sealed class GameTask
    {
        /// <summary>
        /// Name of the task.
        /// </summary>
        [ShowInInspector]
        public string Name;
        /// <summary>
        /// Date time when the task begins its execution.
        /// </summary>
        [ShowInInspector]
        public DateTime StartDateTime = DateTime.MinValue;
        /// <summary>
        /// Interval for the repeated task.
        /// </summary>
        [ShowInInspector]
        public TimeSpan Interval = TimeSpan.MinValue;
        /// <summary>
        /// Duration of the repeated task. If the repeated TimeSpan is MinValue, the duration will be infinite.
        /// </summary>
        [ShowInInspector]
        public TimeSpan Duration = TimeSpan.MinValue;
        /// <summary>
        /// The actions that will be performed by this task.
        /// </summary>
        public event Action<DateTime> Actions;
        /// <summary>
        /// How many time the task has been invoked.
        /// </summary>
        public int Count { get; private set; }

        /// <summary>
        /// Invokes the tasks actions.
        /// </summary>
        /// <seealso cref="Actions"/>
        internal void Invoke(DateTime invocationTime)
        {
            // The count is raised before the actions run, so handlers already see the new count,
            // and the runner's next invocation time (start plus interval times count) moves
            // forward one interval.
            Count++;
            Actions?.Invoke(invocationTime);           
        }

        /// <summary>
        /// Deep copies a task (copying by value) and returns it.
        /// </summary>
        /// <param name="gameTask">The task to copy.</param>
        /// <returns>A Deep copy of the task gameTask.</returns>
        internal static GameTask DeepCopy(GameTask gameTask)
        {
            // Actions is copied as a delegate reference, so the copy shares the same subscribers,
            // while Count starts again at zero.
            return new GameTask 
            {
                Name = gameTask.Name,
                StartDateTime = gameTask.StartDateTime,
                Interval = gameTask.Interval,
                Duration = gameTask.Duration,
                Actions = gameTask.Actions
            };
        }
    }
}
