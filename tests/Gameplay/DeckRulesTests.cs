using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using MEC;
using Sellaro.DeadliestCatch.Enemies;
using Sellaro.DeadliestCatch.GameData.Calendar;
using Sellaro.DeadliestCatch.GameData.Crab;
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sellaro.DeadliestCatch.GameData.Multipliers;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.GameData.WorldMap;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Crab;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Ship;
using Sellaro.DeadliestCatch.GamePlay.FishingConditions;
using Sellaro.DeadliestCatch.Systems;
using Sellaro.DeadliestCatch.Systems.Entities;
using Stubs.Engine;
using UnityEngine;
using Xunit;
using Zenject;
using Bait = Sellaro.DeadliestCatch.Gameplay.Bait.Bait;

namespace Tests.Gameplay
{
    /// <summary>
    /// The rules the deck jobs rest on: grinding, catching, the hold's limit, repair and wear.
    /// </summary>
    public class DeckRulesTests : IDisposable
    {
        private readonly DiContainer _Container = new DiContainer();
        private readonly GameDateTime _Clock = new GameDateTime(new GameDateTime.Settings());
        private readonly GameTaskRunner _Tasks;
        private readonly CalendarFacade _Calendar;

        public DeckRulesTests()
        {
            Data.UseSaveResolver();
            _Tasks = new GameTaskRunner(_Clock);
            _Calendar = new CalendarFacade(new GameTaskManager(_Tasks), _Clock, Assets.CreateScriptableObject<SeasonSettings>());
            _Container.BindInterfacesAndSelfTo<ObjectFactory>().AsSingle().WithArguments(
                Assets.CreateScriptableObject<ObjectFactorySettings>(s => s.Factories = new Dictionary<EntityType, IEntityState>
                {
                    [EntityType.HerringBait] = new Bait.State { Type = EntityType.HerringBait }
                }));
            _Container.BindInterfacesAndSelfTo<ItemsSystem>().AsSingle();
        }

        public void Dispose()
        {
            // Stops MEC coroutines, such as grinding, so they do not run on into the next test.
            Timing.KillCoroutines();
            PlayerLoop.Shutdown();
        }

        private static T Asset<T>(string json) where T : ScriptableObject
            => Assets.CreateScriptableObject<T>(s => JsonUtility.FromJsonOverwrite(json.Replace('\'', '"'), s));

        /// <summary>
        /// The clock jumps the whole span and the runner is ticked once, so it has to catch up on
        /// every task due in between; the wear test counts 61 ticks from one 60-minute call.
        /// </summary>
        private void RunGameMinutes(int minutes)
        {
            _Clock.Current = _Clock.Current.AddMinutes(minutes);
            _Tasks.Tick();
        }

        [Fact]
        public void ABaitBlockIsGroundAfterThreeSecondsIntoItsPortionsOfItsQuality()
        {
            var preset = Asset<GrinderPreset>("{}")
                .Set("_Constraints", Asset<EntityTypeList>($"{{'_Descriptors': [{(int)EntityType.HerringBaitBlock}]}}"))
                .Set("_Extensions", new GrinderExtensionsList { Extensions = new List<GrinderPresetExtension>
                {
                    Asset<GrinderConversionPreset>($"{{'_ConversionTypes': [{{'InType': {(int)EntityType.HerringBaitBlock}, 'OutCount': 4, 'OutType': {(int)EntityType.HerringBait}}}]}}")
                } });
            var items = _Container.Resolve<ItemsSystem>();
            var grinder = new Grinder(preset, _Container.Resolve<ObjectFactory>(), items);
            var block = _Container.Resolve<ObjectFactory>().Create(new BaitBlock.State { Type = EntityType.HerringBaitBlock, Durability = 0.6f });
            items.Add(block);

            Assert.True(grinder.TryGrind((BaitBlock)block));
            // A block that is already being ground cannot be ground again.
            Assert.False(grinder.TryGrind((BaitBlock)block));
            // 29 steps of 0.1 s is 2.9 s, still short of three seconds; the 0.2 s step below takes
            // it to 3.1 s.
            for (var i = 0; i < 29; i++)
            {
                PlayerLoop.Step(0.1f);
            }
            Assert.Equal(Grinder.WorldStateEnum.Grinding, grinder.WorldState);
            PlayerLoop.Step(0.2f);

            Assert.Equal(Grinder.WorldStateEnum.Idle, grinder.WorldState);
            var portions = grinder.Content[EntityType.HerringBait];
            Assert.Equal(4, portions.Count);
            // Each portion keeps the block's durability of 0.6 as its quality.
            Assert.All(portions, p => Assert.Equal(0.6f, ((IDurableEquipment)p).Durability, 3));
            Assert.DoesNotContain(block, items.Vessel);
            Assert.Equal(EntityType.HerringBait, grinder.Take().Type);
            // Taking one of the four portions leaves 3 of 4: 0.75.
            Assert.Equal(0.75f, grinder.FillAmount);
        }

