/*
 * Handles the main menu buttons. Every button except Continue signals a message through the
 * message dispatcher: one opens another window (credits, game mode, load, settings, bug reporter),
 * one shows or hides the coming-soon tooltip, and Quit shows a message box. Continue loads the
 * newest save directly. Quit's confirmation box calls CloseApplication on confirm.
 */
using System.Linq;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Shared.GeneralMessages;
using Sellaro.DeadliestCatch.UserInterface.External;
using Sellaro.Messages;
using MessageBox = Sellaro.DeadliestCatch.UserInterface.External.Messages.ShowMessageBox;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    public class MainMenuWindow : Window,IMessageSender
    {
        private const string _Exit = "UI/UI_MENU_BUTTON_EXIT_GAME";
        private const string _Message = "UI/UI_LEAVE_GAME_CONFIRMATION_WINDOW_TEXT";
        private const string _Confirm = "UI/UI_BUTTON_ACCEPT";
        private const string _Cancel = "UI/UI_BUTTON_CANCEL";

        [Zenject.Inject] private Systems.SaveSystem.SaveSystem _SaveSystem;

        [UsedImplicitly]
        public virtual void Inspector_Credits()
        {
            // Credits allocates and signals its message directly with an explicit extra argument,
            // whereas the other buttons use the Signal extension.
            MessageDispatcher.Signal<CreditsMenuWindow.ShowMessage>(MessageDispatcher.Allocate<CreditsMenuWindow.ShowMessage>(), this, 0f);
        }

        [UsedImplicitly]
        public virtual void Inspector_Continue()
        {
            // The newest save by its header's date (to the minute); the headers come in write order, so of one
            // minute's saves the one written last.
            Systems.SaveSystem.SaveSystem.Header newest = _SaveSystem.Headers.OrderBy(h => System.DateTime.Parse(h.Date, System.Globalization.CultureInfo.InvariantCulture)).LastOrDefault();
            // With no saves, LastOrDefault yields null and nothing loads; a header date that
            // DateTime.Parse cannot read under the invariant culture throws FormatException before
            // this point.
            if (newest != null)
            {
                _SaveSystem.Load(newest);
            }
        }

        [UsedImplicitly]
        public virtual void Inspector_NewGame()
        {
            this.Signal<GameModeWindow.ShowMessage>();
        }

        [UsedImplicitly]
        public virtual void Inspector_Load()
        {
            this.Signal<LoadGameWindow.ShowMessage>();
        }
        
        [UsedImplicitly]
        public virtual void Inspector_Settings()
        {
            this.Signal<GameSettingsWindow.ShowMessage>();
        }
        
        [UsedImplicitly]
        public virtual void Inspector_Quit()
        {
            MessageBox messageBox = MessageDispatcher.Allocate<MessageBox>();
            // The cancel action is an empty lambda rather than null because MessageBoxWindow shows
            // its cancel button only when both the cancel callback and the cancel label key are
            // set.
            messageBox.Properties = new MessageBoxProperties(_Exit,_Message,_Confirm, CloseApplication, _Cancel, () => { });
            this.Signal<MessageBox>(messageBox);
        }

        [UsedImplicitly]
        public virtual void Inspector_ReportBug()
        {
            this.Signal<GeneralMessages.ShowBugReporter>();
        }
        
        [UsedImplicitly]
        public void Inspector_ShowComingSoon()
        {
            External.Messages.ShowComingSoonTooltipPanel message = MessageDispatcher.Allocate<External.Messages.ShowComingSoonTooltipPanel>();
            message.Properties = new ComingSoonTooltipProperties(null);
            this.Signal(message);
        }
        
        [UsedImplicitly]
        public void Inspector_HideComingSoon()
        {
            this.Signal<External.Messages.HideComingSoonTooltipPanel>();
        }

        private void CloseApplication()
        {
            // Application.Quit has no effect inside the Unity editor.
            UnityEngine.Application.Quit();
        }
    }
}
