/*
 * Opens the upgrades window through MessageDispatcher with this component as sender, passing a
 * callback that raises the serialized OnInteractionExit event.
 */
using UnityEngine.Events;
using UnityEngine;
using Sellaro.Messages;
using Zenject;
using Sellaro.DeadliestCatch.Structure;
using Sellaro.DeadliestCatch.UserInterface.Windows;

namespace Sellaro.DeadliestCatch.Presenters {
    public class UpgradesPresenter : MonoBehaviour {
        
        [SerializeField]
        UnityEvent OnInteractionExit;

        [Inject]
        Game _Game;

        public void ShowUpgrades() {
            MessageDispatcher.Signal(new UpgradesWindow.ShowMessage()
            {
                Properties = new UpgradesWindowProperties(() => OnInteractionExit.Invoke())
            }, this);
        }

        void Unlock() {
        }
    }
}
