using System;
using System.Linq;
using Sellaro.DeadliestCatch.GameData.Calendar;
using Sellaro.DeadliestCatch.Gameplay.Vessel;
using Xunit;

namespace Tests.Host
{
    /// <summary>
    /// The world systems on the vessel, typed into the program from a new career that travelled out to sea.
    /// </summary>
    public class VesselWorldTests
    {
        private static readonly string ToSea = HostGame.NewCareer + "press Map\nwait 1\npoint WorldMapInteraction 968 548\nwait 1\nclick FastTravelConfirm\nwait 5\n";

        [Fact]
        public void NearTheSeasonsEndTheWarningOffersOneMoreMomentOrBackToPortWhichDismissesItForTheSeason()
        {
            int probes = 0;
            string text = HostGame.Run(HostGame.NewCareer + "#probe\npress Map\nwait 1\npoint WorldMapInteraction 961 541\nwait 1\nclick FastTravelConfirm\nwait 5\n"
                + "#probe\nwait 1\ntext MessageBoxWindow\nclick Back to port\nwait 1\n" + string.Concat(Enumerable.Repeat("#probe\nwait 0.2\n", 3)) + "quit\n", _ =>
            {
                var clock = HostGame.Model<IGameDateTimeManagement>();
                var season = HostGame.Model<ISeasonInfo>();
                var vessel = HostGame.Model<Vessel>();
                // In the harbour, then at sea: within the reaction time of the end once sailed back at top speed, then on by checks.
                clock.Current = probes++ == 0 ? season.EndDateTime - TimeSpan.FromHours(10)
                    : probes == 2 ? season.EndDateTime - TimeSpan.FromMinutes(vessel.Position.magnitude / vessel.MaximumSpeed.TotalMetersPerSecond / 60 + 30)
                    : clock.Current + TimeSpan.FromMinutes(10);
            });

            Assert.Contains("  The season is ending\n  The season ends soon. Head back to Dutch Harbor to sell your catch before it closes.\n  One more moment\n  Back to port\n",
                text.After("text MessageBoxWindow"));
            string chosen = text.Substring(text.IndexOf("> click Back to port", StringComparison.Ordinal));
            Assert.Contains("[window] MessageBoxWindow closed", chosen);
            Assert.DoesNotContain("[window] MessageBoxWindow opened", chosen);
            Assert.DoesNotContain("[scene] 04-DutchHarbor loaded", chosen);
        }
    }
}
