using System;
using System.Collections.Generic;
using System.Linq;
using Sellaro.DeadliestCatch.GameData.Calendar;
using Sellaro.DeadliestCatch.Gameplay.Story;
using Sellaro.DeadliestCatch.Systems.Steam;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using Xunit;

namespace Tests.Host
{
    /// <summary>
    /// The world systems, typed into the program from a new career or the tutorial in the harbour.
    /// </summary>
    public class HostWorldTests
    {
        private const string Save = "press Pause\nwait 1\nclick Save\nset SaveNameInput World\nclick SaveNew\nclick Confirm\nwait 1\nclick Continue\nwait 1\n";
        private const string Load = "press Pause\nwait 1\nclick Load\nclick World\nclick LoadSave\nwait 5\n";
        private const string Tutorial = "click MainMenuWindow Inspector_NewGame\nclick GameModeWindow Inspector_Tutorial\nclick TutorialStartPopupWindow Inspector_Confirm\nwait 5\n";

        /// <summary>
        /// Game time moves on by hours, as resting would.
        /// </summary>
        private static void Rest(int hours) => HostGame.Model<IGameDateTimeManagement>().Current += TimeSpan.FromHours(hours);

        [Fact]
        public void TheWeatherIsSetOnArrivalAndChangesAsGameTimeGoesBy()
        {
            string text = HostGame.Run(HostGame.NewCareer + "#probe\nwait 1\nquit\n", _ =>
            {
                for (int i = 0; i < 10; i++)
                {
                    Rest(7);
                }
            });

            var skies = text.Split('\n').Where(l => l.StartsWith("[sky] weather", StringComparison.Ordinal)).ToList();
            Assert.EndsWith("harbour sky (instant)", skies[0].TrimEnd());
            Assert.Contains(skies.Skip(1), l => !l.Contains("(instant)"));
        }

        [Fact]
        public void RivalsFishThroughTheSeasonAndKeepTheirStandingsOverASaveAndLoad()
        {
            const int HalfHours = 144;
            int rests = 0;
            var standings = new List<string>();
            HostGame.Run(HostGame.NewCareer + string.Concat(Enumerable.Repeat("#probe\nwait 0.1\n", HalfHours)) + "#probe\n" + Save + Load
                + "#probe\nquit\n", _ =>
            {
                if (rests++ < HalfHours)
                {
                    HostGame.Model<IGameDateTimeManagement>().Current += TimeSpan.FromMinutes(30);
                    return;
                }
                IParticipants participants = HostGame.Model<ISeasonInfo>().Participants;
                standings.Add(string.Join("; ", Enumerable.Range(1, 3).Select(id => participants[id])
                    .Select(p => $"{p.Vessel} {p.CaughtCrabsMass.TotalKilograms:F0} kg {p.EarnedMoney.TotalUnitedStatesDollars:F0} $")));
            });

            Assert.Contains("PARTICIPANTS/PARTICIPANT_03_VESSEL_NAME", standings[0]);
            Assert.DoesNotMatch("^([^;]* 0 kg 0 \\$(; )?){3}$", standings[0]);
            Assert.Equal(standings[0], standings[1]);
        }

        [Fact]
        public void TheGuidebookKeyOpensTheTabletOnHomeItsShortcutsOpenTheirScreensAndCancelClosesIt()
        {
            var screens = new List<string>();
            string apps = string.Concat(new[] { "CrewApp", "InventoryApp", "FinesApp", "UpgradesApp", "SkillsApp", "LeaderboardsApp" }
                .Select(app => $"click {app}\n#probe\nclick Back\n"));
            string text = HostGame.Run(HostGame.NewCareer + "press OpenGuidebook\nwait 1\n#probe\n" + apps + "press UICancel\nwait 1\nquit\n",
                _ => screens.Add(string.Join(",", UnityEngine.Object.FindObjectOfType<TabletWindow>().GetComponentsInChildren<Sellaro.DeadliestCatch.UserInterface.Windows.Tablet.TabletScreenComponent>()
                    .Select(s => s.ScreenType))));

            Assert.Equal(new[] { "Home", "Crew", "Inventory", "Fines", "Upgrades", "CaptainSkills", "Leaderboards" }, screens);
            string tablet = text.Substring(text.IndexOf("[window] TabletWindow opened", StringComparison.Ordinal));
            Assert.Contains("[window] TabletWindow closed", tablet);
            Assert.DoesNotContain("[Exception]", tablet);
        }

        [Fact]
        public void TutorialStepsCompleteFromPlayAndSkipsAreSavedAndLoadedAndTheMissionsEndReturnsToTheMenu()
        {
            var steps = new List<int>();
            string text = HostGame.Run("wait 10\n" + Tutorial + "click StoryInformationWindow Inspector_Close\nwait 1\n#probe\npress SkipTutorial\nwait 1\n#probe\n"
                + Save + Load + "#probe\npress SkipTutorial\nwait 5\n" + Tutorial + "#probe\nquit\n",
                _ => steps.Add(HostGame.Model<StoryJournal>().ActiveMission.StoryStepIndex));

            Assert.Equal(new[] { 1, 2, 2, 0 }, steps);
            Assert.Equal(2, text.Split('\n').Count(l => l.TrimEnd() == "[window] MainMenuWindow opened"));
        }

        [Fact]
        public void SteamStatsThatALoadChangesAreRefreshedFromTheLoadedGame()
        {
            var crewSizes = new List<int>();
            HostGame.Run(HostGame.NewCareer + Save + "#probe\n" + Load + "wait 1\n#probe\nquit\n", _ =>
            {
                var stats = HostGame.Model<SteamStatsAndAchievements>();
                crewSizes.Add(stats.CurrentCrewSize);
                stats.CurrentCrewSize = -1;
            });

            Assert.Equal(crewSizes[0], crewSizes[1]);
        }
    }
}
