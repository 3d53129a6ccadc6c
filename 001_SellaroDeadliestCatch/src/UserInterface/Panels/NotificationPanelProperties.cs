/*
 * Property bag that hands one Notification to a panel. The DutchHarbour controller's
 * ShowNotificationPanel slot shows NotificationPanel with it.
 */
using System;
using Sellaro.DeadliestCatch.GameData.Notifications;
using UnityEngine;
using UnityEngine.Serialization;

namespace Sellaro.DeadliestCatch.UserInterface.Panels
{
    [Serializable]
    public sealed class NotificationPanelProperties : PanelProperties
    {
        [SerializeField]
        [FormerlySerializedAs("Notification")]
        private Notification _Notification;
        
        public Notification Notification => _Notification;

        public NotificationPanelProperties(Notification notification)
        {
            _Notification = notification;
        }
    }
}
