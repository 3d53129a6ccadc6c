/*
 * Drives periodic equipment wear from the game calendar. On Initialize it schedules a named task
 * that starts at the current game time and repeats every game minute. Each run calls
 * DeteriorationTick once on every injected IDeteriorationSystem, in list order. Dispose hands the
 * task back to the task manager.
 */
using System;
using System.Collections.Generic;
using Sellaro.DeadliestCatch.GameData.Calendar;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    public sealed class DeteriorateOverTime : IInitializable, IDisposable
    {
        private readonly List<IDeteriorationSystem> _DeteriorationSystems;
        private readonly CalendarFacade _CalendarFacade;
        private readonly IGameDateTimeInfo _GameDateTime;

        public DeteriorateOverTime(List<IDeteriorationSystem> deteriorationSystem,
            CalendarFacade calendarFacade,
            IGameDateTimeInfo gameDateTime)
        {
            _DeteriorationSystems = deteriorationSystem;
            _CalendarFacade = calendarFacade;
            _GameDateTime = gameDateTime;
        }
        /// <summary>
        /// Set only in Initialize; Dispose passes it back to the same GameTaskManager.
        /// </summary>
        private GameTask _DeteriorationTask;

        void IInitializable.Initialize()
        {
            _DeteriorationTask = _CalendarFacade.GameTaskManager.CreateTask()
                .SetName("Deteriorate Over Time")
                .AddAction(Deteriorate)
                .SetStartDateTime(_GameDateTime.Current)
                .Repeat(TimeSpan.FromMinutes(1))
                .Schedule();
        }

        void IDisposable.Dispose()
        {
            _CalendarFacade.GameTaskManager.DisposeTask(_DeteriorationTask);
        }

        /// <summary>
        /// Task callback; the invocation time is not used, so every run does the same work
        /// regardless of when it fires.
        /// </summary>
        private void Deteriorate(DateTime invocationTime)
        {
            foreach (var deteriorationSystem in _DeteriorationSystems)
            {
                Deteriorate(deteriorationSystem);
            }
        }

        private void Deteriorate(IDeteriorationSystem deteriorationSystem)
        {
            deteriorationSystem.DeteriorationTick();
        }
    }
}
