/*
 * Starts a new career in the harbour for each test, typed through HostGame.Run, and checks each
 * building's job. It reads money, storages, the tank, the hold, fines, crew, the clock and upgrade
 * state before and after the job. At chosen probe counts, the probe lambdas also set state up,
 * such as crabs in the hold, a fine, extra money or the clock, so the typed actions that follow
 * have something to act on. Money is read through the Game model in dollars. Most asserts compare
 * two probes rather than absolute amounts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sellaro.DeadliestCatch.GameData.Calendar;
using Sellaro.DeadliestCatch.GameData.Equipment;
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
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Xunit;

namespace Tests.Host
{
    /// <summary>
    /// The harbour's jobs, typed into the program from a new career: enter a building and act in its window.
    /// </summary>
    public class HarbourJobsTests
    {
        /// <summary>
        /// Resolved again on each call, so it reads the Gameplay scene's current Game.
        /// </summary>
        private static double Money => HostGame.Model<Game>().Money.TotalUnitedStatesDollars;

        /// <summary>
        /// Counts lines equal to the given one once trailing whitespace is trimmed, so a line that
        /// merely contains the text is not counted.
        /// </summary>
        private static int Count(string text, string line) => text.Split('\n').Count(l => l.TrimEnd() == line);

        [Fact]
        public void UsingABuildingOpensItsWindowAndClosingItUnlocksTheOthers()
        {
            // The gas station is used first while the shop window is open, then again after the
            // shop closes.
            string text = HostGame.Run(HostGame.NewCareer + "use Shop\nwait 1\nuse GasStation\nwait 1\nclick CloseShop\nwait 1\nuse GasStation\nwait 1\nquit\n");

            int shop = text.IndexOf("[window] ShopWindow opened", StringComparison.Ordinal);
            int closed = text.IndexOf("[window] ShopWindow closed", StringComparison.Ordinal);
            // The shop opens, then closes, and only after that does the gas station window open.
            Assert.True(shop >= 0 && closed > shop && text.IndexOf("[window] GasStationWindow opened", StringComparison.Ordinal) > closed, text);
            // The first use of the gas station, made while the shop window is up, opens nothing.
            Assert.Equal(1, Count(text, "[window] GasStationWindow opened"));
        }

        [Fact]
        public void TheShopChargesTheBasketUpToTheVesselsLimitsAndPutsTheItemsIntoTheStoragesAndThePotSystem()
        {
            // Per probe: money, buoys summed over all storages (0 for a storage with no buoy
            // entry), and pots in the pot system.
            var states = new List<(double Money, int Buoys, int Pots)>();
            // 25 buoys are more than the vessel's 20.
            HostGame.Run(HostGame.NewCareer + "#probe\nuse Shop\nwait 1\nclick $50\nset ShopAmount 25\nclick AddToBasket\nclick $500\nset ShopAmount 2\nclick AddToBasket\n"
                + "click BuyBasket\nwait 1\n#probe\nquit\n",
                _ => states.Add((Money, HostGame.Model<List<ItemsStorage>>().Sum(s => s.Content.TryGetValue(EntityType.Buoy, out var b) ? b.Count : 0),
                    HostGame.Model<CrabPotSystem>().All.Count)));

            // 20 buoys at $50 plus 2 pots at $500 cost 1000 + 1000 = $2000, not the 25 × 50 asked
            // for.
            Assert.Equal(20 * 50 + 2 * 500, states[0].Money - states[1].Money);
            // Buoys go from none to the cap of 20.
            Assert.Equal((0, 20), (states[0].Buoys, states[1].Buoys));
            // The bought pots go into the pot system.
            Assert.Equal(2, states[1].Pots - states[0].Pots);
        }

        [Fact]
        public void TheGasStationChargesTheFuelAndFillsTheTankUpToItsCapacity()
        {
            var states = new List<(double Money, double Litres, double Capacity)>();
            // Per probe: money, litres in the tank, and the tank's capacity.
            HostGame.Run(HostGame.NewCareer + "#probe\nuse GasStation\nwait 1\nset FuelSlider 1\nclick BuyFuel\nwait 1\n#probe\nquit\n", _ =>
            {
                FuelTank tank = HostGame.Model<Vessel>().FuelTank;
                states.Add((Money, tank.CurrentVolume.TotalLiters, tank.MaximumVolume.TotalLiters));
            });

            // A slider at 1 fills the tank to capacity.
            Assert.Equal(states[1].Capacity, states[1].Litres, 3);
            // The charge is 0.89 per litre actually added, so 400 L added would cost $356.
            Assert.Equal((states[1].Litres - states[0].Litres) * 0.89, states[0].Money - states[1].Money, 3);
        }

        [Fact]
        public void TwoFuelPurchasesAreEachChargedForWhatTheTankTakes()
        {
            var states = new List<(double Money, double Litres, double Capacity)>();
            // The first purchase fills to the slider's 0.7 and the second tops the tank off at 1;
            // the two probes bracket both purchases.
            string text = HostGame.Run(HostGame.NewCareer + "#probe\nuse GasStation\nwait 1\nset FuelSlider 0.7\nclick BuyFuel\nwait 1\nuse GasStation\nwait 1\nset FuelSlider 1\nclick BuyFuel\nwait 1\n#probe\nquit\n", _ =>
            {
                FuelTank tank = HostGame.Model<Vessel>().FuelTank;
                states.Add((Money, tank.CurrentVolume.TotalLiters, tank.MaximumVolume.TotalLiters));
            });

            Assert.Equal(states[1].Capacity, states[1].Litres, 3);
            // Both purchases together cost 0.89 times the litres gained between the probes, so
            // neither is charged for litres the tank did not take.
            Assert.Equal((states[1].Litres - states[0].Litres) * 0.89, states[0].Money - states[1].Money, 3);
            // Each purchase closes the window once.
            Assert.Equal(2, Count(text, "[window] GasStationWindow closed"));
        }
    
        [Fact]
        public void TheFactoryPaysForTheValidCrabsEmptiesTheHoldAndFinesTheInvalidOnes()
        {
            // Per probe: money, crabs in the hold, and unpaid fines.
            var states = new List<(double Money, int Crabs, double Fines)>();
            string text = HostGame.Run(HostGame.NewCareer + "#probe\nuse ProcessingFactory\nwait 1\nclick SellCrabs\nclick SellCrabs\nwait 1\n#probe\nquit\n", _ =>
            {
                var hold = HostGame.Model<CargoHold>();
                // The first probe loads the hold before the factory is used.
                if (states.Count == 0)
                {
                    // The deck's catch: three valid crabs and a dead one, 2 kg each.
                    for (int i = 0; i < 4; i++)
                    {
                        // i == 0 makes the dead crab; the other three are alive and correct, at 2
                        // kg each.
                        hold.Add(new Crab { IsAlive = i > 0, IsGenderCorrect = true, IsMaturityCorrect = true, Mass = Mass.FromKilograms(2) });
                    }
                }
                // The crabs are counted through the hold's ICrabCargoHold view.
                states.Add((Money, ((ICrabCargoHold)hold).Crabs.Count, HostGame.Model<IFinesService>().TotalUnpaidAmount.TotalUnitedStatesDollars));
            });

            // $10 a pound for 6 kg; 25% invalid is over the 10% threshold: $20 a kg for 2 kg.
            Assert.Equal(10 * Mass.FromKilograms(6).TotalPounds, states[1].Money - states[0].Money, 3);
            // Four crabs before and none after: the hold is emptied, the dead crab included.
            Assert.Equal((4, 0), (states[0].Crabs, states[1].Crabs));
            // 20 × 2 kg gives $40 for the one dead crab.
            Assert.Equal(40, states[1].Fines, 3);
            // Selling closes the factory window, which must show in the text after the first
            // SellCrabs.
            Assert.Contains("[window] ProcessingFactoryWindow closed", text.After("click SellCrabs"));
        }

        [Fact]
        public void TheFinesOfficeTakesTheUnpaidTotalOnlyWhenTheMoneyCoversIt()
        {
            // Per probe: money and unpaid fines.
            var states = new List<(double Money, double Unpaid)>();
            HostGame.Run(HostGame.NewCareer + "#probe\nuse FinesOffice\nwait 1\nclick PayFines\nclick CloseFinesOffice\nwait 1\n#probe\n"
                + "use FinesOffice\nwait 1\nclick PayFines\nwait 1\n#probe\nquit\n", _ =>
            {
                var fines = HostGame.Model<IFinesService>();
                states.Add((Money, fines.TotalUnpaidAmount.TotalUnitedStatesDollars));
                // Once the first probe is recorded, a $30,000 ticket is issued before the office
                // is used.
                if (states.Count == 1)
                {
                    fines.IssueTicket(ViolationType.TowingServices, Currency.FromUnitedStatesDollars(30000));
                }
                else if (states.Count == 2)
                {
                    // At the second probe, $10,000 is added so that the second payment can go
                    // through.
                    HostGame.Model<Game>().Money += Currency.FromUnitedStatesDollars(10000);
                }
            });

            // The first payment is refused because $25,000 cannot cover $30,000, so both amounts
            // stay as they were.
            Assert.Equal((25000, 30000), states[1]);
            // With $35,000, the whole $30,000 is taken, leaving $5,000 and nothing unpaid.
            Assert.Equal((5000, 0), states[2]);
        }

        [Fact]
        public void HiringChargesTheDailyCostForTheDaysLeftAndTheCrewmanJoins()
        {
            var states = new List<(double Money, int Crew, double Cost)>();
            HostGame.Run(HostGame.NewCareer + "#probe\nuse RecruitmentOffice\nwait 1\nclick Hire\nwait 1\n#probe\nquit\n", _ =>
            {
                // The first crewman offered, whom "click Hire" is expected to hire.
                var recruit = HostGame.Model<RecruitmentOffice>().GetAvailableCrewmen()[0];
                // Remaining days are rounded up, so 10.2 days left are charged as 11.
                var days = Math.Ceiling(HostGame.Model<ISeasonInfo>().Remaining.TotalDays);
                states.Add((Money, HostGame.Model<Crew>().CurrentCrewSize, recruit.Preset.RecruitingCostPerDay * days));
            });

            // Only states[0].Cost is used, which is the cost as it stood before hiring.
            Assert.Equal(states[0].Cost, states[0].Money - states[1].Money, 3);
            Assert.Equal(1, states[1].Crew - states[0].Crew);
        }

        [Fact]
        public void TheTabletsInventoryListsWhatTheStoragesHoldAndItsSkillsScreenEachSkillsState()
        {
            // The skill state label's localisation term, read after each discount tier is
            // selected.
            var states = new List<string>();
            // Opens the tablet, lists the inventory, goes back, and selects the first and then the
            // second discount tier, probing after each.
            string text = HostGame.Run(HostGame.NewCareer + "press OpenGuidebook\nwait 1\nclick InventoryApp\nwait 1\ntext Inventory\nclick Back\nwait 1\nclick SkillsApp\nwait 1\n"
                + "click ShopsDiscount1\n#probe\nclick ShopsDiscount2\n#probe\nquit\n", _ => states.Add(UnityEngine.GameObject.Find("SkillStateLabel").GetComponent<I2.Loc.Localize>().Term));

            // A new career's storages hold one grappling hook and two herring bait blocks.
            Assert.Contains("  Grappling hook\n  1\n", text.After("text Inventory"));
            Assert.Contains("  Herring bait block\n  2\n", text.After("text Inventory"));
            // The first tier is affordable, the second needs the first.
            Assert.Equal(new[] { "TABLET/UPGRADES_AVAILABLE_LABEL", "TABLET/UPGRADES_LOCKED_LABEL" }, states);
        }

        [Fact]
        public void AnUpgradeNeedsItsPrerequisiteAndWhenBoughtEnlargesTheHoldAndIsSaved()
        {
            // Per probe: money, the hold's maximum weight, and whether the saved state lists the
            // first hold tier.
            var states = new List<(double Money, double Hold, bool Saved)>();
            // Each purchase asks for confirmation twice.
            const string Buy = "wait 1\nclick Confirm\nwait 1\nclick Confirm\nwait 1\n";
            // The $8,000 upgrade is tried first, then the $4,000 one; a probe follows each.
            HostGame.Run(HostGame.NewCareer + "#probe\nuse Upgrades\nwait 1\nclick $8,000\n" + Buy + "#probe\nclick $4,000\n" + Buy + "#probe\nquit\n", _ =>
            {
                // The manager's state is passed through Serialize and Deserialize, so the test
                // reads what a save would hold.
                var state = SaveSystem.Deserialize<EnhancementsManager.State>(((ISaveable)HostGame.Model<EnhancementsManager>()).Serialize());
                states.Add((Money, HostGame.Model<CargoHold>().MaximumWeight.TotalKilograms,
                    state.UnlockedEnhancements.Contains(EnhancementId.UPGRADES_VESSEL_BIGGER_CARGO_HOLD_TIER_1)));
            });

            // The $8,000 attempt changes nothing: money, hold size and saved state stay as they
            // were.
            Assert.Equal(states[0], states[1]);
            // The $4,000 tier costs 4000 and enlarges the hold by a quarter, so a 2000 kg hold
            // would become 2500 kg.
            Assert.Equal((states[0].Money - 4000, states[0].Hold * 1.25, true), states[2]);
        }

        [Fact]
        public void ACaptainSkillIsPaidForAndItsDiscountAppliesInTheShop()
        {
            // Per probe: money and the shop's price for an item costing 100.
            var states = new List<(double Money, float Price)>();
            HostGame.Run(HostGame.NewCareer + "#probe\nuse Skills\nwait 1\nclick ShopsDiscount1\nclick BuySkill\nwait 1\nclick Confirm\nwait 1\nclick Confirm\nwait 1\n#probe\nquit\n",
                _ => states.Add((Money, HostGame.Model<Shop>().CalculateDiscountedPrice(100))));

            // The skill costs $2000 and takes 5% off, so 100 becomes 95.
            Assert.Equal((states[0].Money - 2000, 95f), states[1]);
            // Before the purchase, there is no discount.
            Assert.Equal(100f, states[0].Price);
        }

        [Fact]
        public void RestingMovesTheClockOnBehindTheLoadingScreenEachTimeOrWarnsNearTheSeasonEnd()
        {
            // The clock at each probe, plus the time that the third probe sets.
            var times = new List<DateTime>();
            string text = HostGame.Run(HostGame.NewCareer + "#probe\npress RestTime\nwait 1\nset RestHours 30\nclick Rest\nwait 3\n#probe\n"
                + "press OpenGuidebook\nwait 1\npress UICancel\nwait 1\npress RestTime\nwait 1\nset RestHours 3\nclick Rest\nwait 3\n#probe\n"
                + "press RestTime\nwait 1\nset RestHours 48\nclick Rest\nwait 3\n#probe\nquit\n", _ =>
            {
                times.Add(HostGame.Model<IGameDateTimeInfo>().Current);
                // At the third probe, the clock is set to a day before the season's end, and that
                // time is recorded as times[3].
                if (times.Count == 3)
                {
                    // A day before the season's end.
                    HostGame.Model<IGameDateTimeManagement>().Current = HostGame.Model<ISeasonInfo>().EndDateTime.AddHours(-24);
                    times.Add(HostGame.Model<IGameDateTimeInfo>().Current);
                }
            });

            // 30 hours are more than the 24 a rest may last; the second rest moves the clock too.
            Assert.Equal(24, (times[1] - times[0]).TotalHours, 1);
            // The three-hour rest, taken after the tablet was opened and cancelled, moves the
            // clock by three hours.
            Assert.Equal(3, (times[2] - times[1]).TotalHours, 1);
            // Text from the first rest on.
            string rests = text.Substring(text.IndexOf("> click Rest", StringComparison.Ordinal));
            // The loading screen is shown and hidden only twice, for the first two rests; the
            // third rest warns instead.
            Assert.Equal((2, 2), (Count(rests, "[panel] LoadingScreenPanel shown"), Count(rests, "[panel] LoadingScreenPanel hidden")));
            // The player's input is back after a rest.
            Assert.Contains("[window] TabletWindow opened", text.After("press OpenGuidebook"));
            // The 48-hour rest a day before the end moves the clock by less than an hour.
            Assert.True(times[4] - times[3] < TimeSpan.FromHours(1), text);
            // The warning comes as a message box after the last rest.
            Assert.Contains("[window] MessageBoxWindow opened", text.Substring(text.LastIndexOf("> click Rest", StringComparison.Ordinal)));
        }
    }
}
