using System;
using Sellaro.DeadliestCatch.GameData.Calendar;
using Stubs.Engine;
using UnityEngine;

namespace Tests.GameData
{
    /// <summary>
    /// The calendar as CalendarContextInstaller joins it: a clock at the settings' start date, its task runner, and one
    /// season whose duration the settings give.
    /// </summary>
    static class Calendars
    {
        public static CalendarFacade New(DateTime start, int seasonDays)
        {
            var settings = new GameDateTime.Settings().Set("_Year", start.Year).Set("_Month", start.Month).Set("_Day", start.Day)
                .Set("_Hours", start.Hour);
            var duration = Assets.CreateScriptableObject<SeasonDuration>(s => s.Set("_Duration", new Vector2Int(seasonDays, seasonDays)));
            var gameDateTime = new GameDateTime(settings);
            var runner = new GameTaskRunner(gameDateTime);
            var manager = new GameTaskManager(runner);
            return new CalendarFacade(manager, gameDateTime, Assets.CreateScriptableObject<SeasonSettings>(s => s.Set("_Duration", duration)))
                .Set("_GameTaskRunner", runner).Set("_CurrentSeason", new Season(manager));
        }
    }
}
