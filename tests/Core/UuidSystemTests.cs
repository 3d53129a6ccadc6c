using System;
using System.IO;
using Sellaro.Core;
using Sellaro.Core.Tests;
using Stubs.Engine;
using UnityEngine;
using Xunit;

namespace Tests.Core
{
    public class UuidSystemTests : IDisposable
    {
        public UuidSystemTests()
        {
            Scenes.CreateLoaded("Uuid");
            // The system caches the scene once per frame.
            PlayerLoop.Step(0.02f);
        }

        public void Dispose() => PlayerLoop.Shutdown();

        [Fact]
        public void FindReturnsTheComponentWhoseStorageCarriesTheId()
        {
            var container = new GameObject("Container").AddComponent<UuidContainer>();
            var entity = new GameObject("Entity").AddComponent<Entity>();
            entity.transform.SetParent(container.transform);
            var storage = ScriptableObject.CreateInstance<UuidStorage>();
            // The id is written straight into the serialized _Id field, as a saved asset would
            // carry it.
            JsonUtility.FromJsonOverwrite("{\"_Id\":\"crab-1\"}", storage);

            // An id that no storage carries makes Find throw rather than return null.
            Assert.Throws<InvalidDataException>(() => UuidSystem.Find<Entity>("crab-1"));
            entity.Uuid.Storage = storage;
            // Find reads the per-frame cache, so the newly set storage is found only after a
            // frame.
            PlayerLoop.Step(0.02f);

            Assert.Same(entity, UuidSystem.Find<Entity>("crab-1"));
            Assert.Same(container, entity.Uuid.Container);
            Assert.Throws<InvalidDataException>(() => UuidSystem.Find<Entity>("crab-2"));
        }

        [Fact]
        public void StorageIsKeptPerComponentInTheNearestContainer()
        {
            var container = new GameObject("Container").AddComponent<UuidContainer>();
            var first = new GameObject("First").AddComponent<Entity>();
            var second = new GameObject("Second").AddComponent<Entity>();
            first.transform.SetParent(container.transform);
            second.transform.SetParent(container.transform);
            var a = ScriptableObject.CreateInstance<UuidStorage>();
            var b = ScriptableObject.CreateInstance<UuidStorage>();
            Assert.Throws<InvalidDataException>(() => UuidSystem.Find<Entity>("none"));

            first.Uuid.Storage = a;
            second.Uuid.Storage = b;
            // Giving first the storage second already holds leaves both reading b; a storage may
            // be shared.
            first.Uuid.Storage = b;

            Assert.Same(b, first.Uuid.Storage);
            Assert.Same(b, second.Uuid.Storage);
            // The container indexed by a component gives that component's storage.
            Assert.Same(b, container[first]);
        }
    }
}
