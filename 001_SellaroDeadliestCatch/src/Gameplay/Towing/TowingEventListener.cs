/*
 * Offers a tow back to port when the vessel is towed. On the towing service's Towed event it
 * signals a message box built from localized header, message and confirm keys, with a fixed cancel
 * key. Confirming teleports the vessel to the origin and loads the Dutch Harbor scene.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay.Vessel;
using Sellaro.DeadliestCatch.Localization;
using Sellaro.DeadliestCatch.Systems.SceneLoading;
using static Sellaro.DeadliestCatch.UserInterface.External.Messages;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using Sellaro.Messages;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Towing
{
    public sealed class TowingEventListener : IInitializable, IDisposable, IMessageSender
    {
        [Serializable]
        internal sealed class Settings
        {
            //    Public members
            public localized_string HeaderLocalizedString;
            public localized_string MessageLocalizedString;
            public localized_string ConfirmButtonLocalizedString;
        }

        //    Instance members
        private readonly VesselTowingService _TowingService;
        private readonly DeadliestCatchSceneManager _DeadliestCatchSceneManager;
        private readonly Settings _Settings;
        /// <summary>
        /// Field-injected by Zenject after construction, so it is only used later, from the confirm
        /// callback.
        /// </summary>
        [Inject] private Vessel.Vessel _Vessel;

        void IInitializable.Initialize()
        {
            _TowingService.Towed += TowingOnTowed;
        }

        void IDisposable.Dispose()
        {
            _TowingService.Towed -= TowingOnTowed;
        }

        //    Constructor
        internal TowingEventListener(VesselTowingService towingService,
            DeadliestCatchSceneManager deadliestCatchSceneManager, Settings settings)
        {
            //    Instance prpoerties
            _TowingService = towingService;
            _DeadliestCatchSceneManager = deadliestCatchSceneManager;
            _Settings = settings;
        }

        private void TowingOnTowed(object sender, VesselTowingService.TowedArgs args)
        {
            SendShowTowingWindowMessage();
        }

        private void SendShowTowingWindowMessage()
        {
            var message = MessageDispatcher.Allocate<ShowMessageBox>();
            // The localized strings are passed as translation keys; TowShipToPort is the confirm
            // action, and cancel has no action.
            message.Properties = new MessageBoxProperties(_Settings.HeaderLocalizedString.TranslationKey,
                _Settings.MessageLocalizedString.TranslationKey, _Settings.ConfirmButtonLocalizedString.TranslationKey,
                TowShipToPort,
                cancelLabelKey: "UI/UI_BUTTON_CANCEL");
            // Sent through the IMessageSender extension, which uses this listener as the sender.
            this.Signal(message);
        }

        private void TowShipToPort()
        {
            // The teleport target is set before the harbor scene load is requested.
            _Vessel.Teleport = UnityEngine.Vector3.zero;
            _DeadliestCatchSceneManager.LoadDutchHarbor();
        }
    }
}
