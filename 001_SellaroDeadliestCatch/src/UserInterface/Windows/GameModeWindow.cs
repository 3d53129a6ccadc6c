/*
 * Game mode selection window whose inspector-bound handlers only send messages. Career and
 * Missions both signal CareerModeWindow.ShowMessage. Tutorial opens a start popup whose confirm
 * callback marks the run as a tutorial and loads Dutch Harbor. The coming-soon handlers show or
 * hide a tooltip. Zenject fills InitialValues into a field and the scene manager through
 * Construct, and the tutorial callback reads both only when it runs.
 */
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Systems.SceneLoading;
using Sellaro.DeadliestCatch.UserInterface.External;
using static Sellaro.DeadliestCatch.UserInterface.External.Messages;
using Sellaro.Messages;
using System;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    public class GameModeWindow : Window, IMessageSender
    {
        /// <summary>
        /// Carries no data; the message type alone identifies the request.
        /// </summary>
        [Serializable]
        public sealed class ShowMessage
        { }

        [Inject]
        private InitialValues _InitialValues = default;
        
        private DeadliestCatchSceneManager _SceneManager = default;

        [UsedImplicitly]
        public virtual void Inspector_Career()
        {
            this.Signal<CareerModeWindow.ShowMessage>();
        }

        [UsedImplicitly]
        public virtual void Inspector_Missions()
        {
            this.Signal<CareerModeWindow.ShowMessage>();
        }

        [UsedImplicitly]
        public override void Inspector_Close()
        {
            base.Inspector_Close();
        }

        [UsedImplicitly]
        public virtual void Inspector_Tutorial()
        {

            // The message comes from the dispatcher's Allocate and gets its Properties before
            // Signal sends it.
            var msg = MessageDispatcher.Allocate<TutorialStartPopupWindow.ShowMessage>();
            msg.Properties = new TutorialStartPopupProperties(
                () =>
                {
                    // The flag is set before the scene load starts, so it is already in place when
                    // loading begins.
                    _InitialValues.IsTutorial = true;
                    _SceneManager.LoadDutchHarbor();
                }, 
                null);

            this.Signal(msg);
        }

        [UsedImplicitlyAttribute]
        public void Inspector_ShowComingSoon()
        {
            var msg = MessageDispatcher.Allocate<ShowComingSoonTooltipPanel>();
            msg.Properties = new ComingSoonTooltipProperties(null);
            this.Signal(msg);
        }

        [UsedImplicitlyAttribute]
        public void Inspector_HideComingSoon()
        {
            this.Signal<HideComingSoonTooltipPanel>();
        }

        /// <summary>
        /// Zenject calls this method after construction to supply the scene manager the tutorial
        /// callback needs.
        /// </summary>
        [Inject]
        public void Construct(DeadliestCatchSceneManager sceneManager)
        {
            _SceneManager = sceneManager;
        }
    }
}
