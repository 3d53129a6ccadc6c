/*
 * Checks the harbour's money rules on the game's own classes joined in a Zenject container: the
 * shop basket, the gas station and its window, the fuel tank, crab processing with its fines,
 * paying fines and hiring crew. xUnit builds a fresh instance for each test, so each test gets its
 * own container holding one FinesOffice and a Game whose wallet starts at 1000 US dollars, and
 * every expected balance counts from that 1000. Tests that need fines or a calendar call BindFines
 * and StartSeason, which add the schedule, the services and a started season. Dispose disposes the
 * calendar if one was started, then stops coroutines and the stub player loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MEC;
using Sellaro.DeadliestCatch.GameData;
using Sellaro.DeadliestCatch.GameData.Calendar;
using Sellaro.DeadliestCatch.GameData.Database;
using Sellaro.DeadliestCatch.GameData.Game;
using Sellaro.DeadliestCatch.GameData.Multipliers;
using Sellaro.DeadliestCatch.GameData.Pricing;
using Sellaro.DeadliestCatch.GameData.ShopData;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.GameData.Violations;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Crab;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using Sellaro.DeadliestCatch.Gameplay.Enhancements;
using Sellaro.DeadliestCatch.Gameplay.Services;
using Sellaro.DeadliestCatch.Gameplay.Ship;
using Sellaro.DeadliestCatch.Gameplay.Vessel;
using Sellaro.DeadliestCatch.Structure;
using Sellaro.DeadliestCatch.Systems.SceneLoading;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using Stubs.Engine;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Zenject;

namespace Tests.Gameplay
{
    /// <summary>
    /// The rules the harbour's jobs rest on, through the game's classes as its installers join them.
    /// </summary>
    public class HarbourRulesTests : IDisposable
    {
        /// <summary>
        /// One container per test instance; the constructor binds the Game in it, and each test
        /// adds only the bindings it needs.
        /// </summary>
        private readonly DiContainer _Container = new DiContainer();

        /// <summary>
        /// Set only by StartSeason, so it stays null in tests without a season and Dispose skips
        /// it.
        /// </summary>
        private CalendarFacade _Calendar;

        public HarbourRulesTests()
        {
            Scenes.CreateLoaded("Harbour");
            // The same FinesOffice instance is bound and also handed to the Game, so both work
            // with one office.
            var office = new FinesOffice();
            _Container.BindInstance(office);
            // The settings' _Money of 1000 dollars is the wallet that every assertion in this
            // class measures against.
            _Container.Bind<Game>().FromInstance(new Game(new Game.Settings
            {
                Default = ScriptableObject.CreateInstance<GameplaySettings>().Set("_Money", Currency.FromUnitedStatesDollars(1000))
            }, office));
            _Container.Bind<InitialValues>().AsSingle();
        }

        public void Dispose()
        {
            // The calendar leaves the save system's register, as at the end of its scene.
            (_Calendar as IDisposable)?.Dispose();
            Timing.KillCoroutines();
            PlayerLoop.Shutdown();
        }

        /// <summary>
        /// Resolved on each access, but the binding is FromInstance, so every access returns the
        /// same Game.
        /// </summary>
        private Game Game => _Container.Resolve<Game>();

        [Fact]
        public void TheBasketChargesTheChosenAmountsAndTakesNoNewTypeOnceOverTheWallet()
        {
            var basket = new ShopBasket(Game);

            // A second add of a type already in the basket sets its amount rather than adding to
            // it: 5 buoys at 50 plus 2 pots at 400 is 250 + 800 = 1050, where 7 buoys would have
            // made 1150.
            basket.AddItemToBasket(EntityType.Buoy, 2, 50f);
            basket.AddItemToBasket(EntityType.Buoy, 5, 50f);
            basket.AddItemToBasket(EntityType.CrabPot, 2, 400f);
            Assert.Equal(1050, basket.TotalCost.TotalUnitedStatesDollars);
            Assert.True(basket.IsCostGreaterThanMoneyInWallet);

            // The cost is already over the 1000 in the wallet, so a type not yet in the basket is
            // refused.
            basket.AddItemToBasket(EntityType.PenetratingOil, 1, 10f);
            Assert.False(basket.InBasketItemsToAmountMap.ContainsKey(EntityType.PenetratingOil));

            // Without the pots only the buoys are charged: 1000 - 250 = 750, and buying empties
            // the basket.
            basket.RemoveAllItemsOfType(EntityType.CrabPot);
            basket.BuyConfirmed();
            Assert.Equal(750, Game.Money.TotalUnitedStatesDollars);
            Assert.Empty(basket.InBasketItemsToAmountMap);
        }

        [Fact]
        public void RefuellingNeedsTheMoneyAndStopsAtTheTankEnlargedByItsUpgrade()
        {
            // The test's sums show this station charging 0.89 dollars per litre.
            var station = new GasStation(null);
            var tank = new FuelTank(Volume.FromLiters(100), Volume.FromLiters(1000));
            var money = Currency.FromUnitedStatesDollars(50);
            var storage = tank.CurrentVolume;

            // 100 litres at 0.89 is 89 dollars, over the 50 held, so neither ref value changes; 50
            // litres cost 44.5, leaving 5.5 dollars, and the storage grows from 100 to 150 litres.
            Assert.Equal(GasStation.TransactionResult.NotEnoughMoney, station.Purchase(Volume.FromLiters(100), ref money, ref storage));
            Assert.Equal(GasStation.TransactionResult.Success, station.Purchase(Volume.FromLiters(50), ref money, ref storage));
            Assert.Equal(50 - 0.89 * 50, money.TotalUnitedStatesDollars, 6);
            Assert.Equal(150, storage.TotalLiters, 6);

            // The modifier takes the 1000-litre maximum to 1500, and a 2000-litre refuel stops
            // there.
            tank.MaxVolumeModifier.Add(1.5f);
            tank.Refuel(Volume.FromLiters(2000));
            Assert.Equal(1500, tank.CurrentVolume.TotalLiters, 6);
        }

        [Fact]
        public void TheFuelChosenStopsWhereItsWeightWouldOverloadTheVessel()
        {
            // 0.85 kg per litre, placed in a constants database inside a GameDatabase registered
            // with the stub resources under its type name.
            var density = new Density(Mass.FromKilograms(0.85), Volume.FromLiters(1));
            var database = ScriptableObject.CreateInstance<GameDatabase>().Set("_ConstantsDatabase", ScriptableObject.CreateInstance<ConstantsDatabase>().Set("_FuelDensity", density));
            Stubs.Engine.Resources.Register(nameof(GameDatabase), database);
            _Container.Bind<GasStation>().FromInstance(new GasStation(null));
            // The window is built by the container, so it gets the GasStation bound just above.
            var window = _Container.InstantiateComponent<GasStationWindow>(new GameObject("GasStationWindow"));
            // The window's texts, sliders and button, as its prefab holds them.
            var widgets = typeof(GasStationWindow).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Where(f => typeof(Component).IsAssignableFrom(f.FieldType)).ToDictionary(f => f.Name, f =>
                {
                    // A new object of the field's own type for each non-public component field,
                    // keyed by field name so the test can reach the slider and the confirm button.
                    Component widget = new GameObject(f.Name).AddComponent(f.FieldType);
                    f.SetValue(window, widget);
                    return widget;
                });
            // Filled by the purchase callback passed to Show; stays zero if confirming buys
            // nothing.
            Volume bought = default;

            try
            {
                // 100 of 1000 litres in the tank, 85 kg under the vessel's limit: 100 litres more at most.
                window.Show(new GasStationProperties(null, new GasStationProperties.EventData(null, (sender, args) => bought = args.Volume),
                    new GasStationProperties.NumericData(Currency.FromUnitedStatesDollars(1000), Volume.FromLiters(100), Volume.FromLiters(1000),
                        Mass.FromKilograms(9915), Mass.FromKilograms(10000), density, Currency.FromUnitedStatesDollars(0.89))));
                ((Slider)widgets["_FuelSlider"]).value = 1f;
                ((Button)widgets["_ConfirmButton"]).onClick.Invoke();
            }
            finally
            {
                // Destroyed in finally, so the database is removed even if Show or the click
                // throws.
                UnityEngine.Object.DestroyImmediate(database);
            }

            // The slider at its top gives the limit set by weight, not the 900 litres of free tank
            // space: 85 kg / 0.85 kg per litre = 100 litres.
            Assert.Equal(100, bought.TotalLiters, 1);
        }

        [Fact]
        public void TheFactoryPaysForValidCrabsAndTheInvalidAreFinedOverTheThreshold()
        {
            // Crabs sell at 4 dollars per kg, set through the pricing database in a registered
            // GameDatabase.
            var database = ScriptableObject.CreateInstance<GameDatabase>().Set("_PricingDatabase", ScriptableObject.CreateInstance<PricingDatabase>()
                .Set("_CrabsSellPricePerKG", ScriptableObject.CreateInstance<PricePerUnitPreset>().Set("_Price", Currency.FromUnitedStatesDollars(4))));
            Stubs.Engine.Resources.Register(nameof(GameDatabase), database);
            // A multiplier value of 1, passed both to the hold and to the factory's settings.
            var multiplier = ScriptableObject.CreateInstance<MultiplierPreset>().Set("_MultiplierValue", 1f);
            var hold = new CargoHold(Mass.FromKilograms(1000), multiplier);
            BindFines();
            StartSeason(10);
            // The hold is passed as an argument, so the factory processes the very hold the test
            // fills.
            _Container.BindInterfacesAndSelfTo<ProcessingFactory>().AsSingle().WithArguments(new ProcessingFactory.Settings().Set("_CrabsWeightMultiplier", multiplier), hold);
            _Container.Bind<CrabPotSystem>().FromInstance(new CrabPotSystem(null, null));
            _Container.Bind<VesselTowingService>().FromInstance(new VesselTowingService(null));
            // The event handlers are initialized by hand: a bare DiContainer calls no
            // IInitializable on its own.
            _Container.BindInterfacesAndSelfTo<EventHandlers>().AsSingle();
            ((IInitializable)_Container.Resolve<EventHandlers>()).Initialize();
            var factory = _Container.Resolve<ProcessingFactory>();
            var fines = _Container.Resolve<IFinesService>();

            try
            {
                // 3 valid crabs and 1 dead one: 25% invalid, over the 20% threshold.
                for (int i = 0; i < 4; i++)
                {
                    // Index 0 is the dead crab; every crab weighs 2 kg.
                    hold.Add(new Crab { IsAlive = i > 0, IsGenderCorrect = true, IsMaturityCorrect = true, Mass = Mass.FromKilograms(2) });
                }
                // The data is calculated first; ApplyProcessing then pays the income into the
                // wallet and empties the hold.
                var data = factory.CalculateCrabProcessingData();
                factory.ApplyProcessing();

                // Only the three live crabs count as good: 3 × 2 kg = 6 kg.
                Assert.Equal(6, data.CaughtGoodCrabsMass.TotalKilograms, 6);
                Assert.Equal(1000 + data.TotalIncome.TotalUnitedStatesDollars, Game.Money.TotalUnitedStatesDollars, 6);
                Assert.True(data.TotalIncome.TotalUnitedStatesDollars > 0);
                Assert.Empty(((ICrabCargoHold)hold).Crabs);
                // The expected fine is 2 * 7, with 7 the fine amount BindFines puts in the
                // schedule.
                Assert.Equal(2 * 7, fines.TotalUnpaidAmount.TotalUnitedStatesDollars, 6);

                // 1 dead crab in 6 stays under the threshold.
                for (int i = 0; i < 6; i++)
                {
                    // The hold was emptied by the first round, so this round holds only these six
                    // crabs.
                    hold.Add(new Crab { IsAlive = i > 0, IsGenderCorrect = true, IsMaturityCorrect = true, Mass = Mass.FromKilograms(2) });
                }
                factory.CalculateCrabProcessingData();
                factory.ApplyProcessing();
                // Still 14: 1 of 6 is about 16.7%, under the 20% threshold, so no new fine is
                // added.
                Assert.Equal(14, fines.TotalUnpaidAmount.TotalUnitedStatesDollars, 6);
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(database);
            }
        }

        [Fact]
        public void PayingFinesTakesTheWholeUnpaidTotalOrNothing()
        {
            BindFines();
            StartSeason(10);
            var fines = _Container.Resolve<IFinesService>();
            // 700 + 600 = 1300 owed, more than the 1000 in the wallet.
            fines.IssueTicket(ViolationType.AbandonedCrabPot, Currency.FromUnitedStatesDollars(700));
            fines.IssueTicket(ViolationType.TowingServices, Currency.FromUnitedStatesDollars(600));

            // With too little money nothing is paid: the wallet stays at 1000 and all 1300 stays
            // unpaid.
            fines.PayAllFines();
            Assert.Equal(1000, Game.Money.TotalUnitedStatesDollars);
            Assert.Equal(1300, fines.TotalUnpaidAmount.TotalUnitedStatesDollars);

            Game.Money += Currency.FromUnitedStatesDollars(500);
            // 1500 now covers the total: 1500 - 1300 = 200, and every violation is marked paid.
            fines.PayAllFines();
            Assert.Equal(200, Game.Money.TotalUnitedStatesDollars);
            Assert.True(fines.Violations.Values.SelectMany(v => v).All(v => v.IsPaid));
        }

        [Fact]
        public void HiringChargesTheDailyCostForEachDayLeftInTheSeason()
        {
            StartSeason(10);
            // 36 hours into a 10-day season leaves 8.5 days.
            _Container.Resolve<IGameDateTimeManagement>().Current += TimeSpan.FromHours(36);
            _Container.Bind<Crew>().AsSingle().WithArguments(1);
            // Each crewman is built in its own subcontainer from CrewmanInstaller.
            _Container.BindFactory<CrewmanRuntimePreset, Crewman, Crewman.Factory>().FromSubContainerResolve().ByInstaller<CrewmanInstaller>();
            _Container.Bind<CrewmenManagement>().AsSingle();
            var window = _Container.InstantiateComponent<HireCrewWindow>(new GameObject("HireCrewWindow"));
            // The row prefab the window copies for each offered crewman, with the icon, name,
            // price and hire button fields set.
            var row = Assets.NewPrefab("CrewmanWindowObject");
            row.AddComponent<CrewmanWindowObject>().Set("_Icon", row.AddComponent<Image>()).Set("_Name", Assets.NewPrefab("Name", row.transform).AddComponent<TextMeshProUGUI>())
                .Set("_Price", Assets.NewPrefab("Price", row.transform).AddComponent<TextMeshProUGUI>()).Set("_HireButton", row.AddComponent<Button>());
            // Rows go under the window's own transform, so GetComponentInChildren below finds the
            // single row.
            window.Set("_CrewmanWindowObjectPrefab", row).Set("_CrewmenContainter", window.transform);
            // The recruiting cost, charged for each day left in the season.
            var preset = ScriptableObject.CreateInstance<CrewmanPreset>().Set("_RecruitingCost", 40f);

            window.Show(new HireCrewWindowProperties(new List<CrewmanRuntimePreset> { new CrewmanRuntimePreset(preset, JsonUtility.FromJson<CrewmenNames.CrewmanName>("{\"_FirstName\": {\"_TranslationKey\": \"Tom\"}, \"_LastName\": {}}")) }, null));
            // Clicking the row's hire button hires the one offered crewman.
            window.GetComponentInChildren<CrewmanWindowObject>().GetComponent<Button>().onClick.Invoke();

            // 8.5 days left count as 9.
            Assert.Equal(1000 - 40 * 9, Game.Money.TotalUnitedStatesDollars, 6);
            Assert.Equal(1, _Container.Resolve<Crew>().CurrentCrewSize);
        }

        /// <summary>
        /// Binds the fine schedule (a 20% threshold for inappropriate crabs and a 7-dollar fine),
        /// GameServices with its interfaces, an EnhancementsManager built from an empty list of
        /// definitions, and the modified schedule, which is initialized by hand because the
        /// container runs no initializables.
        /// </summary>
        private void BindFines()
        {
            var schedule = ScriptableObject.CreateInstance<ScheduleOfFines>().Set("_InappropriateCrabsCatchingThreshold", 20)
                .Set("_InappropriateCrabsCatchingFineAmount", Currency.FromUnitedStatesDollars(7));
            _Container.BindInstance(schedule);
            _Container.BindInterfacesAndSelfTo<GameServices>().AsSingle();
            _Container.Bind<IEnhancementsManager>().FromInstance(new EnhancementsManager(new List<EnhancementDefinition>()));
            _Container.BindInterfacesAndSelfTo<ModifiedScheduleOfFines>().AsSingle();
            _Container.Resolve<ModifiedScheduleOfFines>().Initialize();
        }

        /// <summary>
        /// The calendar as its installer joins it, with a season of the given days started.
        /// </summary>
        private void StartSeason(int days)
        {
            // Both components of the duration get the same value, so the season lasts exactly the
            // given number of days.
            var duration = ScriptableObject.CreateInstance<SeasonDuration>().Set("_Duration", new Vector2Int(days, days));
            _Container.BindInstance(ScriptableObject.CreateInstance<SeasonSettings>().Set("_Duration", duration));
            _Container.BindInstance(new GameDateTime.Settings());
            _Container.Bind<GameDateTime>().AsSingle();
            _Container.Bind<GameTaskRunner>().AsSingle();
            // GameTaskManager and its interface resolve to one shared instance.
            _Container.Bind(typeof(GameTaskManager), typeof(IGameTaskManager)).To<GameTaskManager>().AsSingle();
            _Container.Bind<Season>().AsSingle();
            _Container.Bind<DeadliestCatchSceneManager>().FromInstance(new DeadliestCatchSceneManager(null, null));
            // One CalendarFacade serves all four types; the same instance is kept in _Calendar so
            // Dispose can release it.
            _Container.Bind(typeof(CalendarFacade), typeof(ISeasonInfo), typeof(IGameDateTimeInfo), typeof(IGameDateTimeManagement)).To<CalendarFacade>().AsSingle();
            _Calendar = _Container.Resolve<CalendarFacade>();
            ((IInitializable)_Calendar).Initialize();
        }
    }
}
