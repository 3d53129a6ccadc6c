/*
 * Shows a localized confirmation box for resetting controls through the shared message dispatcher.
 * The caller decides what accept and, optionally, cancel do, so nothing is reset here.
 */
using System;
using static Sellaro.DeadliestCatch.UserInterface.External.Messages;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using Sellaro.Messages;

namespace Sellaro.DeadliestCatch.Systems.Input
{
    public sealed class ControlMapperResetToDefaultsPopup
    {
        private const string _CaptionKey = "SETTINGS/SETTINGS_RESET_CONTROLS_POPUP_TITLE";
        private const string _MessageKey = "SETTINGS/SETTINGS_RESET_CONTROLS_POPUP_DESC";
        private const string _AcceptKey = "UI/UI_BUTTON_ACCEPT";
        private const string _CancelKey = "UI/UI_BUTTON_CANCEL";

        public static void Show(Action onAccept, Action onCancel = null)
        {
            var message = MessageDispatcher.Allocate<ShowMessageBox>();

            // A null onCancel is passed straight to the box.
            message.Properties = new MessageBoxProperties(_CaptionKey, _MessageKey, _AcceptKey, onAccept, _CancelKey, onCancel);
            MessageDispatcher.Signal(message, null);
        }
    }
}
