/*
 * Keeps scheduled tasks in a linked list sorted by next invocation time, and each Tick invokes
 * every task whose time is not after the current game time. A task's next time is its start plus
 * Interval times its run count, so each run pushes it forward. Repeating tasks are then sorted
 * back into the list, and one-shot or expired ones are removed.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.GameData.Calendar
{
    /// <summary>
    /// Tries to run the scheduled tasks list with the current GameTime.
    /// </summary>
    [Serializable]
    internal sealed class GameTaskRunner : ITickable
    {
        public void Tick()
        {
            var node = _ScheduledTasks.First;
            while (node != null)
            {
                var gameTask = node.Value;
                var invocationTime = EvaluateInvocationTime(gameTask);
                // The list is sorted, so the first task due after now means no later node is due
                // either.
                if (DateTime.Compare(invocationTime, _GameDateTime.Current) > 0)
                {
                    break;
                }

                gameTask.Invoke(invocationTime);
                // The next node is taken before rescheduling or removing, because both calls
                // unlink the current node.
                node = node.Next;

                if (IsIntervalSet(gameTask))
                {
                    if (IsDurationSet(gameTask))
                    {
                        // Example: start 08:00, interval 1 h, duration 3 h gives an end of 11:00.
                        // After the 10:00 run the count is 3, the next time is 11:00, which is not
                        // before the end, so the task is removed after three runs.
                        var evaluatedDuration = gameTask.StartDateTime.AddSeconds(gameTask.Duration.TotalSeconds);
                        if (DateTime.Compare(evaluatedDuration, EvaluateInvocationTime(gameTask)) > 0)
                        {
                            RescheduleTask(gameTask);
                        }
                        else
                        {
                            RemoveTask(gameTask);
                        }
                    }
                    else
                    {
                        RescheduleTask(gameTask);
                    }
                }
                else
                {
                    RemoveTask(gameTask);
                }

                // A rescheduled task that is still the earliest lands back at the head; restarting
                // from there lets it run again in this Tick if it is still due.
                if (_ScheduledTasks.First?.Value == gameTask)
                {
                    node = _ScheduledTasks.First;
                    continue;
                }
            }
        }

        #region GameTime - Shift to new date time
        /// <summary>
        /// Adding a TimeSpan to all task´s execution times.
        /// </summary>
        public void Move(TimeSpan period)
        {
            // Only start times move, while Count and Interval stay the same, so every invocation
            // time shifts by the same period and the list order is kept.
            foreach (var scheduledTask in _ScheduledTasks)
            {
                scheduledTask.StartDateTime = scheduledTask.StartDateTime.Add(period);
            }
        }
        #endregion

        [UsedImplicitly]
        internal GameTaskRunner(GameDateTime gameDateTime)
        {
            _GameDateTime = gameDateTime;
        }

        internal void ScheduleTask(GameTask gameTask)
        {
            var count = _ScheduledTasks.Count;

            //when there is no tasks in the linked list, just add it first.
            if (count <= 0)
            {
                _ScheduledTasks.AddFirst(gameTask);
                return;
            }

            var invocationTime = EvaluateInvocationTime(gameTask);

            for (var node = _ScheduledTasks.First;
                node != null; node = node.Next)
            {
                // Strict less-than puts a new task after any task with the same time, so tasks due
                // together run in the order they were scheduled.
                var timeValue = EvaluateInvocationTime(node.Value);

                //found a task that will be played in the future so we add our task before it.
                if (DateTime.Compare(invocationTime, timeValue) < 0)
                {
                    _ScheduledTasks.AddBefore(node, gameTask);
                    break;
                }
            }

            //here we know that no task were executed in the future so we add it last.
            if (count == _ScheduledTasks.Count)
            {
                _ScheduledTasks.AddLast(gameTask);
            }
        }        

        internal void RemoveTask(GameTask gameTask)
        {
            _ScheduledTasks.Remove(gameTask);
        }        

        internal void RescheduleTask(GameTask gameTask)
        {
            RemoveTask(gameTask);
            ScheduleTask(gameTask);
        }

        /// <summary>
        /// Returns the execution time of a task.
        /// </summary>
        private DateTime EvaluateInvocationTime(GameTask gameTask)
        {
            if (!IsIntervalSet(gameTask))
            {
                return gameTask.StartDateTime;
            }

            // Example: an interval of 30 min with Count 4 gives the start time plus 7200 seconds.
            var secondsPassed = gameTask.Interval.TotalSeconds * gameTask.Count;
            return gameTask.StartDateTime.AddSeconds(secondsPassed);
        }

        /// <summary>
        /// TimeSpan.MinValue marks an unset interval or duration, matching the defaults in
        /// GameTask.
        /// </summary>
        private static bool IsIntervalSet(GameTask gameTask) => gameTask.Interval != TimeSpan.MinValue;
        private static bool IsDurationSet(GameTask gameTask) => gameTask.Duration != TimeSpan.MinValue;

        private readonly GameDateTime _GameDateTime;
        [SerializeField]
        private LinkedList<GameTask> _ScheduledTasks = new LinkedList<GameTask>();
    }
}
