/*
 * Drives a click-to-pick-up and a drop through a Zenject scene context with stubbed input and a
 * stubbed physics raycast, then checks the hand, the item's position and its world state. The test
 * defines the Click and Drop actions, registers a game database whose bait block preset carries a
 * hand offset, and makes every raycast hit the bait block's collider. After the context runs its
 * installers, each PlayerLoop.Step advances one frame of 0.02 s. Dispose clears the static state
 * the test set: pressed input, the raycast override, coroutines, the player loop, the database
 * singleton and the registered resources.
 */
using System;
using System.Collections.Generic;
using MEC;
using Sellaro.DeadliestCatch.GameData.Database;
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sellaro.DeadliestCatch.GameData.Notifications;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.Gameplay.Player;
using Sellaro.DeadliestCatch.Gameplay.Player.Interaction;
using Sellaro.DeadliestCatch.Presenters;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.Input;
using Sellaro.DeadliestCatch.Systems.Interaction;
using Stubs.Engine;
using Stubs.Input;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using Zenject;

namespace Tests.Gameplay
{
    public class PlayerInteractionInputTests : IDisposable
    {
        public void Dispose()
        {
            HostInput.ReleaseAll();
            PhysicsQueries.Raycast = null;
            Timing.KillCoroutines();
            PlayerLoop.Shutdown();
            // The game's database singleton is the program's for one run only.
            UnityEngine.Object.DestroyImmediate(GameDatabase.Instance);
            Stubs.Engine.Resources.Clear();
        }

        [Fact]
        public void ClickPicksUpTheLookedAtItemWhichFollowsTheHandUntilDropLetsItGo()
        {
            Scenes.CreateLoaded("Vessel");
            HostInput.Reset();
            // timeScale is static and may have been changed elsewhere, so it is set back to 1.
            Time.timeScale = 1f;
            // Any database singleton or resource left from an earlier run is removed before this
            // test registers its own.
            UnityEngine.Object.DestroyImmediate(GameDatabase.Instance);
            Stubs.Engine.Resources.Clear();
            // Both actions sit in the Always category.
            HostInput.DefineCategory(InputConstants.Category.Always, "Always");
            HostInput.DefineAction(InputConstants.Action.Click, "Click", InputConstants.Category.Always);
            HostInput.DefineAction(InputConstants.Action.Drop, "Drop", InputConstants.Category.Always);

            // The items database gives the bait block a hand offset.
            var offset = Assets.CreateScriptableObject<HandOffsetPreset>(o => o.Set("_Position", new Vector3(0.3f, -0.2f, 0.5f)));
            var preset = Assets.CreateScriptableObject<ItemPreset>(p => p.Set("_EntityType", EntityType.HerringBaitBlock)
                .Extensions = new ItemExtensionsList { Extensions = new List<ItemPresetExtension> { offset } });
            Stubs.Engine.Resources.Register("GameDatabase", Assets.CreateScriptableObject<GameDatabase>(d => d.Set("_ItemsDatabase",
                Assets.CreateScriptableObject<ItemsDatabase>(i => i.Set("_EquipmentPresets", new List<ItemPreset> { preset })))));

            // A bait block on deck, and the player's eye looking at it.
            new GameObject("EventSystem").AddComponent<EventSystem>();
            var eye = new GameObject("Eye").transform;
            var itemObject = new GameObject("BaitBlock");
            itemObject.AddComponent<Rigidbody>();
            var collider = itemObject.AddComponent<BoxCollider>();
            itemObject.AddComponent<PickableComponent>();
            var component = itemObject.AddComponent<BaitBlockComponent>();
            itemObject.AddComponent<BaitBlockPresenter>().Set("_BaitBlockComponent", component);
            // Every ray hits the block's collider at distance 1, so the pick-up does not depend on
            // where the eye points.
            PhysicsQueries.Raycast = (ray, distance, mask) => new[] { new RaycastHit(collider, collider.transform.position, -ray.direction, 1f) };

            // The installers the vessel scene and the project hold.
            var context = new GameObject("SceneContext").AddComponent<SceneContext>();
            foreach (var type in new[] { typeof(GameInputInstaller), typeof(NotificationsInstaller), typeof(InitialValuesInstaller),
                         typeof(LauncherInstaller), typeof(CraneInstaller), typeof(ItemsSystemInstaller), typeof(InteractionRayInstaller) })
            {
                // Each installer is added as a component of the context and listed, so Run
                // installs it.
                context.Installers.Add((MonoInstaller)context.gameObject.AddComponent(type));
            }
            var rayInstaller = context.gameObject.AddComponent<PlayerInteractionRayInstaller>();
            // The ray reaches 3 units and starts from the eye transform, which the test moves
            // later.
            rayInstaller.Set("_PlayerInteractionRaySettings", new PlayerInteractionRay.Settings { RayDistance = 3f, RayTransform = eye });
            context.Installers.Add(rayInstaller);
            context.Run();
            // The block entity is created and attached to its component only after the context has
            // run.
            var block = new BaitBlock();
            block.Initialize(new BaitBlock.State { Type = EntityType.HerringBaitBlock });
            ((IEntityComponent)component).Initialize(block);
            var hand = context.Container.Resolve<PlayerInteractionHand>();
            PlayerLoop.Step(0.02f);

            HostInput.Press("Click");
            PlayerLoop.Step(0.02f);
            // One frame with Click pressed puts the looked-at block in the hand.
            Assert.Same(block, hand.CurrentItem);

            eye.position = new Vector3(2f, 1.6f, 0f);
            PlayerLoop.Step(0.02f);
            PlayerLoop.Step(0.02f);
            // The held item sits at the eye plus the preset's offset: (2, 1.6, 0) + (0.3, -0.2,
            // 0.5) = (2.3, 1.4, 0.5); the eye keeps its default rotation, so the offset is not
            // turned.
            Assert.Equal(new Vector3(2.3f, 1.4f, 0.5f), itemObject.transform.position);

            HostInput.Press("Drop");
            PlayerLoop.Step(0.02f);
            // One frame with Drop pressed empties the hand, and the block's world state goes back
            // to Idle.
            Assert.Null(hand.CurrentItem);
            Assert.Equal(BaitBlock.WorldStateEnum.Idle, block.WorldState);
        }
    }
}
