using System;
using System.Collections.Generic;
using System.Linq;
using Sellaro.DeadliestCatch.Enemies;
using Sellaro.DeadliestCatch.Enemies.EnemyActions;
using Sellaro.DeadliestCatch.GameData.Calendar;
using Sellaro.DeadliestCatch.GameData.Crab;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Crab;
using Sellaro.DeadliestCatch.Systems;
using Sellaro.DeadliestCatch.Systems.Entities;
using Stubs.Engine;
using UnityEngine;
using Xunit;
using Zenject;

namespace Tests.Enemies
{
    public class EnemyTests
    {
        private sealed class Clock : IGameDateTimeInfo
        {
            public DateTime Current { get; set; }
            public float TimeScale => 1f;
        }

        private sealed class RunningSeason : ISeasonInfo
        {
            public IParticipants Participants => null;
            public DateTime StartDateTime => default;
            public DateTime EndDateTime => default;
            public TimeSpan Duration => default;
            public TimeSpan Remaining => default;
            public float Progress => 0f;
            public bool IsRunning => true;
            public event EventHandler<Season.StartedArgs> SeasonStarted;
            public event EventHandler<Season.EndedArgs> SeasonEnded;
            public event EventHandler<Season.CompletedArgs> SeasonCompleted;

            public void RegisterParticipant(int identifier, string captain, string vessel)
            {
            }
        }

        /// <summary>
        /// The one fishing place of the scanned map, 3 km east of Dutch Harbour.
        /// </summary>
        private static readonly Vector3 _Spot = new Vector3(3000f, 0f, 0f);

        private const int _MinutesInWater = 120;

        private readonly Clock _Clock = new Clock { Current = new DateTime(2020, 10, 15, 6, 0, 0) };
        private readonly ObjectFactory _ObjectFactory;
        private readonly EnemySettings _Settings;
        private readonly EnemiesController _Controller;
        private readonly Enemy _Enemy;
        private readonly List<Type> _PreviousActions = new List<Type>();

        public EnemyTests()
        {
            Data.UseSaveResolver();

            // A boat with six pots laid three to a line 300 m apart, a 1000 l tank burning 1 l a
            // minute, and a hold of 100 kg that counts as full from 90 kg; it never errs or loses pots.
            var settings = _Settings = Assets.CreateScriptableObject<EnemySettings>(s => s
                .Set("_AvailablePots", 6)
                .Set("_MinTimeOfPotsInWater", _MinutesInWater)
                .Set("_PotQuality", 1f)
                .Set("_BaitQuality", 1f)
                .Set("_MaxAmountOfCrabsInPot", 30)
                .Set("_FishingPoints", new[] { new EnemySettings.ProbabilityData { Probability = new Vector2(0.5f, 1f) } })
                .Set("_UsedFormations", Enemy.Formations.Line)
                .Set("_PotsInFormations", new Vector2Int(3, 4))
                .Set("_DistanceBetweenPotsInLinearFormation", new Vector2(300f, 300f))
                .Set("_TankVolume", Volume.FromLiters(1000))
                .Set("_FuelConsumptionPerMinute", Volume.FromLiters(1))
                .Set("_Speed", Speed.FromKnots(10))
                .Set("_CrabHold", Mass.FromKilograms(100))
                .Set("_MaxCrabHoldMargin", Mass.FromKilograms(90)));
            var enemiesSettings = new EnemiesController.Settings
            {
                Enemies = new List<EnemySettings> { settings },
                AllEnemySettings = new[] { settings }
            };

            // Crab draws are calendar tasks that these tests never run; crabs are put into the
            // pots by hand instead.
            var gameDateTime = new GameDateTime(new GameDateTime.Settings());
            var calendar = new CalendarFacade(new GameTaskManager(new GameTaskRunner(gameDateTime)), gameDateTime,
                Assets.CreateScriptableObject<SeasonSettings>());
            var crabGenerator = new CrabGenerator(new CrabGenerator.Settings
            {
                CrabGeneratorSettings = Assets.CreateScriptableObject<CrabGeneratorSettings>(s => s.Set("_DrawInterval", 30))
            }, calendar, null, null);

            var container = new DiContainer();
            container.BindInstance(enemiesSettings);
            container.BindInstance(crabGenerator);
            container.Bind<IGameDateTimeInfo>().FromInstance(_Clock);
            container.Bind<ISeasonInfo>().FromInstance(new RunningSeason());
            container.BindInterfacesAndSelfTo<ObjectFactory>().AsSingle().WithArguments(
                Assets.CreateScriptableObject<ObjectFactorySettings>(s => s.Factories =
                    new Dictionary<EntityType, IEntityState> { [EntityType.Enemy] = new Enemy.State() }));
            _ObjectFactory = container.Resolve<ObjectFactory>();

            // The map scan reads the ocean's fishing conditions; its result is given here: the
            // spot, and a place whose catch probability no fishing point of the boat takes.
            var controller = _Controller = new EnemiesController(enemiesSettings, crabGenerator, null, _ObjectFactory);
            SetPlaces(new Vector3(-1000f, 0.2f, 0f), _Spot + Vector3.up * 0.9f);
            container.BindInstance(controller);

            _Enemy = _ObjectFactory.Create<Enemy>(EntityType.Enemy);
            _Enemy.CurrentActionChanged += (sender, args) => _PreviousActions.Add(args.PreviousAction);
            _Enemy.ClearState(1);
            _Enemy.SpawnEnemy();
        }

