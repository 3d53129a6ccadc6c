/*
 * Exercises the sorting table's component together with the SortingTable state it drives: taking
 * crabs from the main pile, sorting them into the good and bad piles, undo, handing out a single
 * crab as an item, the sex check during examination and moving a pile into a container. The
 * constructor builds one container per test with settings that allow ten crabs in all and one on
 * the table, plus the object factories, the crab spawner, the items system and a transpose system.
 * It injects the table component while its object is inactive, then steps one frame. Tests add
 * crabs with AddCrab, start sorting through the table's trigger and read the table's counts and
 * piles.
 */
using System;
using System.Collections.Generic;
using Sellaro.DeadliestCatch.GameData.Crab;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Crab;
using Sellaro.DeadliestCatch.Gameplay.CrabsSorting;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Systems;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.Transpose;
using Stubs.Engine;
using UnityEngine;
using Xunit;
using Zenject;
using CrabContainer = Sellaro.DeadliestCatch.Gameplay.CrabContainer.CrabContainer;
using Pile = Sellaro.DeadliestCatch.Gameplay.CrabsSorting.SortingTable.Pile;

namespace Tests.Gameplay
{
    public class SortingTableComponentTests : IDisposable
    {
        /// <summary>
        /// Holds the counts and piles the component changes; the tests assert on it directly.
        /// </summary>
        private readonly SortingTable _Table;
        private readonly SortingTableComponent _Component;
        /// <summary>
        /// Lets a test watch the Added event when a crab leaves the table as an item.
        /// </summary>
        private readonly ItemsSystem _Items;

        public SortingTableComponentTests()
        {
            Data.UseSaveResolver();
            Scenes.CreateLoaded("Vessel");
            var container = new DiContainer();

            // The sorting table's settings assets: ten crabs at most, one on the table at a time,
            // moves without animation.
            container.BindInstance(Assets.CreateScriptableObject<SortingTableGameplaySettings>());
            container.BindInstance(Assets.CreateScriptableObject<SortingTableSettings>(s => s
                .Set("_MaxNumberOfCrabs", 10)
                .Set("_MaxCrabsOnTable", 1)));
            container.BindInterfacesAndSelfTo<SortingTable>().AsSingle();

            // The factories, the crab spawner and the items system as their installers bind them.
            var crabPrefab = Assets.NewPrefab("Crab");
            crabPrefab.AddComponent<Rigidbody>();
            crabPrefab.AddComponent<BoxCollider>();
            crabPrefab.AddComponent<CrabComponent>();
            var bodyPrefab = Assets.NewPrefab("CrabBody");
            bodyPrefab.AddComponent<CrabBodyComponent>();
            var crabItemPrefab = Assets.NewPrefab("CrabItem");
            crabItemPrefab.AddComponent<Rigidbody>();
            crabItemPrefab.AddComponent<PickableComponent>();
            crabItemPrefab.AddComponent<CrabItemComponent>();
            var prefabs = Assets.CreateScriptableObject<GameObjectFactorySettings>(s => s.Prefabs =
                new Dictionary<EntityType, GameObject> { [EntityType.Crab] = crabPrefab, [EntityType.CrabItem] = crabItemPrefab });

            var transposeObject = new GameObject("Transpose");
            // Inactive while its fields are set: Unity runs Awake for a component on an inactive
            // object only once the object is activated.
            transposeObject.SetActive(false);
            var transpose = transposeObject.AddComponent<TransposeSystem>();
            transpose._Source = new GameObject("Source").transform;
            transpose._Destination = new GameObject("Destination").transform;
            transpose.Set("_Settings", Assets.CreateScriptableObject<TransposeSystemSettings>(s => s
                .Set("_Resolvers", new List<TransposeSystem.IResolver>())));
            transposeObject.SetActive(true);

            container.BindInstance(transpose).AsSingle();
            container.BindInterfacesAndSelfTo<ObjectFactory>().AsSingle()
                .WithArguments(Assets.CreateScriptableObject<ObjectFactorySettings>());
            // The factory maps the Crab and CrabItem entity types to the prefabs above.
            container.BindInterfacesAndSelfTo<GameObjectFactory>().AsSingle().WithArguments(prefabs);
            // Male and female crabs share one body prefab, scaled 1 unit per unit of mass.
            container.BindInterfacesAndSelfTo<CrabSpawner>().AsSingle().WithArguments(new CrabSpawner.Settings
            {
                CrabSpawnerSettings = Assets.CreateScriptableObject<CrabSpawnerSettings>(s => s
                    .Set("_ScaleUnitPerMassUnit", 1f)
                    .Set("_MaleCrabPrefab", bodyPrefab)
                    .Set("_FemaleCrabPrefab", bodyPrefab)),
                CrabMassSettings = Assets.CreateScriptableObject<CrabMassSettings>(),
            });
            container.BindInterfacesAndSelfTo<ItemsSystem>().AsSingle();
            container.BindInstance(new PickableComponent.Settings());

            // The scene's table is injected before it wakes, as the scene context does.
            var tableObject = new GameObject("SortingTable");
            tableObject.SetActive(false);
            _Component = tableObject.AddComponent<SortingTableComponent>();
            container.Inject(_Component);
            tableObject.SetActive(true);

            _Table = container.Resolve<SortingTable>();
            _Items = container.Resolve<ItemsSystem>();
            // One frame is stepped before any test acts.
            PlayerLoop.Step(0.02f);
        }

