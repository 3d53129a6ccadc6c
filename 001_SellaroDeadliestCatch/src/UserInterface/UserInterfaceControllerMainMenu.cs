/*
 * Runs the main menu interface. Start creates the UI frame, passes it to the HideUIComponent and
 * opens MainMenuWindow. The registration made in OnEnable lets each [MessageSlot] method open its
 * window, or show or hide the coming-soon tooltip, when its message is signalled. Windows and
 * panels are addressed by string id, and windows that take settings receive the message's
 * properties.
 */
using static Sellaro.DeadliestCatch.UserInterface.External.Messages;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using Sellaro.Messages;
using UnityEngine;

namespace Sellaro.DeadliestCatch.UserInterface
{
    public class UserInterfaceControllerMainMenu : UserInterfaceController
    {
        [SerializeField] private HideUIComponent _HideUiComponent = default;

        void Start()
        {
            // _UIFrame stays unset until this line runs, although OnEnable registered the slots
            // earlier.
            _UIFrame = _UISettings.CreateUIInstance();

            _HideUiComponent.SetUIFrame(_UIFrame);

            _UIFrame.OpenWindow("MainMenuWindow");
        }

        void OnEnable()
        {
            MessageDispatcher.Register(this);
        }

        void OnDisable()
        {
            // Unregistering on disable keeps the slots from firing on an inactive menu, and
            // re-enabling registers them again.
            MessageDispatcher.Unregister(this);
        }

        [MessageSlot, JetBrains.Annotations.UsedImplicitly] void ShowWelcomeWindow(WelcomeWindow.ShowMessage message)
        {
            _UIFrame.OpenWindow("WelcomeWindow");
        }

        [MessageSlot, JetBrains.Annotations.UsedImplicitly] void ShowMessageBoxWindow(ShowMessageBox message)
        {
            _UIFrame.OpenWindow<MessageBoxProperties>("MessageBoxWindow", message.Properties);
        }

        [MessageSlot, JetBrains.Annotations.UsedImplicitly] void ShowGameSettingsWindow(GameSettingsWindow.ShowMessage message)
        {
            _UIFrame.OpenWindow("GameSettingsWindow");
        }
        
        [MessageSlot, JetBrains.Annotations.UsedImplicitly] void ShowCareerModeWindow(CareerModeWindow.ShowMessage message)
        {
            _UIFrame.OpenWindow("CareerModeWindow");
        }

        /// <summary>
        /// Takes CreditsMenuWindow.ShowMessage and opens the credits menu window by id.
        /// </summary>
        [MessageSlot, JetBrains.Annotations.UsedImplicitly] void ShowSeasonDurationWindow(CreditsMenuWindow.ShowMessage message)
        {
            _UIFrame.OpenWindow("CreditsMenuWindow");
        }

        [MessageSlot] void ShowGameMode(GameModeWindow.ShowMessage message)
        {
            _UIFrame.OpenWindow("GameModeWindow");
        }
        [MessageSlot] void ShowTutorialStartPopupWindow(TutorialStartPopupWindow.ShowMessage message)
        {
            _UIFrame.OpenWindow<TutorialStartPopupProperties>("TutorialStartPopupWindow", message.Properties);
        }

        [MessageSlot] void ShowLoadGame(LoadGameWindow.ShowMessage message)
        {
            _UIFrame.OpenWindow("LoadGameWindow");
        }

        [MessageSlot] void ShowComingSoonTooltipPanel(ShowComingSoonTooltipPanel message)
        {
            // TargetCamera is set to the frame's UI camera before the panel is shown with those
            // properties.
            message.Properties.TargetCamera = _UIFrame.UICamera;
            _UIFrame.ShowPanel<ComingSoonTooltipProperties>("ComingSoonTooltipPanel", message?.Properties);
        }

        [MessageSlot] void HideComingSoonTooltipPanel(HideComingSoonTooltipPanel message)
        {
            // Guards against a hide message that arrives before Start has created _UIFrame.
            if (_UIFrame != null)
            {
                _UIFrame.HidePanel("ComingSoonTooltipPanel");
            }
        }
    }
}
