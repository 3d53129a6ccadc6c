/*
 * Opens the pause menu when either pause input fires, by signalling the ShowPauseMenuWindow
 * message. Input comes from the GameInput injected through Construct. The window controller is
 * checked first, so the pause input has no effect while another window is open.
 */
using Sellaro.DeadliestCatch.Systems.Input;
using Sellaro.Messages;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;
using static Sellaro.DeadliestCatch.UserInterface.External.Messages;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    public sealed class PauseWindowPresenter : MonoBehaviour
    {
        [InfoBox("Remember to assign proper UserInterfaceController!")]
        [SerializeField]
        private UserInterfaceController _UIController;

        private GameInput _GameInput;

        [Inject]
        public void Construct(GameInput gameInput)
        {
            _GameInput = gameInput;
        }

        public void ShowPauseMenu()
        {
            // Allocates a fresh message from the dispatcher and sends it with this presenter as
            // the sender.
            MessageDispatcher.Signal<ShowPauseMenuWindow>(MessageDispatcher.Allocate<ShowPauseMenuWindow>(), this);
        }

        private void Update()
        {
            if (_GameInput.PauseButtonDown || _GameInput.PlayerInputPauseDown)
            {
                if (!_UIController.IsAnyWindowOpen)
                {
                    ShowPauseMenu();
                }
            }
        }
    }
}
