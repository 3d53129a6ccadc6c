using System;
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
            string text = HostRun.Run("click MainMenuWindowPresenter OnSettingsClicked\nquit\n")[0];
            int splash = text.IndexOf("[panel] StudioSplashScreen shown", StringComparison.Ordinal);
            int menu = text.IndexOf("[window] MainMenuWindow opened", StringComparison.Ordinal);
            Assert.True(splash >= 0 && menu > splash, text);
            Assert.True(text.IndexOf("[window] GameSettingsWindow opened", StringComparison.Ordinal) > menu, text);
        }
    }
}
