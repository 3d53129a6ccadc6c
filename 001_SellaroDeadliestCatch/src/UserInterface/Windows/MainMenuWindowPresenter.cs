/*
 * Handles the main menu's button clicks. Exit asks for confirmation through a message box,
 * settings signals the settings window, and tutorial and free play each ask the scene manager to
 * load a scene. While the object is enabled, a coroutine loops until the user interface controller
 * reports an open window.
 */
using System.Collections.Generic;
using Sellaro.DeadliestCatch.Systems;
using Sellaro.DeadliestCatch.Systems.SceneLoading;
using Sellaro.DeadliestCatch.UserInterface.External;
using Sellaro.Messages;
using MEC;
using UnityEngine;
using Zenject;
using JetBrains.Annotations;
using static Sellaro.DeadliestCatch.UserInterface.External.Messages;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    public sealed class MainMenuWindowPresenter : MonoBehaviour, IMessageSender
    {
        [SerializeField] private UserInterfaceController _UserInterfaceController;

        [Inject] private DeadliestCatchSceneManager _SceneManager;

        private const string _Header = "UI/UI_GENERIC_CONFIRMATION_WINDOW_HEADER";
        private const string _Message = "UI/UI_LEAVE_GAME_CONFIRMATION_WINDOW_TEXT";
        private const string _Confirm = "UI/UI_BUTTON_ACCEPT";
        private const string _Cancel = "UI/UI_BUTTON_CANCEL";
        
        private CoroutineHandle _DisplayMenuCoroutine;

        [UsedImplicitly]
        public void OnExitClicked()
        {
            // The message box receives localization keys and quits only through the confirm
            // callback. Cancel uses an empty lambda, so dismissing the box does nothing further.
            this.Signal<ShowMessageBox>(new ShowMessageBox()
            {
                Properties =  new MessageBoxProperties(
                    captionKey: _Header,
                    messageKey: _Message,
                    confirmLabelKey: _Confirm,
                    confirmResult: ExitGameConfirmed,
                    cancelLabelKey : _Cancel,
                    cancelResult: () => {})
            });
        }

        [UsedImplicitly]
        public void OnSettingsClicked()
        {
            this.Signal<GameSettingsWindow.ShowMessage>();
        }

        [UsedImplicitly]
        public void OnTutorialClicked()
        {
            _SceneManager.LoadCrabVessel();
        }

        [UsedImplicitly]
        public void OnFreePlayClicked()
        {
            _SceneManager.LoadDutchHarbor();
        }

        private void OnEnable()
        {
            // The coroutine runs in MEC's SlowUpdate segment, so the loop is checked at the
            // slow-update rate rather than on every rendered frame.
            _DisplayMenuCoroutine = Timing.RunCoroutine(DisplayMenuAtStart(), Segment.SlowUpdate);
        }

        private void OnDisable()
        {
            // Disabling pauses the handle rather than killing it.
            Timing.PauseCoroutines(_DisplayMenuCoroutine);
        }

        private void ExitGameConfirmed()
        {
            QuitGame.Quit();
        }

        private void ShowMainMenu()
        {
        }

        /// <summary>
        /// The coroutine ends as soon as any window is open. If a window is already open when the
        /// object is enabled, the body never runs.
        /// </summary>
        private IEnumerator<float> DisplayMenuAtStart()
        {
            while (!_UserInterfaceController.IsAnyWindowOpen)
            {
                ShowMainMenu();

                yield return Timing.WaitForOneFrame;
            }
        }
    }
}
