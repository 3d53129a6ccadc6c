/*
 * Shows the crewman's full name in the description panel while its presenter is focused, and hides
 * the panel when focus leaves, both through dispatched messages.
 */
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using Sellaro.DeadliestCatch.UserInterface.Panels;
using Sellaro.Messages;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Presenters
{
    public sealed class CrewmanDescriptionExtension : PresenterExtension, IMessageSender
    {
        [SerializeField] private CrewmanComponent _CrewmanComponent;

        #region Overrides of PresenterExtension

        public override void Activate()
        {
            // The message is allocated from the dispatcher and filled in before signalling, rather
            // than constructed directly.
            var message = MessageDispatcher.Allocate<DescriptionPanel.ShowMessage>();
            message.Properties = new DescriptionPanelProperties(_CrewmanComponent.FullName);
            this.Signal(message);
        }

        public override void Deactivate()
        {
            this.Signal<DescriptionPanel.HideMessage>();
        }

        #endregion

        private void Awake()
        {
            
        }
    }
}
