/*
 * Pause menu window whose UI-bound handlers turn clicks into messages sent through this.Signal.
 * Continue asks for the pause window to be hidden, while save, load, settings and bug report each
 * ask for their own window or panel. Quitting opens a confirmation message box, and its confirm
 * action resets the cursor and loads the main menu through the injected scene manager. A "coming
 * soon" tooltip is shown and hidden by message, and it is also hidden whenever this component is
 * disabled.
 */
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Systems.SceneLoading;
using static Sellaro.DeadliestCatch.UserInterface.External.Messages;
using Sellaro.Messages;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
	public class PauseMenu : Window, IMessageSender
	{
        //--------------------------------------------------------------------------------------------------------------
        // [SERIALIZE FIELDS]
        //--------------------------------------------------------------------------------------------------------------
        // [EVENTS]
        //--------------------------------------------------------------------------------------------------------------
		// NONE
		//--------------------------------------------------------------------------------------------------------------
        // [DEFINITIONS]
        //--------------------------------------------------------------------------------------------------------------
        // [ENUMS]
        //--------------------------------------------------------------------------------------------------------------
		// NONE
		//--------------------------------------------------------------------------------------------------------------
        // [INJECTED FIELDS]
        //--------------------------------------------------------------------------------------------------------------
        [Inject] DeadliestCatchSceneManager _SceneManager;
        //--------------------------------------------------------------------------------------------------------------
        // [FIELDS]
        //--------------------------------------------------------------------------------------------------------------
		const string _Exit = "UI/UI_MENU_BUTTON_EXIT_GAME";
		/// <summary>
		/// These three keys, together with _Exit above, fill the quit confirmation box: the message
		/// text, the confirm label and the cancel label.
		/// </summary>
		const string _MessageKey = "UI/UI_QUIT_TO_MAIN_MENU_CONFIRMATION_TEXT";
		const string _ConfirmKey = "UI/UI_BUTTON_OK";
		const string _CancelKey = "UI/UI_BUTTON_CANCEL";
		//--------------------------------------------------------------------------------------------------------------
        // [METHODS] PURE INTERFACE
        //--------------------------------------------------------------------------------------------------------------
		// NONE
		//--------------------------------------------------------------------------------------------------------------
        // [METHODS] INSPECTOR (FOR UI CALLBACKS)
        //--------------------------------------------------------------------------------------------------------------
        
        [UsedImplicitly]
		public virtual void Inspector_Continue()
		{ 
			// Sends a message with no payload; this method does not close the window itself.
			this.Signal<HidePauseMenuWindow>();
		}

		[UsedImplicitly]
		public virtual void Inspector_Save()
		{
			this.Signal<SaveGameWindow.ShowMessage>();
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
			// The box message comes from MessageDispatcher's allocator instead of being
			// constructed, and is filled in before it is sent.
			var showMsgBox = MessageDispatcher.Allocate<ShowMessageBox>();
			
			// Confirm runs ExitToMenu; the cancel action is an empty delegate, so cancelling runs
			// no code of this window.
			showMsgBox.Properties = new MessageBoxProperties(_Exit, _MessageKey, _ConfirmKey, ExitToMenu, _CancelKey, delegate { });
			
			this.Signal(showMsgBox);
			
		}
		
		[UsedImplicitly]
		public virtual void Inspector_ReportBug()
		{
			this.Signal<Shared.GeneralMessages.GeneralMessages.ShowBugReporter>();
		}

		[UsedImplicitly]
		public void Inspector_ShowComingSoon()
		{
			var showToolTip = MessageDispatcher.Allocate<ShowComingSoonTooltipPanel>();
			
			// The tooltip properties get null as their only argument.
			showToolTip.Properties = new ComingSoonTooltipProperties(null);

			this.Signal(showToolTip);
		}

		[UsedImplicitly]
		public void Inspector_HideComingSoon()
		{
			HideTooltip();
		}
		
		/// <summary>
		/// Sends the hide message on every disable, so a tooltip shown by Inspector_ShowComingSoon
		/// does not stay on screen if the menu goes away before Inspector_HideComingSoon is called.
		/// </summary>
		void OnDisable()
		{
			HideTooltip();
		}
		
        //--------------------------------------------------------------------------------------------------------------
        // [METHODS] PRIVATE
        //--------------------------------------------------------------------------------------------------------------

        private void ExitToMenu()
		{
			// A null texture restores the default system cursor before the scene change, so a
			// custom cursor set elsewhere does not carry over into the main menu.
			UnityEngine.Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
			_SceneManager.LoadMainMenu(null);
		}

		void HideTooltip()
		{
			this.Signal<HideComingSoonTooltipPanel>();
		}
		//--------------------------------------------------------------------------------------------------------------
        // [MESSAGE METHODS]
        //--------------------------------------------------------------------------------------------------------------
		// NONE
        //--------------------------------------------------------------------------------------------------------------
	}
}
