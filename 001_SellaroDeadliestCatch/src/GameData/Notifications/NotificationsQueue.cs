/*
 * Wraps a Queue of notifications for Notifications and the inspector. Dequeue throws
 * InvalidOperationException when empty, and Peek throws on empty as Queue.Peek does, so callers
 * check Count first.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Sirenix.OdinInspector;

namespace Sellaro.DeadliestCatch.GameData.Notifications
{
    [Serializable]
    internal sealed class NotificationsQueue
    {
        public int Count => _Queue.Count;

        public Notification Peek => _Queue.Peek();

        public void Enqueue(Notification notification)
        {
            _Queue.Enqueue(notification);
        }

        public Notification Dequeue()
        {
            if (_Queue.Count <= 0)
            {
                throw new InvalidOperationException();
            }

            return _Queue.Dequeue();
        }

        [ShowInInspector]
        private readonly Queue<Notification> _Queue = new Queue<Notification>();
    }
}
