using System;
using System.Collections.Generic;
using System.Linq;
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Vessel;
using Sellaro.DeadliestCatch.Structure;
using Xunit;

namespace Tests.Host
{
    /// <summary>
    /// The harbour's jobs, typed into the program from a new career: enter a building and act in its window.
    /// </summary>
    public class HarbourJobsTests
    {
        private static double Money => HostGame.Model<Game>().Money.TotalUnitedStatesDollars;

        private static int Count(string text, string line) => text.Split('\n').Count(l => l.TrimEnd() == line);

        [Fact]
        public void UsingABuildingOpensItsWindowAndClosingItUnlocksTheOthers()
        {
            string text = HostGame.Run(HostGame.NewCareer + "use Shop\nwait 1\nuse GasStation\nwait 1\nclick CloseShop\nwait 1\nuse GasStation\nwait 1\nquit\n");

            int shop = text.IndexOf("[window] ShopWindow opened", StringComparison.Ordinal);
            int closed = text.IndexOf("[window] ShopWindow closed", StringComparison.Ordinal);
            Assert.True(shop >= 0 && closed > shop && text.IndexOf("[window] GasStationWindow opened", StringComparison.Ordinal) > closed, text);
            Assert.Equal(1, Count(text, "[window] GasStationWindow opened"));
        }

        [Fact]
        public void TheShopChargesTheBasketAndPutsTheItemsIntoTheStoragesAndThePotSystem()
        {
            var states = new List<(double Money, int Buoys, int Pots)>();
            HostGame.Run(HostGame.NewCareer + "#probe\nuse Shop\nwait 1\nclick $50\nset ShopAmount 5\nclick AddToBasket\nclick $500\nset ShopAmount 2\nclick AddToBasket\n"
                + "click BuyBasket\nwait 1\n#probe\nquit\n",
                _ => states.Add((Money, HostGame.Model<List<ItemsStorage>>().Sum(s => s.Content.TryGetValue(EntityType.Buoy, out var b) ? b.Count : 0),
                    HostGame.Model<CrabPotSystem>().All.Count)));

            Assert.Equal(5 * 50 + 2 * 500, states[0].Money - states[1].Money);
            Assert.Equal(5, states[1].Buoys - states[0].Buoys);
            Assert.Equal(2, states[1].Pots - states[0].Pots);
        }

        [Fact]
        public void TheGasStationChargesTheFuelAndFillsTheTankUpToItsCapacity()
        {
            var states = new List<(double Money, double Litres, double Capacity)>();
            HostGame.Run(HostGame.NewCareer + "#probe\nuse GasStation\nwait 1\nset FuelSlider 1\nclick BuyFuel\nwait 1\n#probe\nquit\n", _ =>
            {
                FuelTank tank = HostGame.Model<Vessel>().FuelTank;
                states.Add((Money, tank.CurrentVolume.TotalLiters, tank.MaximumVolume.TotalLiters));
            });

            Assert.Equal(states[1].Capacity, states[1].Litres, 3);
            Assert.Equal((states[1].Litres - states[0].Litres) * 0.89, states[0].Money - states[1].Money, 3);
        }
    }
}
