/*
 * Tests the player's hand, which holds one pickable item at a time and raises ItemGrabbed and
 * ItemDropped as it changes. The first test resolves the hand and the GameFacade from a container
 * filled by the vessel's installers, showing that the facade reports on that same hand. The second
 * uses a bare hand to check the calls it refuses. Each test first marks a Vessel stub scene as
 * loaded.
 */
using System;
using MEC;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Facade;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.Systems.Input;
using Stubs.Engine;
using UnityEngine;
using Xunit;
using Zenject;

namespace Tests.Gameplay
{
    public class PlayerHandTests : IDisposable
    {
        public PlayerHandTests()
        {
            Scenes.CreateLoaded("Vessel");
        }

        public void Dispose()
        {
            // The installers' inspector previews are delayed calls.
            Timing.KillCoroutines();
            PlayerLoop.Shutdown();
        }

        [Fact]
        public void GrabAndDropReachTheItemTheEventsAndTheFacade()
        {
            // The vessel's installers bind the hand and the facade; the launcher, the tutorial
            // flag and the input come from their own installers.
            var container = new DiContainer();
            var installers = new GameObject("Installers");
            // InstallBindings is called directly, since no scene context runs here.
            container.InstantiateComponent<ItemsSystemInstaller>(installers).InstallBindings();
            container.InstantiateComponent<CraneInstaller>(installers).InstallBindings();
            container.Bind<Launcher>().AsSingle();
            container.Bind<InitialValues>().AsSingle();
            container.Bind<GameInput>().AsSingle();

            // Resolved from the same container, the facade sees the hand resolved on the next
            // line.
            var facade = container.Resolve<GameFacade>();
            var hand = container.Resolve<PlayerInteractionHand>();
            var item = new CrabItem();
            IPickableItem grabbed = null;
            IPickableItem dropped = null;
            hand.ItemGrabbed += (sender, args) => grabbed = args.Item;
            hand.ItemDropped += (sender, args) => dropped = args.Item;

            Assert.True(facade.IsHandEmpty());
            // Grab raises ItemGrabbed with the item and marks the item as in hand.
            hand.Grab(item);
            Assert.Same(item, grabbed);
            Assert.True(item.IsInHand);
            Assert.False(facade.IsHandEmpty());

            // Drop returns the item it let go and clears its in-hand flag.
            Assert.Same(item, hand.Drop());
            Assert.Same(item, dropped);
            Assert.False(item.IsInHand);
            Assert.True(facade.IsHandEmpty());
        }

        [Fact]
        public void GrabWhileFullAndDropWhileEmptyAreRefusedWithoutEvents()
        {
            var hand = new PlayerInteractionHand();
            var held = new CrabItem();
            var events = 0;
            hand.ItemGrabbed += (sender, args) => events++;
            hand.ItemDropped += (sender, args) => events++;

            // An empty hand refuses Drop, and any hand refuses a null item, with
            // InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => hand.Drop());
            Assert.Throws<InvalidOperationException>(() => hand.Grab(null));
            hand.Grab(held);
            var other = new CrabItem();
            // A full hand refuses a second item: the held one stays and the new one is not marked
            // in hand.
            Assert.Throws<InvalidOperationException>(() => hand.Grab(other));

            Assert.Same(held, hand.CurrentItem);
            Assert.False(other.IsInHand);
            // Only the one successful grab raised an event.
            Assert.Equal(1, events);
        }
    }
}