        private void SetPlaces(params Vector3[] places) =>
            typeof(EnemiesController).GetProperty(nameof(EnemiesController.AllPlaces)).SetValue(_Controller,
                new Sirenix.Utilities.ImmutableList<Vector3>(places));

        private void RunUntil(Func<bool> done, int maxMinutes = 24 * 60, params Enemy[] others)
        {
            for (var minute = 0; minute < maxMinutes && !done(); minute++)
            {
                _Clock.Current = _Clock.Current.AddMinutes(1);
                _Enemy.Update();
                foreach (var other in others)
                {
                    other.Update();
                }
            }

            Assert.True(done(), "The boat did not get there in time.");
        }

        private static Crab NewCrab(double kilograms, bool valid = true) => new Crab
        {
            Mass = Mass.FromKilograms(kilograms),
            IsGenderCorrect = valid,
            IsMaturityCorrect = true,
            IsAlive = true
        };

        [Fact]
        public void AFreshBoatLeavesHarbourAndSetsAFormationAtTheFishingPlace()
        {
            var state = _Enemy.EnemyState;
            Assert.True(state.IsInDutchHarbour);
            Assert.Equal(Vector3.zero, state.Position);
            Assert.Equal(1000d, state.CurrentFuel.TotalLiters, 3);
            Assert.Equal(6, state.PotsLeft);

            RunUntil(() => _Enemy.CrabPots.Count == 3);

            Assert.Equal(3, state.PotsLeft);
            Assert.False(state.IsInDutchHarbour);
            Assert.InRange(state.CurrentFuel.TotalLiters, 950d, 999d);
            Assert.Single(_Enemy.CrabPots.Select(x => x.FormationIndex).Distinct());
            Assert.All(_Enemy.CrabPots, x => Assert.InRange(Vector3.Distance(x.Position, _Spot), 0f, 601f));
        }

        [Fact]
        public void PotsComeUpOnlyAfterTheirSoakTimeAndOnlyValidCrabsAreKept()
        {
            RunUntil(() => _Enemy.CrabPots.Count == 3);
            var first = _Enemy.CrabPots[0];
            var valid = NewCrab(2);
            first.AddCrab(valid);
            first.AddCrab(NewCrab(3, false));

            RunUntil(() => _Enemy.CrabPots.Count == 2);

            Assert.DoesNotContain(first, _Enemy.CrabPots);
            Assert.True((_Clock.Current - first.DroppedIntoWaterDate).TotalMinutes >= _MinutesInWater);
            Assert.Equal(new[] { valid }, _Enemy.UnsoldCrabs);
            Assert.Equal(2d, _Enemy.EnemyState.CrabHold.TotalKilograms, 3);
            Assert.Equal(4, _Enemy.EnemyState.PotsLeft);
        }

