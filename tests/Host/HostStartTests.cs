using System;
using System.IO;
using Xunit;

namespace Tests.Host
{
    public class HostStartTests
    {
        /// <summary>
        /// Starts the program as the README does, with typed input, and reads what it prints.
        /// </summary>
        [Fact]
        public void TheStartReachesTheMainMenuAndASettingsClickOpensItsWindow()
        {
            string folder = Path.Combine(Path.GetTempPath(), "host-start-" + Guid.NewGuid().ToString("N"));
            Stubs.Engine.AppSettings.PersistentDataPath = folder;
            TextReader input = Console.In;
            TextWriter output = Console.Out;
            var printed = new StringWriter();
            try
            {
                Console.SetIn(new StringReader("wait 10\nclick MainMenuWindowPresenter OnSettingsClicked\nquit\n"));
                Console.SetOut(printed);
                global::Host.Program.Main();
            }
            finally
            {
                Console.SetIn(input);
                Console.SetOut(output);
                Stubs.Engine.AppSettings.PersistentDataPath = null;
                Directory.Delete(folder, true);
            }

            string text = printed.ToString();
            int splash = text.IndexOf("[panel] StudioSplashScreen shown", StringComparison.Ordinal);
            int menu = text.IndexOf("[window] MainMenuWindow opened", StringComparison.Ordinal);
            Assert.True(splash >= 0 && menu > splash, text);
            Assert.True(text.IndexOf("[window] GameSettingsWindow opened", StringComparison.Ordinal) > menu, text);
        }
    }
}
