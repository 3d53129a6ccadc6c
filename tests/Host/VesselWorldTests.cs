/*
 * These tests sail out from a new career and check two things: the season-end warning, and the
 * Steam stats the game writes to playerprefs.json. The probe callback gets a folder, and Stored
 * reads that folder's playerprefs.json into three numbers: crabs caught, distance and repairs. The
 * stats test reads them at its first and last probe and compares the two sets. The season test
 * sets the game clock at its probes so that the warning comes up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sellaro.DeadliestCatch.GameData.Calendar;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Crab;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.Presenters;
using Sellaro.DeadliestCatch.Systems;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Gameplay.Vessel;
using Xunit;

namespace Tests.Host
{
    /// <summary>
    /// The world systems on the vessel, typed into the program from a new career that travelled out to sea.
    /// </summary>
    public class VesselWorldTests
    {
        /// <summary>
        /// 968, 548 is 8 pixels right of and above the centre at 960, 540, the same click as
        /// VesselJobsTests.TravelTo(8).
        /// </summary>
        private static readonly string ToSea = HostGame.NewCareer + "press Map\nwait 1\npoint WorldMapInteraction 968 548\nwait 1\nclick FastTravelConfirm\nwait 5\n";

        [Fact]
        public void NearTheSeasonsEndTheWarningOffersOneMoreMomentOrBackToPortWhichSailsThere()
        {
            // Counts probes so the first sets the harbour time and the second the sea time.
            int probes = 0;
            string text = HostGame.Run(HostGame.NewCareer + "#probe\npress Map\nwait 1\npoint WorldMapInteraction 961 541\nwait 1\nclick FastTravelConfirm\nwait 5\n"
                + "#probe\nwait 1\ntext MessageBoxWindow\nclick Back to port\nwait 5\nquit\n", _ =>
            {
                var clock = HostGame.Model<IGameDateTimeManagement>();
                var season = HostGame.Model<ISeasonInfo>();
                var vessel = HostGame.Model<Vessel>();
                // In the harbour, then at sea: within the reaction time of the end once sailed back at top speed.
                clock.Current = probes++ == 0 ? season.EndDateTime - TimeSpan.FromHours(10)
                    : season.EndDateTime - TimeSpan.FromMinutes(vessel.Position.magnitude / vessel.MaximumSpeed.TotalMetersPerSecond / 60 + 30);
            });

            Assert.Contains("  The season is ending\n  The season ends soon. Head back to Dutch Harbor to sell your catch before it closes.\n  Back to port\n  One more moment\n",
                text.After("text MessageBoxWindow"));
            // Only the log from the click onward is searched, so the close and the harbour load
            // must follow the choice.
            string chosen = text.Substring(text.IndexOf("> click Back to port", StringComparison.Ordinal));
            Assert.Contains("[window] MessageBoxWindow closed", chosen);
            Assert.Contains("[scene] 04-DutchHarbor loaded", chosen);
        }

        [Fact]
        public void CrabsIntoTheHoldDistanceSailedAndARepairCountIntoTheStoredSteamStats()
        {
            // Three values from the first probe (indexes 0 to 2), then three from the last
            // (indexes 3 to 5).
            var stored = new List<float>();
            int step = 0;
            // There are 33 probes: one reads, one sets up, 30 repair the coiler with long uses,
            // and the last reads again.
            HostGame.Run(HostGame.NewCareer + "press Map\nwait 1\npoint WorldMapInteraction 968 548\nwait 1\nclick FastTravelConfirm\nwait 5\n#probe\n"
                + "use BridgeEntrance\npress ShipSpeedUp\nwait 0.1\npress ShipSpeedUp\naxis MoveVertical 1\nwait 5\n" + string.Concat(Enumerable.Repeat("#probe\nwait 0.2\n", 31)) + "wait 6\n#probe\nquit\n", folder =>
            {
                var hand = HostGame.Model<PlayerInteractionHand>();
                if (step++ == 0)
                {
                    stored.AddRange(Stored(folder));
                    return;
                }
                if (step == 2)
                {
                    var item = HostGame.Model<ObjectFactory>().Create<CrabItem>(typeof(CrabItem));
                    item.Crab = new Crab { Mass = Mass.FromKilograms(2), IsAlive = true };
                    hand.Grab(item);
                    // The 2 kg live crab in the hand goes into the hold as if the player used it.
                    UnityEngine.Object.FindObjectOfType<CargoHoldPresenter>().OnUse(null);
                    ((IDeteriorable)HostGame.Model<Coiler>()).Deteriorate(0.01f);
                    hand.Grab((IPickableItem)HostGame.Model<ObjectFactory>().Create(EntityType.PenetratingOil));
                    return;
                }
                if (step <= 32)
                {
                    UnityEngine.Object.FindObjectOfType<CoilerPresenter>().OnLongUse(null);
                    return;
                }
                stored.AddRange(Stored(folder));
            });

            // Catch and repairs each went up by exactly one.
            Assert.Equal(new[] { 1f, 1f }, new[] { stored[3] - stored[0], stored[5] - stored[2] });
            Assert.InRange(stored[4] - stored[1], 0.01f, 1f);
        }

        /// <summary>
        /// A missing file gives zeros, so a first run without prefs still has a baseline.
        /// </summary>
        private static IEnumerable<float> Stored(string folder)
        {
            string file = System.IO.Path.Combine(folder, "playerprefs.json");
            if (!System.IO.File.Exists(file))
            {
                return new[] { 0f, 0f, 0f };
            }
            using var prefs = System.Text.Json.JsonDocument.Parse(System.IO.File.ReadAllText(file));
            // Keys must have at least three "/"-separated parts. Their third parts must also be
            // unique across Ints and Floats, or ToDictionary throws.
            var stats = prefs.RootElement.GetProperty("Ints").EnumerateObject().Concat(prefs.RootElement.GetProperty("Floats").EnumerateObject())
                .Where(p => p.Name.StartsWith("SteamStats/", StringComparison.Ordinal)).ToDictionary(p => p.Name.Split('/')[2], p => p.Value.GetSingle());
            // The order matches the indexes the test uses. A stat not yet written counts as 0.
            return new[] { "TotalCatchedCrabs", "TotalDistanceTraveled", "TotalFixedDevices" }.Select(n => stats.TryGetValue(n, out float v) ? v : 0f).ToList();
        }
    }
}
