/*
 * Types pause, quit, save, load and continue scripts into the program from a new career. It checks
 * the time scale, the loaded scenes, the save files in the run's data folder, and the money and
 * date a load restores. ReadAndSpend is the shared probe: it records the date and money while the
 * gameplay scene is loaded, then spends $100. A later load that gives the saved money back
 * therefore shows that the state came from the save. AssertAsSaved compares two such readings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Sellaro.DeadliestCatch.GameData.Calendar;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.Structure;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests.Host
{
    /// <summary>
    /// Pause, quit, save, load and continue, typed into the program from a new career in the harbour.
    /// </summary>
    public class HostGameTests
    {
        private const string Pause = "press Pause\nwait 1\n";
        // Saves as "Alpha" (the probe sees the state saved), then lets the clock run on.
        private const string SaveNew = Pause + "click Save\nset SaveNameInput Alpha\nclick SaveNew\nclick Confirm\nwait 1\n#probe\nclick Continue\nwait 60\n";
        /// <summary>
        /// Quits through the pause menu, confirms, and waits five seconds for the main menu.
        /// </summary>
        private const string QuitToMenu = Pause + "click Quit\nclick Confirm\nwait 5\n";

        /// <summary>
        /// Counts lines equal to the given one once trailing whitespace is trimmed.
        /// </summary>
        private static int Count(string text, string line) => text.Split('\n').Count(l => l.TrimEnd() == line);

        /// <summary>
        /// Searches the folder and all of its subfolders.
        /// </summary>
        private static string[] Files(string folder, string pattern) => Directory.GetFiles(folder, pattern, SearchOption.AllDirectories);

        /// <summary>
        /// In the harbour: the date and money, and money spent after they are read; false elsewhere.
        /// </summary>
        /// <summary>
        /// The money as saved, the date as saved give or take the game minute the loading took (the clock ran on for
        /// more than that after saving).
        /// </summary>
        private static void AssertAsSaved((DateTime Date, double Money) saved, (DateTime Date, double Money) loaded)
        {
            // Money must match exactly, so the $100 spent after the reading must have been undone
            // by the load.
            Assert.Equal(saved.Money, loaded.Money);
            // The loaded date may be up to one game minute after the saved one, and never before
            // it.
            Assert.InRange(loaded.Date - saved.Date, TimeSpan.Zero, TimeSpan.FromMinutes(1));
        }

        private static bool ReadAndSpend(List<(DateTime, double)> states)
        {
            // Model returns null when the gameplay scene is not loaded, as in the main menu;
            // nothing is read or spent then.
            if (!(HostGame.Model<Game>() is Game game))
            {
                return false;
            }
            states.Add((HostGame.Model<IGameDateTimeInfo>().Current, game.Money.TotalUnitedStatesDollars));
            // Spent after the reading, so the running amount differs from the saved one.
            game.Money -= new Currency(100);
            return true;
        }

        [Fact]
        public void PauseStopsGameTimeAndContinueOrCancelResumes()
        {
            var scales = new List<float>();
            string text = HostGame.Run(HostGame.NewCareer + Pause + "#probe\nclick Continue\nwait 1\n#probe\n" + Pause + "#probe\npress UICancel\nwait 1\n#probe\nquit\n",
                _ => scales.Add(Time.timeScale));

            // Pausing gives a time scale of 0, and both Continue and UICancel bring it back to 1.
            Assert.Equal(new[] { 0f, 1f, 0f, 1f }, scales);
            Assert.Equal(2, Count(text, "[window] PauseMenu closed"));
        }

        [Fact]
        public void QuitToMenuUnloadsTheGameAndANewCareerStartsAgain()
        {
            var loaded = new List<bool>();
            string text = HostGame.Run(HostGame.NewCareer + QuitToMenu + "#probe\n" + HostGame.Career + "#probe\nquit\n",
                _ => loaded.Add(SceneManager.GetSceneByName("02-Gameplay").isLoaded && SceneManager.GetSceneByName("04-DutchHarbor").isLoaded));

            // After quitting, the scenes are unloaded; the second career loads both again.
            Assert.Equal(new[] { false, true }, loaded);
            Assert.Equal(2, Count(text, "[window] MainMenuWindow opened"));
            // No exception is logged from the quit onwards.
            Assert.DoesNotContain("[Exception]", text.Substring(text.IndexOf("> click Quit", StringComparison.Ordinal)));
        }

        [Fact]
        public void SaveWritesTheHeaderAndDataAndSavingOverUpdatesThem()
        {
            var headers = new List<string>();
            var data = new List<byte[]>();
            // Probes after the first save and after saving over it; each probe adds every header
            // and data file it finds.
            HostGame.Run(HostGame.NewCareer + SaveNew + Pause + "click Save\nclick Ahab\nclick Overwrite\nclick Confirm\nclick Confirm\nwait 1\n#probe\nquit\n", folder =>
            {
                headers.AddRange(Files(folder, "*.hdc").Select(File.ReadAllText));
                data.AddRange(Files(folder, "*.ddc").Select(File.ReadAllBytes));
            });

            // One file of each kind at each probe, so saving over keeps a single save.
            Assert.Equal(2, headers.Count);
            // The first header holds the save name, a game time as hh:mm, and the captain name
            // typed in Career.
            Assert.Matches("\"Name\":\"Alpha\".*\"GameTime\":\"\\d\\d:\\d\\d\".*\"Captain\":\"Ahab\"", headers[0]);
            Assert.Equal(2, data.Count);
            // The data differ because the clock ran on through SaveNew's "wait 60" before the
            // overwrite.
            Assert.NotEqual(data[0], data[1]);
        }

        [Fact]
        public void LoadFromPauseAndFromMenuGivesTheSavedStateBackAndDeleteRemovesTheSave()
        {
            var states = new List<(DateTime, double)>();
            var files = new List<int>();
            // Selects the Alpha save, loads it, and probes after five seconds.
            const string Load = "click Alpha\nclick LoadSave\nwait 5\n#probe\n";
            string text = HostGame.Run(HostGame.NewCareer + SaveNew + Pause + "click Load\n" + Load + QuitToMenu + "click LoadGame\n" + Load
                + QuitToMenu + "click LoadGame\nclick Alpha\nclick DeleteSave\n#probe\nquit\n", folder =>
            {
                // Counts header and data files together.
                files.Add(Files(folder, "*.?dc").Length);
                ReadAndSpend(states);
            });

            // The probe after the delete runs in the menu, where ReadAndSpend records nothing.
            Assert.Equal(3, states.Count);
            AssertAsSaved(states[0], states[1]);
            AssertAsSaved(states[0], states[2]);
            // One header and one data file remain until the delete removes both.
            Assert.Equal(new[] { 2, 2, 2, 0 }, files);
            // The harbour is loaded by the new career and by each of the two loads.
            Assert.Equal(3, Count(text, "[scene] 04-DutchHarbor loaded"));
        }

        [Fact]
        public void ContinueLoadsTheNewestSave()
        {
            var states = new List<(DateTime, double)>();
            HostGame.Run(HostGame.NewCareer + SaveNew + QuitToMenu + "#probe\nclick Continue\nwait 5\n#probe\nquit\n", folder =>
            {
                // Only the probe in the menu after quitting falls outside the harbour.
                if (!ReadAndSpend(states))
                {
                    // An older save beside it, without data: loading that one fails.
                    string header = Files(folder, "*.hdc").Single();
                    // Writes a header named Older, with its date set far back and no data file
                    // beside it.
                    File.WriteAllText(header.Replace("Alpha", "Older"), Regex.Replace(File.ReadAllText(header), "\"Date\":\"[^\"]*\"", "\"Date\":\"01/01/2000 00:00\"").Replace("Alpha", "Older"));
                }
            });

            Assert.Equal(2, states.Count);
            // Continue picked Alpha, the newest save, and its state came back.
            AssertAsSaved(states[0], states[1]);
        }

        [Fact]
        public void ContinueLoadsTheLaterOfTwoSavesMadeInOneMinute()
        {
            var states = new List<(DateTime, double)>();
            // The probes follow the Alpha save, the Beta save, and the continue.
            HostGame.Run(HostGame.NewCareer + SaveNew + SaveNew.Replace("Alpha", "Beta") + QuitToMenu + "click Continue\nwait 5\n#probe\nquit\n", _ => ReadAndSpend(states));

            Assert.Equal(3, states.Count);
            // The continue restored Beta, the second save.
            AssertAsSaved(states[1], states[2]);
        }
    }
}
