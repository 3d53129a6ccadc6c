/*
 * Drives the program through typed scripts for a new career and for the tutorial. Each test then
 * checks two things: the game models read inside the callback passed to HostGame.Run, and the log
 * the run printed. The callback captures values into locals, and these are asserted only after the
 * run returns. The locals start at values the asserts reject, so a probe that never ran fails the
 * test. Log checks cut the output with After or Substring, so a message counts only if it follows
 * the step that should cause it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sellaro.DeadliestCatch.GameData.Calendar;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using Sellaro.DeadliestCatch.Gameplay.Story;
using Sellaro.DeadliestCatch.Gameplay.Vessel;
using Sellaro.DeadliestCatch.Structure;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests.Host
{
    /// <summary>
    /// A new career and the tutorial, typed into the program from the main menu (values from data/Gameplay).
    /// </summary>
    public class HostNewGameTests
    {
        [Fact]
        public void ACareerStartsInTheHarbourWithTheTypedNamesTheStartingMoneyAndTheSeason()
        {
            // Each local starts at a value its assert rejects (null, 0, default, -1). A probe that
            // never runs therefore fails the test instead of passing it.
            string[] scenes = null;
            double money = 0;
            DateTime seasonStart = default;
            IParticipantInfo player = null;
            int menuWindows = -1;
            string text = HostGame.Run(HostGame.NewCareer + "#probe\nquit\n", _ =>
            {
                // Lists every loaded scene by name. The gameplay and harbour scenes must be there
                // and the menu scene gone.
                scenes = Enumerable.Range(0, SceneManager.sceneCount).Select(i => SceneManager.GetSceneAt(i).name).ToArray();
                // Passing true also counts inactive objects, so a count of 0 means no
                // CareerModeWindow remains at all, not just that it is hidden.
                menuWindows = UnityEngine.Object.FindObjectsOfType<CareerModeWindow>(true).Length;
                money = HostGame.Model<Game>().Money.TotalUnitedStatesDollars;
                var season = HostGame.Model<ISeasonInfo>();
                // With no running season the start stays default, which fails the exact date
                // check.
                seasonStart = season.IsRunning ? season.StartDateTime : default;
                // Participant 0 is read as the player. An empty list leaves null, which makes the
                // compared tuple (null, null).
                player = season.Participants.Count > 0 ? season.Participants[0] : null;
            });

            Assert.Subset(scenes.ToHashSet(), new[] { "02-Gameplay", "04-DutchHarbor" }.ToHashSet());
            Assert.DoesNotContain("01-Menu", scenes);
            Assert.Equal(25000, money);
            Assert.Equal(new DateTime(2021, 10, 15, 6, 0, 0), seasonStart);
            Assert.Equal(("Ahab", "Pequod"), (player?.Captain, player?.Vessel));
            Assert.Equal(0, menuWindows);
            // Only output after the harbour scene load is searched, so the loading screen must
            // hide after arrival. If the load line is missing, IndexOf gives -1 and Substring
            // throws.
            Assert.Contains("[panel] LoadingScreenPanel hidden", text.Substring(text.IndexOf("[scene] 04-DutchHarbor loaded", StringComparison.Ordinal)));
        }

        [Fact]
        public void TheTutorialUsesItsSettingsStartsNoSeasonAndShowsItsFirstStep()
        {
            // season starts true, so the check that no season runs passes only if the probe
            // overwrote it.
            bool tutorial = false, season = true;
            (double, int, double) settings = default;
            string text = HostGame.Run("wait 10\nclick NewGame\nclick Tutorial\nclick Confirm\nwait 5\n#probe\ntext StoryMissionPanel\nquit\n", _ =>
            {
                tutorial = HostGame.Model<InitialValues>().IsTutorial;
                season = HostGame.Model<ISeasonInfo>().IsRunning;
                // Money, crew cap and fuel are read into one tuple so that a single assert
                // compares all three.
                settings = (HostGame.Model<Game>().Money.TotalUnitedStatesDollars, HostGame.Model<Crew>().MaximumCrewSize,
                    HostGame.Model<FuelTank>().CurrentVolume.TotalLiters);
            });

            Assert.True(tutorial);
            Assert.False(season);
            Assert.Equal((15000, 2, 5000), settings);
            Assert.Contains("[panel] StoryMissionPanel shown", text);
            // The echoed command followed directly by this indented line shows that the panel's
            // text opens with the first step.
            Assert.Contains("> text StoryMissionPanel\n  Read the information\n", text);
        }

        [Fact]
        public void TheTutorialsInformationWindowClosesByItsButtonShownAfterAWhileAndTheStepCompletes()
        {
            var steps = new List<int>();
            // Two probes, one before and one after the Skip click, record the mission step index
            // on each side of closing the information window.
            string text = HostGame.Run("wait 10\nclick NewGame\nclick Tutorial\nclick Confirm\nwait 5\n#probe\nclick Skip\nwait 1\n#probe\nquit\n",
                _ => steps.Add(HostGame.Model<StoryJournal>().ActiveMission.StoryStepIndex));

            // Index 0 before the skip and 1 after shows that the skip completed exactly the first
            // step.
            Assert.Equal(new[] { 0, 1 }, steps);
            Assert.Contains("[window] StoryInformationWindow closed", text.After("click Skip"));
        }

        [Fact]
        public void TheTutorialsStepsCanEachBeDoneAsAskedUpToTheFullTank()
        {
            // After skipping the information window, the script fills a shop basket and buys it,
            // then buys a full tank at the gas station.
            string text = HostGame.Run("wait 10\nclick NewGame\nclick Tutorial\nclick Confirm\nwait 5\nclick Skip\nwait 1\nuse Shop\nwait 1\n"
                + "click $500\nset ShopAmount 2\nclick AddToBasket\nclick $50\nset ShopAmount 2\nclick AddToBasket\nclick $20\nclick AddToBasket\nclick BuyBasket\nwait 1\n"
                + "use GasStation\nwait 1\nset FuelSlider 1\nclick BuyFuel\nwait 1\nquit\n");

            // Counts the lines ending in " - task completed" between a typed line and the next
            // prompt. A step completed by a different command lands in that command's slice
            // instead.
            int Completed(string line) => text.After(line).Split('\n').Count(l => l.EndsWith(" - task completed"));
            // Expected: one task completed by the skip, three by the basket purchase and one by
            // the fuel purchase.
            Assert.Equal((1, 3, 1), (Completed("click Skip"), Completed("click BuyBasket"), Completed("click BuyFuel")));
        }
    }
}
