/*
 * Checks main menu features by typing commands through HostRun and reading the printed log.
 * HostRun.Run returns one output per input. Tests that pass two inputs run the program twice over
 * one data folder, so the second run shows what the first one stored. After cuts out what follows
 * a typed line up to the next prompt, which ties each expected message to the command that caused
 * it.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace Tests.Host
{
    /// <summary>
    /// The main menu's jobs, typed into the program as a user would (see the README's commands).
    /// </summary>
    public class MainMenuTests
    {
        [Fact]
        public void TheCreditsScrollTheirEntriesThenClose()
        {
            // The wait 8 gives the credits time to finish, and their close must be printed after
            // that wait.
            string run = HostRun.Run("click Credits\nwait 1\ntext CreditsMenuWindow\nwait 8\n")[0];
            Assert.Contains("[window] CreditsMenuWindow opened", run.After("click Credits"));
            Assert.Contains("Everyone who played", run.After("text CreditsMenuWindow"));
            Assert.Contains("[window] CreditsMenuWindow closed", run.After("wait 8"));
        }

        [Fact]
        public void ExitAsksAndOnlyAConfirmQuits()
        {
            // After matches the first "click Exit" and the first "wait 1", which follows Cancel.
            // The quit must therefore appear only after Confirm.
            string run = HostRun.Run("click Exit\nclick Cancel\nwait 1\nclick Exit\nclick Confirm\nwait 1\n")[0];
            Assert.Contains("[window] MessageBoxWindow opened", run.After("click Exit"));
            Assert.DoesNotContain("the game quit", run.After("wait 1"));
            Assert.Contains("[host] the game quit", run.After("click Confirm"));
        }

        [Fact]
        public void ABugReportSentWithADescriptionLeavesItsFileAndACancelledOneNone()
        {
            string[] reports = null;
            // The callback reads every file in BugReports before the folder is deleted. Only the
            // sent report may be there.
            HostRun.Run(folder => reports = Directory.GetFiles(Path.Combine(folder, "BugReports")).Select(File.ReadAllText).ToArray(),
                "key F8\nset Description The crab got away\nclick Send\nwait 1\nclick ReportBug\nclick Cancel\n");
            string report = Assert.Single(reports);
            Assert.Contains("The crab got away", report);
            // The report must carry the log line for the game state change into the main menu.
            Assert.Contains("Change state from None to MainMenu", report);
        }

        [Fact]
        public void TheChangelogListsItsEntry()
        {
            Assert.Contains("Build on .NET", HostRun.Run("text Changelog\n")[0].After("text Changelog"));
        }

        [Fact]
        public void ComingSoonShowsAndHides()
        {
            // Showing and hiding go through the main menu's inspector handlers, and each message
            // is checked after its own command.
            string run = HostRun.Run("click MainMenuWindow Inspector_ShowComingSoon\nclick MainMenuWindow Inspector_HideComingSoon\n")[0];
            Assert.Contains("[panel] ComingSoonTooltipPanel shown", run.After("click MainMenuWindow Inspector_ShowComingSoon"));
            Assert.Contains("[panel] ComingSoonTooltipPanel hidden", run.After("click MainMenuWindow Inspector_HideComingSoon"));
        }

        [Fact]
        public void ChangedSettingsApplyAndAreBackAfterARestartWhereResetDropsAnEdit()
        {
            // Run one changes three settings and closes. Run two restarts on the same folder,
            // moves the music slider to 10, resets it, then reads the values back.
            string[] runs = HostRun.Run(
                "click Settings\nset UseMetricToggle false\nclick AudioTabToggle\nset MusicVolumeSlider 35\nclick GraphicsTabToggle\nset QualityDropdown Fast\nclick Close\n",
                "click Settings\nclick AudioTabToggle\nset MusicVolumeSlider 10\nclick Reset\ntext MusicVolume\nclick GraphicsTabToggle\ntext Quality\nclick GameTabToggle\ntext UseMetric\n");
            Assert.Contains("System of measurement was changed to: Imperial", runs[0].After("set UseMetricToggle false"));
            // 35 rather than 10 shows that Reset dropped the unsaved edit and that the restart
            // kept the saved value.
            Assert.Equal("  Music volume\n  35\n", runs[1].After("text MusicVolume"));
            Assert.Equal("  Quality\n  Fast\n", runs[1].After("text Quality"));
            // The empty brackets show the metric toggle off, matching the switch to Imperial.
            Assert.Contains("UseMetricToggle [ ]", runs[1].After("text UseMetric"));
        }

        [Fact]
        public void ARebindIsBackAfterARestartAConflictAsksAndResetRestoresTheDefaults()
        {
            // Run one binds Flashlight to Mouse5 and Jump to Backspace with no clash. Run two then
            // moves Backspace to Flashlight, which clashes with Jump.
            string[] runs = HostRun.Run("click Settings\nclick ControlsTabToggle\nclick Flashlight\nkey Mouse5\nclick Jump\nkey Backspace\nclick Close\n",
                "click Settings\nclick ControlsTabToggle\ntext Bindings\nclick Flashlight\nkey Backspace\nclick Confirm\nwait 0.1\ntext ControlsTab\n" +
                "click ResetControls\nclick Confirm\nwait 0.1\ntext GameSettingsWindow\n");
            Assert.DoesNotContain("MessageBoxWindow opened", runs[0].After("key Backspace"));
            // The restarted run lists both saved bindings, with Mouse5 printed as Mouse Button 6.
            Assert.Contains("  Flashlight\n  Mouse Button 6\n  Jump\n  Backspace\n", runs[1].After("text Bindings"));
            Assert.Contains("[window] MessageBoxWindow opened", runs[1].After("key Backspace"));
            // Confirming the clash gives Backspace to Flashlight and leaves Jump unbound.
            Assert.Contains("  Flashlight\n  Backspace\n  Jump\n  (none)\n", runs[1].After("text ControlsTab"));
            // Resetting the controls restores F for Flashlight and Space for Jump.
            Assert.Contains("  Flashlight\n  F\n  Jump\n  Space\n", runs[1].After("text GameSettingsWindow"));
        }

        [Fact]
        public void TheChosenLanguageSwitchesTheTextsAndStaysAfterARestart()
        {
            // The second run only prints the main menu text, so German there shows the chosen
            // language was stored.
            string[] runs = HostRun.Run("click Settings\nset LanguageDropdown Deutsch\nwait 0.1\ntext GameTab\nclick Close\n", "text MainMenuWindow\n");
            Assert.Contains("Sprache", runs[0].After("text GameTab"));
            Assert.Contains("Einstellungen", runs[1].After("text MainMenuWindow"));
        }
    }
}
