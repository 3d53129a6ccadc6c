/*
 * Runs new careers and the tutorial in the harbour through HostGame.Run and checks the world
 * systems. These include weather, rival fishing, the tablet, tutorial steps, Steam stats, the
 * season's end, and crew and workflows across saves. Probe callbacks often act as well as read:
 * they move game time, add cargo, issue fines, hire and fire. This lets a test reach a state the
 * typed script alone doesn't. Many tests use the shared Save and Load scripts and compare a probe
 * taken before the save with one taken after the load. Several tests count the probe calls to tell
 * the first one from later ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sellaro.DeadliestCatch.GameData.Calendar;
using Sellaro.DeadliestCatch.GameData.CareerMode;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.GameData.Violations;
using Sellaro.DeadliestCatch.Gameplay.Crab;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using Sellaro.DeadliestCatch.Gameplay.Services;
using Sellaro.DeadliestCatch.Gameplay.Ship;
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
        /// <summary>
        /// Saves a new slot named World from the pause menu and resumes. Load picks the slot by
        /// that same name, so the two names must match.
        /// </summary>
        private const string Save = "press Pause\nwait 1\nclick Save\nset SaveNameInput World\nclick SaveNew\nclick Confirm\nwait 1\nclick Continue\nwait 1\n";
        private const string Load = "press Pause\nwait 1\nclick Load\nclick World\nclick LoadSave\nwait 5\n";
        /// <summary>
        /// Starts the tutorial by clicking inspector handlers on each window, one window after
        /// another, then waits 5 for it to open.
        /// </summary>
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
                // Ten seven-hour rests inside one probe move the clock on by 70 hours in total.
                for (int i = 0; i < 10; i++)
                {
                    Rest(7);
                }
            });

            // Keeps only the weather lines. The first, on arrival, must be the harbour sky set
            // instantly; at least one later line must be a change that is not instant.
            var skies = text.Split('\n').Where(l => l.StartsWith("[sky] weather", StringComparison.Ordinal)).ToList();
            Assert.EndsWith("harbour sky (instant)", skies[0].TrimEnd());
            Assert.Contains(skies.Skip(1), l => !l.Contains("(instant)"));
        }

        [Fact]
        public void RivalsFishThroughTheSeasonAndKeepTheirStandingsOverASaveAndLoad()
        {
            // 144 half-hour steps move the clock 72 hours before the standings are first read.
            const int HalfHours = 144;
            int rests = 0;
            var standings = new List<string>();
            // The script holds 146 probes: 144 repeated ones, one before Save and one after Load.
            // rests counts the calls so that the first 144 only move the clock.
            HostGame.Run(HostGame.NewCareer + string.Concat(Enumerable.Repeat("#probe\nwait 0.1\n", HalfHours)) + "#probe\n" + Save + Load
                + "#probe\nquit\n", _ =>
            {
                if (rests++ < HalfHours)
                {
                    HostGame.Model<IGameDateTimeManagement>().Current += TimeSpan.FromMinutes(30);
                    return;
                }
                IParticipants participants = HostGame.Model<ISeasonInfo>().Participants;
                // Participants 1 to 3 are read as the rivals. Each becomes vessel, kilograms and
                // dollars rounded to whole units, so the strings before and after compare exactly.
                standings.Add(string.Join("; ", Enumerable.Range(1, 3).Select(id => participants[id])
                    .Select(p => $"{p.Vessel} {p.CaughtCrabsMass.TotalKilograms:F0} kg {p.EarnedMoney.TotalUnitedStatesDollars:F0} $")));
            });

            // The standings must include the third rival's vessel, printed as this key string.
            Assert.Contains("PARTICIPANTS/PARTICIPANT_03_VESSEL_NAME", standings[0]);
            // Fails only if all three rivals show 0 kg and 0 $. At least one of them must have
            // fished in the 72 hours.
            Assert.DoesNotMatch("^([^;]* 0 kg 0 \\$(; )?){3}$", standings[0]);
            // The standings read after the load must equal the ones read before the save.
            Assert.Equal(standings[0], standings[1]);
        }

        [Fact]
        public void TheGuidebookKeyOpensTheTabletOnHomeItsShortcutsOpenTheirScreensAndCancelClosesIt()
        {
            var screens = new List<string>();
            // Each app click is followed by a probe and a Back, so each screen is read and then
            // left before the next shortcut.
            string apps = string.Concat(new[] { "CrewApp", "InventoryApp", "FinesApp", "UpgradesApp", "SkillsApp", "LeaderboardsApp" }
                .Select(app => $"click {app}\n#probe\nclick Back\n"));
            string text = HostGame.Run(HostGame.NewCareer + "press OpenGuidebook\nwait 1\n#probe\n" + apps + "press UICancel\nwait 1\nquit\n",
                _ => screens.Add(string.Join(",", UnityEngine.Object.FindObjectOfType<TabletWindow>().GetComponentsInChildren<Sellaro.DeadliestCatch.UserInterface.Windows.Tablet.TabletScreenComponent>()
                    .Select(s => s.ScreenType))));

            Assert.Equal(new[] { "Home", "Crew", "Inventory", "Fines", "Upgrades", "CaptainSkills", "Leaderboards" }, screens);
            // The search starts where the tablet opened, so both the close and the absence of
            // exceptions are checked only from that point on.
            string tablet = text.Substring(text.IndexOf("[window] TabletWindow opened", StringComparison.Ordinal));
            Assert.Contains("[window] TabletWindow closed", tablet);
            Assert.DoesNotContain("[Exception]", tablet);
        }

        [Fact]
        public void TutorialStepsCompleteFromPlayAndSkipsAreSavedAndLoadedAndTheMissionsEndReturnsToTheMenu()
        {
            var steps = new List<int>();
            // Probes come after closing the information window, after the first skip, after the
            // load, and after the tutorial is started again once the mission ended.
            string text = HostGame.Run("wait 10\n" + Tutorial + "click StoryInformationWindow Inspector_Close\nwait 1\n#probe\npress SkipTutorial\nwait 1\n#probe\n"
                + Save + Load + "#probe\npress SkipTutorial\nwait 5\n" + Tutorial + "#probe\nquit\n",
                _ => steps.Add(HostGame.Model<StoryJournal>().ActiveMission.StoryStepIndex));

            // Step 1 after closing, 2 after one skip, 2 again after the load, then 0 once the
            // tutorial starts over.
            Assert.Equal(new[] { 1, 2, 2, 0 }, steps);
            // Exactly two openings of the main menu: the first one, and the one the mission's end
            // returns to.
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
                // The stat is spoiled right after it is read. The second probe sees the crew size
                // only if the load writes it back; otherwise crewSizes[1] would be -1.
                stats.CurrentCrewSize = -1;
            });

            Assert.Equal(crewSizes[0], crewSizes[1]);
        }

        [Fact]
        public void TheFinesOfficeFinishesTheSeasonWithItsSummaryAndTheNextSeasonStartsAYearOn()
        {
            var states = new List<(int Year, int Crabs, double Unpaid, int Crew, int Seasons)>();
            string text = HostGame.Run(HostGame.NewCareer + "use RecruitmentOffice\nwait 1\nclick Hire\nwait 1\nclick Confirm\nclick CloseRecruitment\nwait 1\n#probe\n"
                + "use FinesOffice\nwait 1\nclick FinishSeason\nwait 1\nclick Confirm\nwait 1\n#probe\ntext SeasonSummaryWindow\nclick NextSeason\nwait 10\n#probe\nquit\n", _ =>
            {
                // On the first probe only, a 2 kg crab goes into the hold and a $100 towing fine
                // is issued, giving the season's end something to clear.
                if (states.Count == 0)
                {
                    HostGame.Model<CargoHold>().Add(new Crab { IsAlive = true, IsGenderCorrect = true, IsMaturityCorrect = true, Mass = Mass.FromKilograms(2) });
                    HostGame.Model<IFinesService>().IssueTicket(ViolationType.TowingServices, Currency.FromUnitedStatesDollars(100));
                }
                // Reads year, crabs in the hold, unpaid fines, crew size and seasons played at
                // three probes: after hiring, after finishing the season, and in the next season.
                states.Add((HostGame.Model<IGameDateTimeInfo>().Current.Year, ((ICrabCargoHold)HostGame.Model<CargoHold>()).Crabs.Count,
                    HostGame.Model<IFinesService>().TotalUnpaidAmount.TotalUnitedStatesDollars, HostGame.Model<Crew>().CurrentCrewSize, HostGame.Model<Career>().SeasonsPlayed));
            });

            // After hiring: 1 crab, $100 unpaid, 1 crewman, no seasons played.
            Assert.Equal((1, 100d, 1, 0), (states[0].Crabs, states[0].Unpaid, states[0].Crew, states[0].Seasons));
            // Finishing the season keeps the year, empties the hold, clears the fines, lets the
            // crew go and counts one season.
            Assert.Equal((states[0].Year, 0, 0d, 0, 1), states[1]);
            // The next season is one year later, and the season count is still one.
            Assert.Equal((states[0].Year + 1, 1), (states[2].Year, states[2].Seasons));
            string summary = text.After("text SeasonSummaryWindow");
            // Each checked line is indented as the text command prints it. The summary must name
            // both captains and show a 4.
            Assert.All(new[] { "  Capt. Ahab\n", "  Capt. Bo Lindqvist\n", "  4\n" }, line => Assert.Contains(line, summary));
            Assert.Contains("[window] NewSeasonWindow opened", text.Substring(text.IndexOf("> click NextSeason", StringComparison.Ordinal)));
        }

        [Fact]
        public void FinishingTheSeasonAfterARestAndALoadSailsTheLoadedRivalsUpToItsEnd()
        {
            var catches = new List<double>();
            var recruits = new List<List<CrewmanRuntimePreset>>();
            double poorest = 0;
            // Probes come after a 24-hour rest, after the load, after the season finishes, and in
            // the next season.
            string text = HostGame.Run(HostGame.NewCareer + "press RestTime\nwait 1\nset RestHours 24\nclick Rest\nwait 3\n#probe\n" + Save + Load + "#probe\n"
                + "use FinesOffice\nwait 1\nclick FinishSeason\nclick Confirm\nwait 2\n#probe\nclick NextSeason\nwait 10\n#probe\nquit\n", _ =>
            {
                // The recruits on offer before the save, after the load, at the season's end and in the next season.
                recruits.Add(HostGame.Model<RecruitmentOffice>().GetAvailableCrewmen().ToList());
                // The first and fourth probes only record the recruits on offer. The middle two
                // also read the rivals' catch.
                if (recruits.Count is 1 or 4) return;
                // The rivals' catch (and the poorest one's money) in the running season, then in the finished season's record.
                IEnumerable<IParticipantInfo> rivals = catches.Count == 0 ? Enumerable.Range(1, 3).Select(id => HostGame.Model<ISeasonInfo>().Participants[id])
                    : HostGame.Model<Career>().GetMemento(0).Participants.Where(p => p.Identifier != 0);
                catches.Add(rivals.Sum(p => p.CaughtCrabsMass.TotalKilograms));
                poorest = rivals.Min(p => p.EarnedMoney.TotalUnitedStatesDollars);
            });

            Assert.Contains("[window] SeasonSummaryWindow opened", text.After("wait 2"));
            // Finishing the season must have sailed the rivals on, adding more than 100 kg to
            // their combined catch since the load.
            Assert.True(catches[1] > catches[0] + 100, string.Join(" kg, ", catches));
            // A season's towing fines ($1000 a tow, $100 a km) cost a rival thousands of dollars, not millions.
            Assert.True(poorest > -1_000_000, $"{poorest:F0} $");
            // The offers after the load must have the same names, in the same order, as those
            // before the save.
            Assert.Equal(recruits[0].Select(r => r.FullName), recruits[1].Select(r => r.FullName));
            // None of the next season's offers may be one of the offers from this season.
            Assert.Empty(recruits[3].Intersect(recruits[1]));
        }

        [Fact]
        public void SalesAndHiresInTheHarbourCountIntoTheStoredSteamStats()
        {
            var stored = new List<float>();
            float earned = -1;
            HostGame.Run(HostGame.NewCareer + "#probe\nuse ProcessingFactory\nwait 1\nclick SellCrabs\nwait 1\nclick CloseProcessingFactory\nwait 1\n"
                + "use RecruitmentOffice\nwait 1\nclick Hire\nwait 1\nclick Confirm\nclick CloseRecruitment\nwait 6\n#probe\nquit\n", folder =>
            {
                // earned starts at -1, so only the first probe takes the baseline total and puts a
                // 2 kg crab in the hold for the factory sale.
                if (earned < 0)
                {
                    earned = HostGame.Model<SteamStatsAndAchievements>().TotalEarnedMoney;
                    HostGame.Model<CargoHold>().Add(new Crab { IsAlive = true, IsGenderCorrect = true, IsMaturityCorrect = true, Mass = Mass.FromKilograms(2) });
                    return;
                }
                // Reads playerprefs.json from the run's data folder and merges its Ints and Floats
                // sections. Keys starting with SteamStats/ are indexed by their third
                // slash-separated part.
                using var prefs = System.Text.Json.JsonDocument.Parse(System.IO.File.ReadAllText(System.IO.Path.Combine(folder, "playerprefs.json")));
                var stats = prefs.RootElement.GetProperty("Ints").EnumerateObject().Concat(prefs.RootElement.GetProperty("Floats").EnumerateObject())
                    .Where(p => p.Name.StartsWith("SteamStats/", StringComparison.Ordinal)).ToDictionary(p => p.Name.Split('/')[2], p => p.Value.GetSingle());
                // Stores the money earned since the baseline, rounded to two places, then the
                // correct-crabs flag and the crew size.
                stored.AddRange(new[] { MathF.Round(stats["TotalEarnedMoney"] - earned, 2), stats["HasSoldOnlyCorrectCrabs"], stats["CurrentCrewSize"] });
            });

            // Expected: ten times the crab's mass in pounds, which for 2 kg gives about 44.09,
            // then a flag of 1 and a crew of 1.
            Assert.Equal(new[] { MathF.Round(10 * (float)Mass.FromKilograms(2).TotalPounds, 2), 1, 1 }, stored);
        }

        [Fact]
        public void AtSeaWithNoCrewTheWorkflowChosenBeforeTheSaveIsTheOneTheLoadRestores()
        {
            var workflows = new List<Workflows>();
            // Pot throwing is chosen before the save and pot catching after it. Probes just before
            // and just after the load record the current workflow.
            HostGame.Run(HostGame.NewCareer + VesselJobsTests.TravelTo(8) + "press ManageCrew\nwait 1\nclick PotThrowingWorkflow\npress UICancel\nwait 2\n" + Save
                + "press ManageCrew\nwait 1\nclick PotCatchingWorkflow\npress UICancel\nwait 2\n#probe\n" + Load + "#probe\nquit\n",
                _ => workflows.Add(HostGame.Model<WorkflowManagement>().CurrentWorkflow));

            // Pot catching before the load, then pot throwing once the saved choice is restored.
            Assert.Equal(new[] { Workflows.PotCatching, Workflows.PotThrowing }, workflows);
        }

        /// <summary>
        /// Three crewmen of one preset, hired as the recruitment office would (it offers each preset once a season); the
        /// second is fired, the first is set to sorting and the third to moving pots to the launcher, and a load brings
        /// back the first and the third, each with his own chore.
        /// </summary>
        [Fact]
        public void CrewmenSharingAPresetComeBackFromALoadWithoutTheFiredOneAndEachWithHisOwnChore()
        {
            var names = new List<string>();
            string loaded = null;
            // The last argument rewrites typed drag lines, putting the first or third hire's name
            // in place of First or Third. The names exist by then because the first probe comes
            // before those lines.
            HostGame.Run(HostGame.NewCareer + "#probe\n" + VesselJobsTests.TravelTo(8) + "press ManageCrew\nwait 1\ndrag First onto Sorting\ndrag Third onto Move pot to launcher\npress UICancel\nwait 1\n"
                + Save + Load + "#probe\nquit\n", _ =>
            {
                if (names.Count == 0)
                {
                    // All three hires use the first offer's preset with three different name
                    // presets, so they share a preset but not a name.
                    List<CrewmanRuntimePreset> offers = HostGame.Model<RecruitmentOffice>().GetAvailableCrewmen();
                    for (int i = 0; i < 3; i++)
                    {
                        HostGame.Model<CrewmenManagement>().Hire(new CrewmanRuntimePreset(offers[0].Preset, offers[i].NamePreset));
                        names.Add(offers[i].FullName);
                    }
                    // Crewmen[1], the second hire, is fired before any drag runs.
                    HostGame.Model<CrewmenManagement>().Fire(HostGame.Model<Crew>().Crewmen[1]);
                    return;
                }
                // Joins three parts with semicolons: the remaining crew, the sorting assignee and
                // the assignee who moves pots to the launcher.
                loaded = string.Join(", ", HostGame.Model<Crew>().Crewmen.Select(c => c.FullName)) + "; "
                    + HostGame.Model<OtherAssignmentsManagement>()._Assignments.Single(a => a.Type == Assignments.CrabsSorting).AssignedCrewman?.FullName + "; "
                    + HostGame.Model<WorkflowManagement>()._PotThrowingFlow._MoveCrabPotTowardLauncher.AssignedCrewman?.FullName;
            }, line => line.StartsWith("drag First ") ? line.Replace("First", names[0]) : line.StartsWith("drag Third ") ? line.Replace("Third", names[2]) : line);

            // The first and third hires come back, each still assigned the chore dragged onto him.
            Assert.Equal($"{names[0]}, {names[2]}; {names[0]}; {names[2]}", loaded);
        }

        [Fact]
        public void OnTheVesselTheManageCrewKeyOpensTheTabletAndAWorkflowCanBeSwitched()
        {
            var workflows = new List<Workflows>();
            string text = HostGame.Run(HostGame.NewCareer + "#probe\nwait 10\npress ManageCrew\nwait 1\nclick RestingWorkflow\nwait 1\n#probe\npress UICancel\nwait 1\nquit\n", _ =>
            {
                workflows.Add(HostGame.Model<WorkflowManagement>().CurrentWorkflow);
                if (workflows.Count == 1)
                {
                    // The first probe loads the crab vessel scene directly. The script then waits
                    // 10 before pressing ManageCrew.
                    Zenject.ProjectContext.Instance.Container.Resolve<Sellaro.DeadliestCatch.Systems.SceneLoading.DeadliestCatchSceneManager>().LoadCrabVessel();
                }
            });

            Assert.Equal(Workflows.Resting, workflows[1]);
            string vessel = text.Substring(text.IndexOf("[scene] 03-CrabVessel loaded", StringComparison.Ordinal));
            // On the vessel, the key must switch the game state from character movement to the
            // tablet.
            Assert.Contains("[GameState] Change state from CharacterMovement to TabletState.", vessel);
            Assert.Contains("[window] TabletWindow closed", vessel);
        }
    }
}
