/*
 * Queues notifications and shows them one at a time through message signals. Send adds a
 * notification unless it is the one at the head of the queue. A coroutine started in the
 * constructor on MEC's SlowUpdate segment signals the panel to show the head notification, waits
 * ActiveDuration seconds and then dequeues it, and signals a hide whenever the queue is empty.
 * Disposing stops the coroutine.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using MEC;
using static Sellaro.DeadliestCatch.UserInterface.External.Messages;
using Sellaro.DeadliestCatch.UserInterface.Panels;
using Sellaro.Messages;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.Notifications
{

    /// <summary>
    /// Sends notification to GUI.
    /// </summary>
    public sealed class Notifications : IDisposable, IMessageSender
    {
        /// <summary>
        /// Notification active time in seconds.
        /// </summary>
        public float ActiveDuration => _Settings.ActiveDuration;

        /// <summary>
        /// Adds a new notification to the queue.
        /// </summary>
        /// <param name="notification">Notification object.</param>
        public void Send(Notification notification)
        {
            // Only the head, the notification showing or about to show, is compared, so the same
            // notification can still be queued more than once further back.
            if (_NotificationsQueue.Count > 0
                && _NotificationsQueue.Peek == notification)
            { 
                return; 
            }

            _NotificationsQueue.Enqueue(notification);
        }
        #region Coroutine

        void IDisposable.Dispose()
        {
            _CoroutineHandle.IsRunning = false;
        }

        [UsedImplicitly]
        internal Notifications(Settings settings,
            NotificationsQueue notificationsQueue)
        {
            _Settings = settings;
            _NotificationsQueue = notificationsQueue;
            _CoroutineHandle = Timing.RunCoroutine(SlowUpdate(), Segment.SlowUpdate);
        }

        private IEnumerator<float> SlowUpdate()
        {
            while (true)
            {
                if (_NotificationsQueue.Count <= 0)
                {
                    this.Signal<HideNotificationPanel>();
                    // In MEC, float.NegativeInfinity waits one frame, so an empty queue is checked
                    // again on a later SlowUpdate.
                    yield return float.NegativeInfinity;
                }
                else
                {
                    var notification = _NotificationsQueue.Peek;
                    var showNotification = MessageDispatcher.Allocate<ShowNotificationPanel>();
                    showNotification.Properties = new NotificationPanelProperties(notification);
                    this.Signal(showNotification);
                    yield return Timing.WaitForSeconds(ActiveDuration);

                    // The notification is dequeued only after its display time, so Send's head
                    // check sees it for as long as it is shown.
                    _NotificationsQueue.Dequeue();
                }

                yield return float.NegativeInfinity;
            }
        }

        #endregion
        #region Config

        [Serializable]
        public sealed class Settings
        {
            public float ActiveDuration = 1f;
        }

        private readonly Settings _Settings;

        [ShowInInspector]
        private readonly NotificationsQueue _NotificationsQueue;
        private CoroutineHandle _CoroutineHandle;

        #endregion
    }
}
