/*
 * Opens the crew hiring window with the recruitment office's available crewmen and a close
 * callback that raises CrewmenClosedInteraction. The office arrives through Zenject method
 * injection in Construct, which must run before OpenWindow.
 */
using Sellaro.DeadliestCatch.Gameplay.Services;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using Sellaro.Messages;
using UnityEngine;
using UnityEngine.Events;
using Zenject;

namespace Sellaro.DeadliestCatch.Presenters
{
    public sealed class RecruitmentOfficePresenter : MonoBehaviour, IMessageSender
    {
        public UnityEvent CrewmenClosedInteraction;
        private RecruitmentOffice _RecruitmentOffice;

        public void OpenWindow()
        {
            var message = this.Allocate<HireCrewWindow.ShowMessage>();
            // The available crewmen are fetched each time the window opens.
            message.Properties = new HireCrewWindowProperties(_RecruitmentOffice.GetAvailableCrewmen(),
                CrewmenClosedInteraction.Invoke);
            this.Signal(message);
        }

        [Inject]
        internal void Construct(RecruitmentOffice recruitmentOffice)
        {
            _RecruitmentOffice = recruitmentOffice;
        }
    }
}
