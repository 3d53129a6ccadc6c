/*
 * Checks that a scene component with a MessageSlot method receives messages only while a
 * MessageAutoregister exists. Each test starts from a cleared dispatcher and a loaded scene. The
 * test signals once with the autoregister alive and once after destroying it, so exactly one
 * recorded Ring is expected.
 */
using System;
using System.Collections.Generic;
using Sellaro.Messages;
using Stubs.Engine;
using UnityEngine;
using Xunit;

namespace Tests.Messages
{
    public class MessageAutoregisterTests : IDisposable
    {
        public class Ring
        {
        }

        public class Bell : MonoBehaviour, IMessageReceiver
        {
            public readonly List<Ring> Rings = new List<Ring>();

            [MessageSlot]
            void OnRing(Ring message) => Rings.Add(message);
        }

        class Sender : IMessageSender
        {
        }

        public MessageAutoregisterTests()
        {
            MessageDispatcher.Clear();
            Scenes.CreateLoaded("Messages");
        }

        public void Dispose() => PlayerLoop.Shutdown();

        [Fact]
        public void SceneComponentsReceiveWhileTheAutoregisterLives()
        {
            var bell = new GameObject("Bell").AddComponent<Bell>();
            var autoregister = new GameObject("Messages").AddComponent<MessageAutoregister>();

            new Sender().Signal<Ring>();
            // Immediate destruction removes the autoregister before the second signal; a second
            // Ring in the list would mean the bell stayed bound.
            UnityEngine.Object.DestroyImmediate(autoregister.gameObject);
            new Sender().Signal<Ring>();

            Assert.Single(bell.Rings);
        }
    }
}
