/*
 * Defines a fluent builder for scheduling game tasks and game-clock interfaces. CreateTask returns
 * a builder where the name and actions can be set. SetStartDateTime is the step that moves on to
 * scheduling options. Repeat and ForDuration are optional, but ForDuration can be reached only
 * after Repeat, and any stage can end with Schedule. DisposeTask returns an object so that
 * removals can be chained.
 */
using System;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.GameData.Calendar;

namespace Sellaro.DeadliestCatch.GameData.Calendar
{
    public interface IGameTaskManager
    {
        /// <summary>
        ///     Task configuration method.
        /// </summary>
        IConfigureTask CreateTask();

        IDisposeTask DisposeTask(GameTask gameTask);
    }

    public interface IConfigureTask
    {
        IConfigureTask SetName(string name);
        /// <summary>
        /// Each added action receives a DateTime when the task runs.
        /// </summary>
        IConfigureTask AddAction(Action<DateTime> action);
        IRepeat SetStartDateTime(DateTime dateTime);
    }

    public interface IRepeat
    {
        IForDuration Repeat(TimeSpan timeSpan);
        GameTask Schedule();
    }

    public interface IForDuration
    {
        ISchedule ForDuration(TimeSpan timeSpan);
        GameTask Schedule();
    }

    public interface ISchedule
    {
        GameTask Schedule();
    }

    /// <summary>
    /// Returned by DisposeTask so that several tasks can be removed in one chain.
    /// </summary>
    public interface IDisposeTask
    {
        IDisposeTask DisposeTask(GameTask gameTask);
    }

    public interface IGameDateTimeInfo
    {
        DateTime Current { get; }
        float TimeScale { get; }
    }

    /// <summary>
    /// Redeclares Current with a setter, so only holders of this interface can move the game clock.
    /// </summary>
    public interface IGameDateTimeManagement : IGameDateTimeInfo
    {
        new DateTime Current { get; set; }
    }
}
