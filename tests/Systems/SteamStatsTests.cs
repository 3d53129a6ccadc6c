/*
 * Checks that Steam stats are written to disk on a timer and on disposal. The persistent data path
 * points at a fresh temporary folder, and each later session is played by a newly initialized
 * instance that reads the saved values back.
 */
using System;
using System.IO;
using Sellaro.DeadliestCatch.Systems.Steam;
using Stubs.Engine;
using Xunit;
using Zenject;

namespace Tests.Systems
{
    public class SteamStatsTests : IDisposable
    {
        /// <summary>
        /// A new GUID per test instance keeps repeated or parallel runs from reading each other's
        /// saved stats.
        /// </summary>
        private readonly string _Folder = Path.Combine(Path.GetTempPath(), "crab-tests-" + Guid.NewGuid().ToString("N"));

        public SteamStatsTests()
        {
            Directory.CreateDirectory(_Folder);
            AppSettings.PersistentDataPath = _Folder;
        }

        public void Dispose()
        {
            AppSettings.PersistentDataPath = null;
            Directory.Delete(_Folder, true);
        }

        private static SteamStatsAndAchievements NextSession()
        {
            var stats = new SteamStatsAndAchievements();
            ((IInitializable)stats).Initialize();
            return stats;
        }

        [Fact]
        public void StatsAreStoredEveryFewSecondsAndOnQuitForTheNextSession()
        {
            var stats = NextSession();
            ITickable tick = stats;

            stats.TotalCatchedCrabs = 12;
            // After one second a tick is not expected to save, so a new session still reads zero;
            // after six seconds in total, the same tick is expected to have saved 12.
            PlayerLoop.Step(1f);
            tick.Tick();
            Assert.Equal(0, NextSession().TotalCatchedCrabs);

            PlayerLoop.Step(5f);
            tick.Tick();
            Assert.Equal(12, NextSession().TotalCatchedCrabs);

            stats.TotalEarnedMoney = 250.5f;
            ((IDisposable)stats).Dispose();
            var next = NextSession();
            Assert.Equal(12, next.TotalCatchedCrabs);
            Assert.Equal(250.5f, next.TotalEarnedMoney);
        }
    }
}
