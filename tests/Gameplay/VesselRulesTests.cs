/*
 * Builds one vessel by hand from a fresh game clock, task runner and calendar, with a full 1000 L
 * tank and scriptable-object settings, then checks its gear limits, its fuel burn per game minute,
 * its travel estimates and the towing fine that an empty tank raises. xUnit creates a new instance
 * for each test, so every test starts from a full tank and a fresh clock, and Dispose tears the
 * vessel down afterwards. Fuel burns through tasks on the calendar's runner, so a test moves the
 * clock through IGameDateTimeManagement to make those tasks run.
 */
using System;
using System.Runtime.CompilerServices;
using Sellaro.DeadliestCatch.GameData.Calendar;
using Sellaro.DeadliestCatch.GameData.Ship;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.GameData.Violations;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Services;
using Sellaro.DeadliestCatch.Gameplay.Vessel;
using Sellaro.DeadliestCatch.Structure;
using Sellaro.DeadliestCatch.Systems.SceneLoading;
using Stubs.Engine;
using UnityEngine;
using Xunit;
using Zenject;

namespace Tests.Gameplay
{
    public class VesselRulesTests : IDisposable
    {
        private readonly CalendarFacade _Calendar;
        /// <summary>
        /// Capacity and starting volume are both 1000 L, so every assert subtracts the burns from
        /// 1000.
        /// </summary>
        private readonly FuelTank _Tank = new FuelTank(Volume.FromLiters(1000), Volume.FromLiters(1000));
        private readonly Vessel _Vessel;

        /// <summary>
        /// A vessel as VesselGameplayInstaller joins it: 3 forward and 1 reverse gear, 2 L per game minute, 10 m/s top
        /// speed, on the calendar's clock and task runner.
        /// </summary>
        public VesselRulesTests()
        {
            // At sea: no fuel burns in the harbour.
            typeof(DeadliestCatchSceneManager).GetProperty(nameof(DeadliestCatchSceneManager.CurrentScene)).SetValue(null, DeadliestCatchSceneManager.Scenes.CrabVessel);
            var dateTime = new GameDateTime(new GameDateTime.Settings());
            var runner = new GameTaskRunner(dateTime);
            // The calendar gets the same runner that the task manager wraps, so tasks the vessel
            // schedules run when this calendar's clock moves.
            _Calendar = new CalendarFacade(new GameTaskManager(runner), dateTime, null).Set("_GameTaskRunner", runner);
            var settings = new Vessel.Settings
            {
                Configuration = Assets.CreateScriptableObject<VesselConfiguration>(),
                Limits = Assets.CreateScriptableObject<VesselConfiguration>(c => c.Set("_Speed", Speed.FromMetersPerSecond(10))),
                FuelConsumption = Assets.CreateScriptableObject<FuelConsumptionSettings>(f => f.Set("_ConsumptionPerInGameMinute", Volume.FromLiters(2))),
                GearboxSettings = Assets.CreateScriptableObject<VesselControllerGearBoxSettings>(g => g.Set("_ForwardGearCount", 3).Set("_BackwardGearCount", 1)),
            };
            // The tank and gearbox are this test's own objects, so the asserts read the same tank
            // the vessel burns from, and gears built from GearboxSettings.
            _Vessel = new Vessel(settings, _Calendar, _Calendar).Set("_FuelTank", _Tank).Set("_Gearbox", new VesselGearbox(settings.GearboxSettings));
            ((IInitializable)_Vessel).Initialize();
        }

        public void Dispose() => ((IDisposable)_Vessel).Dispose();

        [Fact]
        public void GearsStopAtTheGearboxLimitsAndEachGameMinuteBurnsTheRateTimesGearPlusOne()
        {
            // Out-of-range gears are clamped: 7 falls to the 3 forward gears, and -4 falls to the
            // single reverse gear, -1.
            _Vessel.CurrentGear = 7;
            Assert.Equal(3, _Vessel.CurrentGear);
            _Vessel.CurrentGear = -4;
            Assert.Equal(-1, _Vessel.CurrentGear);

            // The task's first minute is now, in reverse: the base rate only.
            ((IGameDateTimeManagement)_Calendar).Current += TimeSpan.Zero;
            // The reverse minute costs only the base 2 L, leaving 998 L.
            Assert.Equal(1000 - 2, _Tank.CurrentVolume.TotalLiters, 3);
            _Vessel.CurrentGear = 2;
            ((IGameDateTimeManagement)_Calendar).Current += TimeSpan.FromMinutes(10);
            // Gear 2 burns 2 × (2 + 1) = 6 L a minute, so ten minutes take 60 L and leave 1000 − 2
            // − 60 = 938 L.
            Assert.Equal(1000 - 2 - 10 * 2 * 3, _Tank.CurrentVolume.TotalLiters, 3);
        }

        [Fact]
        public void TravelFuelIsTheRateAtTopGearOverTheTimeAndTheTankLastsTheInverse()
        {
            // 30 minutes at top gear 3 burn 2 × 4 = 8 L a minute, 240 L in all.
            Volume fuel = _Vessel.EvaluateFuelConsumption(30f, _Vessel.Gearbox.ForwardGearCount);
            Assert.Equal(30 * 2 * 4, fuel.TotalLiters, 3);
            // Given the same 240 L at the same gear, the inverse estimate returns the 30 minutes.
            Assert.Equal(30, _Vessel.EvaluateTravelTimeOnFuel(fuel, _Vessel.Gearbox.ForwardGearCount).TotalMinutes, 3);
        }

        [Fact]
        public void AnEmptyTankIssuesATowingFineOfTheBasePlusEachKilometreFromPort()
        {
            var office = new FinesOffice();
            var schedule = Assets.CreateScriptableObject<ScheduleOfFines>(s => s.Set("_TowingServicesBaseFineAmount", new Currency(500))
                .Set("_TowingServicesAdditionalFineAmount", new Currency(20)));
            var towing = new VesselTowingService(_Vessel);
            // The handlers get a fines service over this office and the test's calendar, the fine
            // schedule, a pot system on this vessel, and a factory object created without running
            // any constructor.
            var handlers = new EventHandlers().Set("_TowingService", towing).Set("_FinesService", new GameServices().Set("_FinesOffice", office).Set("_GameDateTime", _Calendar))
                .Set("_ScheduleOfFines", new ModifiedScheduleOfFines().Set("_Fines", schedule)).Set("_CrabPotSystem", new CrabPotSystem(_Vessel, null))
                .Set("_ProcessingFactory", RuntimeHelpers.GetUninitializedObject(typeof(ProcessingFactory)));
            ((IInitializable)towing).Initialize();
            ((IInitializable)handlers).Initialize();

            // The vessel sits 3000 m by 4000 m from the origin, which is 5000 m or 5 km away.
            _Vessel.Position = new Vector3(3000f, 0f, 4000f);
            // Burning all 1000 L empties the tank, which is expected to bring the towing service
            // in.
            _Tank.Burn(Volume.FromLiters(1000));

            // The fine is a $500 base plus $20 for each of the 5 km: 500 + 100 = $600 unpaid.
            Assert.Equal(500 + 20 * 5, office.TotalUnpaidAmount.TotalUnitedStatesDollars, 3);
        }
    }
}