        [Fact]
        public void AFullHoldSendsTheBoatHomeWhereTheHoldIsEmptiedAndTheTankFilled()
        {
            RunUntil(() => _Enemy.CrabPots.Count == 3);
            _Enemy.CrabPots[0].AddCrab(NewCrab(95));
            RunUntil(() => _Enemy.CrabPots.Count == 2);
            Assert.True(_Enemy.EnemyState.HoldFull);
            // Fuel for one minute, which runs out in it: all the way home the boat is towed.
            _Enemy.EnemyState.CurrentFuel = Volume.FromLiters(1);
            var setOff = _Clock.Current;

            RunUntil(() => _Enemy.EnemyState.IsInDutchHarbour);

            var state = _Enemy.EnemyState;
            Assert.Equal((_Clock.Current - setOff).TotalMinutes * _Enemy.MetersPerMinute, state.DistanceOfTowing, 1);
            Assert.Equal(Vector3.zero, state.Position);
            Assert.Equal(0d, state.CrabHold.TotalKilograms);
            Assert.Equal(1000d, state.CurrentFuel.TotalLiters, 3);
            Assert.False(state.HoldFull);
            Assert.Equal(_Clock.Current, state.LastDutchHarbourVisit);
            // Two pots stay in the water, and the controller sells the hold on this change.
            Assert.Equal(2, _Enemy.CrabPots.Count);
            Assert.Contains(typeof(BackToDutchHarbour), _PreviousActions);
        }

        [Fact]
        public void ASavedBoatIsRestoredAndCarriesOnAlike()
        {
            RunUntil(() => _Enemy.CrabPots.Count == 3);
            _Enemy.CrabPots[0].AddCrab(NewCrab(2));
            _Enemy.CrabPots[1].AddCrab(NewCrab(4));
            RunUntil(() => _Enemy.CrabPots.Count == 2);

            var copy = _ObjectFactory.Create<Enemy>(EntityType.Enemy);
            copy.Deserialize(_Enemy.Serialize());

            Assert.Equal(_Enemy.EnemyState.Position, copy.EnemyState.Position);
            Assert.Equal(_Enemy.EnemyState.PotsLeft, copy.EnemyState.PotsLeft);
            Assert.Equal(_Enemy.EnemyState.CurrentFuel.TotalLiters, copy.EnemyState.CurrentFuel.TotalLiters, 3);
            Assert.Equal(_Enemy.CrabPots.Select(x => (x.Position, x.DroppedIntoWaterDate, x.GetAmount())),
                copy.CrabPots.Select(x => (x.Position, x.DroppedIntoWaterDate, x.GetAmount())));
            Assert.Equal(new[] { 2d }, copy.UnsoldCrabs.Select(x => x.Mass.TotalKilograms));

            RunUntil(() => _Enemy.CrabPots.Count == 1, others: copy);

            Assert.Single(copy.CrabPots);
            Assert.Equal(_Enemy.EnemyState.Position, copy.EnemyState.Position);
            Assert.Equal(new[] { 2d, 4d }, copy.UnsoldCrabs.Select(x => x.Mass.TotalKilograms));
        }

        [Fact]
        public void ABoatThatCanSetMorePotsWhileItsFormationSoaksSetsThemRatherThanWait()
        {
            RunUntil(() => _Enemy.CrabPots.Count == 3);
            // A second fishing place, 3 km west of Dutch Harbour, opens for the three pots left on board.
            SetPlaces(new Vector3(-1000f, 0.2f, 0f), _Spot + Vector3.up * 0.9f, -_Spot + Vector3.up * 0.9f);
            _Enemy.EnemyState.HasFreeSpots = true;

            new PickUpFormation().InitAction(_Enemy.EnemyState, _Settings, _Enemy, _Clock.Current);

            RunUntil(() => _Enemy.CrabPots.Count == 6, _MinutesInWater);
            Assert.Equal(0, _Enemy.EnemyState.PotsLeft);
            Assert.Equal(3, _Enemy.CrabPots.Count(x => Vector3.Distance(x.Position, -_Spot) < 601f));
        }
    }
}