        [Fact]
        public void DrawsFillAPotUpToItsMaximumAndAZeroFactorCatchesNothing()
        {
            // Ten draws every half hour; the chance is bait × pot coefficient × conditions, and the
            // condition curves give 1 (read at a spot the mask marks as land: no texture lookups).
            var one = AnimationCurve.Constant(0f, 100f, 1f);
            var linear = AnimationCurve.Linear(0f, 0f, 1f, 1f);
            var settings = Asset<CrabGeneratorSettings>("{'_DrawInterval': 30}")
                .Set("_CrabDrawFrequencyCurve", AnimationCurve.Constant(0f, 1000f, 10f))
                .Set("_TemperatureCurve", one).Set("_Seabed", one).Set("_DepthCurve", one)
                .Set("_CrabPotCoefficientCurve", linear).Set("_BaitEfficiencyCurve", linear);
            // A 1×1 white mask marks every point as land.
            var land = new Texture2D(1, 1);
            land.SetPixel(0, 0, Color.white);
            // Created without running its constructor; only _Data is filled in.
            var map = (WorldMap)RuntimeHelpers.GetUninitializedObject(typeof(WorldMap));
            map.Set("_Data", Asset<WorldMapData>("{'_MapWidthToRealKilometers': 1, '_WorldToRealUnits': 1}"));
            var conditions = new FishingConditions(Assets.CreateScriptableObject<FishingConditionsData>()
                .Set("_LandMask", land).Set("_Perlin3D", new Material((Shader)null)), null, map);
            _Container.BindInstance(new CrabGenerator(new CrabGenerator.Settings
            {
                CrabGeneratorSettings = settings, CrabMassSettings = Assets.CreateScriptableObject<CrabMassSettings>()
            }, _Calendar, conditions, new CrabPopulationSystem()));

            var baited = _Container.Instantiate<EnemyCrabPot>();
            baited.InitCrabPot(1f, 1f, Vector3.zero, 0, 5, _Clock.Current);
            baited.StartCrabPot();
            var openDoor = _Container.Instantiate<EnemyCrabPot>();
            // A first factor of 0 makes the product of the chance 0.
            openDoor.InitCrabPot(0f, 1f, Vector3.zero, 0, 5, _Clock.Current);
            openDoor.StartCrabPot();

            RunGameMinutes(29);
            Assert.Equal(0, baited.GetAmount());
            // 60 minutes in all cover one 30-minute draw interval: ten draws at a chance of 1
            // would give ten crabs, and the pot stops at its maximum of 5.
            RunGameMinutes(31);

            Assert.Equal(5, baited.GetAmount());
            Assert.Equal(0, openDoor.GetAmount());
        }

        [Fact]
        public void TheHoldRefusesACrabThatWouldTakeItPastItsWeightLimit()
        {
            var hold = new CargoHold(Mass.FromKilograms(10), Asset<MultiplierPreset>("{'_MultiplierValue': 1}"));
            Crab Crab(double kilograms) => new Crab { Mass = Mass.FromKilograms(kilograms) };

            Assert.True(hold.TryAdd(Crab(4)));
            Assert.True(hold.TryAdd(Crab(6)));
            // 4 + 6 reaches the 10 kg limit exactly and is taken; 0.5 kg more would make 10.5 kg.
            Assert.False(hold.TryAdd(Crab(0.5)));
            Assert.Equal(10d, hold.CurrentWeight.TotalKilograms, 3);
        }

        [Fact]
        public void OilRepairsAWornMachineAtItsRateWhileItWearsAtItsOwn()
        {
            // The oil wears 10 % a second and repairs the coiler 20 % a second.
            var tool = Asset<RepairToolSettings>($"{{'_UsageRate': {{'_ValuePerSecond': 10}}, '_RepairedObjects': [{{'_RepairedObject': {(int)EntityType.CoilingSystem}, '_RepairLevel': {{'_ValuePerSecond': 20}}}}]}}");
            _Container.BindInstance(Assets.CreateScriptableObject<CoilerSettings>());
            var coiler = _Container.Instantiate<Coiler>();
            ((IDeteriorable)coiler).Deteriorate(0.5f);
            var oil = (IRepairTool)_Container.Instantiate<PenetratingOil>(new object[] { tool });

            Assert.True(oil.IsAbleToRepair(coiler));
            for (var i = 0; i < 10; i++)
            {
                PlayerLoop.Step(0.1f);
                oil.Repair(coiler);
            }

            // 10 steps of 0.1 s is 1 s: the coiler goes from 0.5 to 0.7 and the oil from 1 to 0.9.
            Assert.Equal(0.7f, ((IDurableEquipment)coiler).Durability, 3);
            Assert.Equal(0.9f, ((IDurableEquipment)oil).Durability, 3);
        }

        [Fact]
        public void MachinesWearEveryGameMinuteAtTheirHourlyRate()
        {
            // 6 % an hour is 0.1 % a game minute.
            var presets = Asset<DeteriorationPresets>("{'_HydraulicSystemContext': {'_Coiler': {'_DeteriorationPercentage': 6}}}");
            _Container.BindInstance(Assets.CreateScriptableObject<CoilerSettings>());
            var coiler = _Container.Instantiate<Coiler>();
            var machines = new HydraulicSystem(new List<IHydraulicDevice> { coiler }, presets.HydraulicDevices);
            IInitializable wear = new DeteriorateOverTime(new List<IDeteriorationSystem> { machines }, _Calendar, _Calendar);
            wear.Initialize();

            RunGameMinutes(60);

            // The first tick is at the start, then one a minute: 61 ticks of 0.1 % each.
            Assert.Equal(1f - 61 * 0.001f, ((IDurableEquipment)coiler).Durability, 4);
        }
    }
}
