using System;
using System.Collections.Generic;
using Sellaro.DeadliestCatch.GameData.Notifications;
using Sellaro.Messages;
using Stubs.Engine;
using UnityEngine;
using Xunit;
using static Sellaro.DeadliestCatch.UserInterface.External.Messages;
using Notification = Sellaro.DeadliestCatch.GameData.Notifications.Notification;

namespace Tests.GameData
{
    public class NotificationsTests
    {
        [Fact]
        public void NotificationsShowOneAfterAnotherForTheirDurationAndTheShowingOneIsNotQueuedTwice()
        {
            // Clears bindings other tests left on the shared dispatcher.
            MessageDispatcher.Clear();
            var shown = new List<(string Name, float At)>();
            float start = Time.unscaledTime;
            MessageDispatcher.Bind<ShowNotificationPanel>(m => shown.Add((m.Properties.Notification.name, Time.unscaledTime - start)));
            MessageDispatcher.Bind<HideNotificationPanel>(m =>
            {
                // Hide may be sent more than once; only the first after a show is recorded.
                if (shown.Count > 0 && shown[^1].Name != "hidden") shown.Add(("hidden", Time.unscaledTime - start));
            });
            Notification first = Assets.CreateScriptableObject<Notification>(n => n.name = "first");
            Notification second = Assets.CreateScriptableObject<Notification>(n => n.name = "second");
            var notifications = new Notifications(new Notifications.Settings { ActiveDuration = 2f }, new NotificationsQueue());

            notifications.Send(first);
            notifications.Send(second);
            PlayerLoop.Step(0.1f);
            // first is showing now; sending it again must not queue it, so second is followed by
            // the hide and not by first.
            notifications.Send(first);
            // 60 steps of 0.1 s is 6 s: 2 s for each notification, then the hide.
            for (int i = 0; i < 60; i++)
            {
                PlayerLoop.Step(0.1f);
            }
            ((IDisposable)notifications).Dispose();

            Assert.Equal(new[] { "first", "second", "hidden" }, shown.ConvertAll(x => x.Name));
            // With 0.1 s steps, a 2 s duration ends a few steps after 2 s.
            Assert.InRange(shown[1].At - shown[0].At, 2f, 2.7f);
            Assert.InRange(shown[2].At - shown[1].At, 2f, 2.7f);
        }
    }
}
