/*
 * Base component for interactable objects. Focus in activates every listed extension and shows the
 * action panel, and focus out deactivates them and hides it. The use handlers are empty virtual
 * hooks for subclasses. IsActive requires both the subclass condition and the story flag; the
 * explicit IStoryComponentActivator members set that flag, which starts true. Notifications go
 * through the injected service, and the action panel through dispatched messages.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.Story;
using Sellaro.DeadliestCatch.Systems.Interaction;
using Sellaro.Messages;
using Rewired;
using UnityEngine;
using Zenject;
using Notification = Sellaro.DeadliestCatch.GameData.Notifications.Notification;
using Notifications = Sellaro.DeadliestCatch.GameData.Notifications.Notifications;

namespace Sellaro.DeadliestCatch.Presenters
{
    public class PresenterBehaviour : MonoBehaviour, ICharacterInteractionEventHandler, IStoryComponentActivator
    {
        [Inject, UsedImplicitly] private Notifications _Notifications { get; set; }

        /// <summary>
        /// Extensions are activated and deactivated in the order of this list.
        /// </summary>
        [SerializeField] protected List<PresenterExtension> _Extensions = new List<PresenterExtension>();

        /// <summary>
        /// Should be overriden if this MonoBehaviour will not receive StoryComponentActivator
        /// </summary>
        public virtual bool IsBlocking => true;

        /// <summary>
        /// User overriden presenter active condition
        /// </summary>
        protected virtual bool _IsPresenterActive => true;

        public bool IsActive
        {
            // For example, a subclass condition returning true while the story has deactivated the
            // component gives false.
            get => _IsPresenterActive && _ActiveByStory;
        }

        protected bool _ActiveByStory = true;

        #region Implementation of IInteractionEventHandler

        public virtual void OnFocusIn()
        {
            foreach (var extension in _Extensions)
            {
                extension.Activate();
            }

            ShowAvailableAction();
        }

        public virtual void OnFocusOut()
        {
            foreach (var extension in _Extensions)
            {
                extension.Deactivate();
            }

            HideAvailableAction();
        }

        public virtual void OnAlternativeUse(Player player)
        {
        }

        public virtual void OnUse()
        {
        }

        public virtual void OnUse(Player player)
        {
        }

        public virtual void OnLongUse(Player player)
        {
        }


        #endregion


        #region Implementation of IStoryComponentActivator

        void IStoryComponentActivator.Activate()
        {
            _ActiveByStory = true;
        }

        void IStoryComponentActivator.Deactivate()
        {
            _ActiveByStory = false;
        }

        #endregion

        protected virtual void SendNotification(Notification notification)
        {
            if (notification == null)
            {
                return;
            }

            // Null notifications and ones with a null or empty message are dropped without any
            // report.
            if (string.IsNullOrEmpty(notification.Message))
            {
                return;
            }

            _Notifications.Send(notification);
        }

        /// <summary>
        /// An empty result means no prompt. ShowAvailableAction calls this twice, so overrides
        /// should return the same text each time and have no side effects.
        /// </summary>
        protected virtual string EvaluateAvailableAction()
        {
            return string.Empty;
        }

        protected void ShowAvailableAction()
        {
            // Skipping on empty means the default override never sends a show message.
            if (string.IsNullOrEmpty(EvaluateAvailableAction()))
            {
                return;
            }

            var message = MessageDispatcher.Allocate<UserInterface.Panels.ActionPanel.ShowMessage>();
            message.Properties = new UserInterface.Panels.ActionPanelProperties(EvaluateAvailableAction());
            MessageDispatcher.Signal(message, this);
        }

        /// <summary>
        /// Sends the hide message unconditionally, even if nothing was shown.
        /// </summary>
        protected void HideAvailableAction()
        {
            MessageDispatcher.Signal(MessageDispatcher.Allocate<UserInterface.Panels.ActionPanel.HideMessage>(), this);
        }
    }
}
