/*
 * Opens the skills window through MessageDispatcher with this component as sender, passing a
 * callback that raises the serialized OnInteractionExit event.
 */
using Sellaro.DeadliestCatch.UserInterface.Windows;
using Sellaro.Messages;
using UnityEngine;
using UnityEngine.Events;

namespace Sellaro.DeadliestCatch.Presenters {
    public class SkillsPresenter : MonoBehaviour {

        [SerializeField]
        UnityEvent OnInteractionExit;

        public void ShowSkills() {

            MessageDispatcher.Signal(new SkillsWindow.ShowMessage()
            {
                Properties = new SkillsWindowProperties(() => OnInteractionExit.Invoke())
            }, this);
        }
    }
}
