using System;
using Sellaro.DeadliestCatch.GameData.Calendar;
using Xunit;

namespace Tests.GameData
{
    public class SeasonTests
    {
        [Fact]
        public void ASeasonRunsItsDrawnDurationEndsOnTheClockAndTheNextStartsAYearOnAtTheStartDate()
        {
            var start = new DateTime(2020, 10, 15, 6, 0, 0);
            // 20 is the drawn length in days, as the first assert shows.
            var calendar = Calendars.New(start, 20);
            ISeasonManagement season = calendar;
            IGameDateTimeManagement clock = calendar;
            int ended = 0, completed = 0;
            season.SeasonEnded += (s, e) => ended++;
            season.SeasonCompleted += (s, e) => completed++;

            season.StartSeason();
            Assert.Equal((start, start.AddDays(20)), (season.StartDateTime, season.EndDateTime));

            // One minute either side of the end: the season ends on the clock change, with no
            // call.
            clock.Current = start.AddDays(20).AddMinutes(-1);
            Assert.True(season.IsRunning);
            clock.Current = start.AddDays(20).AddMinutes(1);
            Assert.False(season.IsRunning);
            Assert.Equal(1, ended);

            season.CompleteSeason();
            Assert.Equal(1, completed);
            // A completed season leaves no start date until the next one is set.
            Assert.Equal(DateTime.MaxValue, season.StartDateTime);

            season.NextSeason();
            Assert.True(season.IsRunning);
            // The next season starts a year on, and the clock jumps to that start.
            Assert.Equal((start.AddYears(1), start.AddYears(1).AddDays(20), start.AddYears(1)),
                (season.StartDateTime, season.EndDateTime, clock.Current));
        }
    }
}
