/*
 * Turns a crab pot's refused crane grabs into player notifications. It subscribes to the
 * referenced CrabPotComponent's CraneFailedToAttach event while enabled and unsubscribes when
 * disabled. Each failure reason maps to one notification configured in the inspector, which is
 * sent through the injected Notifications service.
 */
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.GameData;
using Sellaro.DeadliestCatch.GameData.Notifications;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    public sealed class CrabPotComponentNotifications : MonoBehaviour
    {
        #region References

        /// <summary>
        /// Assigned in the inspector. OnEnable subscribes to it without checking for null.
        /// </summary>
        [SerializeField, BoxGroup("References")]
        private CrabPotComponent _CrabPotComponent;

        #endregion
        
        #region Notifications

        /// <summary>
        /// Sent when the crane is refused because the pot door is still open.
        /// </summary>
        [SerializeField, BoxGroup("Notifications")]
        private Notification _ClosePotBeforeCranePickUpNotification;

        [SerializeField, BoxGroup("Notifications")]
        private Notification _OnCoilerWhenCranePickUpNotification;
        
        [SerializeField, BoxGroup("Notifications")]
        private Notification _OnWinchWhenCranePickUpNotification;
        
        [SerializeField, BoxGroup("Notifications")]
        private Notification _RemoveBuoyBeforeCranePickUpNotification;
        
        [SerializeField, BoxGroup("Notifications")]
        private Notification _RemoveBaitBeforeCranePickUpNotification;
        
        [SerializeField, BoxGroup("Notifications")]
        private Notification _RemoveCrabsBeforeCranePickUpNotification;

        #endregion
        
        #region Injected

        [Inject, UsedImplicitly]
        private Notifications _Notifications;

        #endregion

        #region MonoBehaviour
        
        private void OnEnable()
        {
            _CrabPotComponent.CraneFailedToAttach += CrabPotComponentOnCraneFailedToAttach;
        }

        /// <summary>
        /// Unsubscribing here mirrors OnEnable, so a disabled object sends nothing and is not
        /// subscribed twice when enabled again.
        /// </summary>
        private void OnDisable()
        {
            _CrabPotComponent.CraneFailedToAttach -= CrabPotComponentOnCraneFailedToAttach;
        }

        #endregion

        #region Private methods
        
        private void SendNotification(Notification notification)
        {
            _Notifications.Send(notification);
        }
        
        /// <summary>
        /// Each reason sends its matching notification. Undefined, or any value not listed, sends
        /// nothing.
        /// </summary>
        private void CrabPotComponentOnCraneFailedToAttach(object sender, CrabPotComponent.CraneFailedToAttachArgs args)
        {
            switch (args.Result)
            {
                case CrabPotComponent.CraneFailedToAttachResult.InUse_OnCoiler:
                    SendNotification(_OnCoilerWhenCranePickUpNotification);
                    break;
                case CrabPotComponent.CraneFailedToAttachResult.InUse_OnWinch:
                    SendNotification(_OnWinchWhenCranePickUpNotification);
                    break;
                case CrabPotComponent.CraneFailedToAttachResult.InvalidState_BuoysMounted:
                    SendNotification(_RemoveBuoyBeforeCranePickUpNotification);
                    break;
                case CrabPotComponent.CraneFailedToAttachResult.InvalidState_BaitMounted:
                    SendNotification(_RemoveBaitBeforeCranePickUpNotification);
                    break;
                case CrabPotComponent.CraneFailedToAttachResult.InvalidState_HasCrabs:
                    SendNotification(_RemoveCrabsBeforeCranePickUpNotification);
                    break;
                case CrabPotComponent.CraneFailedToAttachResult.InvalidState_DoorOpen:
                    SendNotification(_ClosePotBeforeCranePickUpNotification);
                    break;
            }
        }
        
        #endregion
    }
}