        public void Dispose() => PlayerLoop.Shutdown();

        /// <summary>
        /// Each crab added this way has all four flags set to true.
        /// </summary>
        private void AddCrabs(int count)
        {
            for (var i = 0; i < count; i++)
            {
                _Component.AddCrab(true, true, true, true);
            }
        }

        private void StartSorting()
        {
            // Each test starts sorting here before it takes any crab from the main pile.
            _Table.InvokeTriggerSortingStart();
            Assert.True(_Component.SortingActive);
        }

        [Fact]
        public void CrabsAreSortedFromTheMainPileIntoTheGoodPileAndUndoneBackToTheTable()
        {
            AddCrabs(3);
            Assert.Equal(3, _Table.MainPileCrabAmount);

            StartSorting();
            // Taking a crab moves it from the main pile onto the table and leaves it in
            // CrabInMoving.
            _Component.TakeCrabOutOfMainPile();
            var held = _Component.CrabInMoving;
            Assert.Equal(2, _Table.MainPileCrabAmount);
            Assert.Equal(1, _Table.CrabsOnTableAmount);

            // The table holds one crab at most.
            _Component.ReleaseCrab(false);
            _Component.TakeCrabOutOfMainPile();
            Assert.Equal(2, _Table.MainPileCrabAmount);
            Assert.False(_Component.CrabInHold);

            // The released crab is grabbed again and sent to the good pile, which clears the
            // table.
            _Component.GrabCrab(held);
            _Component.ChooseCrabPile(Pile.Good);
            Assert.Equal(1, _Table.GoodPileCrabAmount);
            Assert.Equal(0, _Table.CrabsOnTableAmount);

            // Undo takes the crab back off the good pile and onto the table.
            _Component.Undo();
            Assert.Equal(0, _Table.GoodPileCrabAmount);
            Assert.Equal(new[] { held.Crab }, _Table._OnTableCrabs);
        }

        [Fact]
        public void ASingleCrabLeavesTheGoodPileAsAnItemHoldingThatCrab()
        {
            AddCrabs(1);
            StartSorting();
            _Component.TakeCrabOutOfMainPile();
            var crab = _Component.CrabInMoving.Crab;
            _Component.ChooseCrabPile(Pile.Good);
            IEntityComponent added = null;
            // Subscribed only after the crab is on the good pile, so only the item handed out
            // below is seen.
            _Items.Added += (sender, args) => added = args.Component;

            // GetSingleCrab hands out an item wrapping the crab; the stepped frame lets the items
            // system raise Added.
            var item = _Component.GetSingleCrab(Pile.Good);
            PlayerLoop.Step(0.02f);

            Assert.Same(item, added);
            Assert.Same(crab, item.Entity.Crab);
            // The crab's own object is parented to the item.
            Assert.Same(item.transform, crab.Component.transform.parent);
            Assert.Equal(0, _Table.GoodPileCrabAmount);
            // With the crab gone the table has room for all ten crabs again.
            Assert.True(_Table.CanAddMoreCrabs(10));
            // Both piles are now empty, so both calls return null.
            Assert.Null(_Component.GetSingleCrab(Pile.Good));
            Assert.Null(_Component.GetSingleCrab(Pile.Bad));
        }

        [Fact]
        public void ACrabHeldBellyToTheCameraShowsWhetherItsSexIsRight()
        {
            // The first flag is false, and the test expects the sex to be reported as wrong.
            _Component.AddCrab(false, true, true, true);
            StartSorting();
            _Component.TakeCrabOutOfMainPile();
            var crab = _Component.CrabInMoving;
            bool? shown = null;
            _Table.GenderDetermined += (sender, args) => shown = args.GenderCorrect;

            _Component.TakeCrabToExamination();
            PlayerLoop.Step(0.02f);
            // Before the crab is turned, no result is raised.
            Assert.Null(shown);
            // Turned 90 degrees about X, the crab shows its belly, and the next frame reports the
            // sex as wrong.
            crab.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
            PlayerLoop.Step(0.02f);

            Assert.False(shown);
        }

        [Fact]
        public void MovingAPileIntoAContainerStopsAtItsCapacity()
        {
            AddCrabs(3);
            StartSorting();
            // All three crabs go one by one from the main pile onto the bad pile.
            for (var i = 0; i < 3; i++)
            {
                _Component.TakeCrabOutOfMainPile();
                _Component.ChooseCrabPile(Pile.Bad);
            }

            // A container that takes two crabs.
            var container = new CrabContainer { _MaxCrabs = 2 };
            _Component.MoveCrabsToContainer(Pile.Bad, container);

            // Two of the three crabs move; one stays in the bad pile and is not also in the
            // container.
            Assert.Equal(2, container.Crabs.Count);
            Assert.Equal(1, _Table.BadPileCrabAmount);
            Assert.DoesNotContain(_Table._BadPileCrabs[0], container.Crabs);
        }
    }
}
