/*
 * Drives the whole program through HostGame.Run with typed scripts that start the main menu's
 * tutorial on the vessel, then checks the deck jobs. These cover the warehouse, grinder and
 * fridge, notifications, crab sorting, machine wear and oil repair, the throw-crabs button, and
 * carrying good crabs to the hold. Each "#probe" line in a script calls the test's lambda between
 * frames. The lambda reads models from the Gameplay scene's container, sometimes sets state up,
 * and appends a tuple to a list. The asserts read that list by index, so the order of probes in a
 * script fixes what each index means. Other asserts search the returned console text for window,
 * panel and state-change lines, or for a panel's listed lines after a "text" command.
 */
using System.Linq;
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.CrabsSorting;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.Gameplay.Ship;
using UnityEngine;
using Xunit;

namespace Tests.Host
{
    /// <summary>
    /// The deck jobs on the vessel the program composes, typed as a user would; probes read the state.
    /// </summary>
    public class DeckJobTests
    {
        /// <summary>
        /// From the menu: ten seconds for the menu to come up, the tutorial button, then five
        /// seconds for the vessel to load.
        /// </summary>
        private const string ToVessel = "wait 10\nclick MainMenuWindowPresenter OnTutorialClicked\nwait 5\n";

        /// <summary>
        /// Opens the map, points at a spot on it and confirms the fast travel, with a wait after
        /// each step.
        /// </summary>
        private const string ToSea = "press Map\nwait 1\npoint WorldMapInteraction 968 548\nwait 1\nclick FastTravelConfirm\nwait 5\n";

        /// <summary>
        /// Single throws unless exactly one object of the type is loaded, so a missing or doubled
        /// component fails the test at once.
        /// </summary>
        private static T Scene<T>() where T : Object => Object.FindObjectsOfType<T>().Single();

        /// <summary>
        /// Resolves the warehouse storage by its id from the Gameplay scene context; Single throws
        /// if no context, or more than one, carries that contract.
        /// </summary>
        private static ItemsStorage Warehouse() => Object.FindObjectsOfType<Zenject.SceneContext>()
            .Single(c => c.ContractNames.Contains("Gameplay")).Container.ResolveId<ItemsStorage>(StorageTypes.Warehouse);

        [Fact]
        public void TheWarehouseListsItsItemsGivesOneIntoTheHandAndTakesItBack()
        {
            // One entry per probe: the item type in the player's hand (null when the hand is
            // empty) and the warehouse's herring bait block count.
            var held = new System.Collections.Generic.List<(EntityType?, int)>();
            // The first probe comes after a block is taken, leaving one. The second comes after
            // the warehouse is used again with the block in hand, which gives an empty hand and
            // two blocks.
            string text = HostGame.Run(ToVessel + "use Warehouse\nwait 1\ntext StorageContainerWindow\nclick Herring bait block\nwait 1\n#probe\n"
                + "use Warehouse\n#probe\nuse Warehouse\nwait 1\ntext StorageContainerWindow\nquit\n",
                _ => held.Add((HostGame.Model<PlayerInteractionHand>().CurrentItem?.Type, Warehouse().Content[EntityType.HerringBaitBlock].Count)));

            Assert.Contains("[window] StorageContainerWindow opened", text);
            Assert.Equal(new (EntityType?, int)[] { (EntityType.HerringBaitBlock, 1), (null, 2) }, held);
            // The text after the first "text StorageContainerWindow" lists name, count and
            // condition lines: 2 blocks at 100%.
            Assert.Contains("  Herring bait block\n  2\n  100%\n", text.After("text StorageContainerWindow"));
            // The first listing and the one after the last "> text" command must match, so giving
            // the block out and taking it back leaves the warehouse as it was.
            Assert.Equal(text.After("text StorageContainerWindow"), text.Substring(text.LastIndexOf("> text", System.StringComparison.Ordinal)).After("text StorageContainerWindow"));
        }

        [Fact]
        public void ABaitBlockIsGroundAndAPortionTaken()
        {
            // Set by the only probe, after the second use of the grinder.
            EntityType? taken = null;
            string text = HostGame.Run(ToVessel + "use Fridge\nwait 1\nclick Herring bait block\nwait 1\nuse Grinder\nwait 4\nuse Grinder\n#probe\n"
                + "use Fridge\nuse Fridge\nwait 1\ntext StorageContainerWindow\nquit\n", _ => taken = HostGame.Model<PlayerInteractionHand>().CurrentItem?.Type);

            // Used again after four seconds, the grinder hands out a herring bait portion, not the
            // block.
            Assert.Equal(EntityType.HerringBait, taken);
            // The portion put into the fridge, beside the block left.
            Assert.Equal("  Fridge\n  Herring bait\n  1\n  100%\n  Herring bait block\n  1\n  100%\n", text.After("text StorageContainerWindow"));
        }

        [Fact]
        public void NotificationsSentTogetherShowOneAfterAnotherEachForItsDuration()
        {
            // The grinder takes no repair kit; the launcher is down: lowering it is refused.
            string text = HostGame.Run(ToVessel + "use Warehouse\nwait 1\nclick Pot repair kit\nwait 1\nuse Grinder\nuse LauncherLever AlternativeClick\n"
                + "wait 1\ntext NotificationPanel\nwait 3\ntext NotificationPanel\nwait 3\nquit\n");

            // After one second, only the first notification, for the refused repair kit, is on the
            // panel.
            Assert.Equal("  You can't put it there.\n", text.After("text NotificationPanel"));
            // Text from the first "> wait 3" on; its first panel listing holds the second
            // notification, shown once the first one's time ran out.
            string later = text.Substring(text.IndexOf("> wait 3", System.StringComparison.Ordinal));
            Assert.Equal("  The launcher can't be lowered now.\n", later.After("text NotificationPanel"));
            // After the last three-second wait, the second notification's time has run out too and
            // the panel hides.
            Assert.Contains("[panel] NotificationPanel hidden", later.Substring(later.LastIndexOf("> wait 3", System.StringComparison.Ordinal)));
        }

        [Fact]
        public void SortedCrabsGoToThePileTheirSexAndSizeCallFor()
        {
            // Per probe: the main pile count, whether every good-pile crab is gender-correct, the
            // bad pile count, and whether sorting is active.
            var piles = new System.Collections.Generic.List<(int, bool, int, bool)>();
            string text = HostGame.Run(ToVessel + "#probe\nuse SortingTable\nwait 1\ntext SortingCrabsPanel\nmouse 960 540\n"
                + "hold GrabCrab\npress BadCrab\nrelease GrabCrab\nwait 1\nhold GrabCrab\npress GoodCrab\nrelease GrabCrab\nwait 1\ntext SortingCrabsPanel\npress ExitCrabSorting\nwait 1\n#probe\nquit\n", _ =>
            {
                var table = Scene<SortingTableComponent>();
                var model = HostGame.Model<SortingTable>();
                // Only the first probe, before the table is used, puts the two crabs on it; the
                // second probe only reads.
                if (piles.Count == 0)
                {
                    // A good crab under a female one, as a pot spills them (the pot jobs); the pointer is on the main pile.
                    table.AddCrab(true, true, true, true);
                    table.AddCrab(false, true, true, true);
                }
                // All is also true on an empty good pile, so the bad pile count carries the proof
                // of where the female crab went.
                piles.Add((model.MainPileCrabAmount, model._GoodPileCrabs.All(c => c.IsGenderCorrect), model.BadPileCrabAmount, table.SortingActive));
            });

            // At the second probe the main pile is empty, one crab is on the bad pile, and sorting
            // has ended through ExitCrabSorting.
            Assert.Equal((0, true, 1, false), piles[1]);
            // The last panel listing shows a count of 1 inside a rich-text color tag.
            Assert.Contains(">1</color>", text.Substring(text.LastIndexOf("> text", System.StringComparison.Ordinal)));
            // Leaving the table switches the player state from crab sorting back to movement.
            Assert.Contains("Change state from CrabSorting to CharacterMovement", text);
        }

        [Fact]
        public void AMachineWearsWithGameTimeAndOilRepairsItWhileWearingItself()
        {
            // Oil bought in the harbour; the coiler wears while the vessel sails out.
            string text = HostGame.Run(HostGame.NewCareer + "use Shop\nwait 1\nclick $15\nclick AddToBasket\nclick BuyBasket\nwait 1\n" + ToSea
                + "use Warehouse\nwait 1\nclick Penetrating oil\nwait 1\nlook Coiler\ntext DescriptionPanel\nhold Click\nwait 3\nrelease Click\ntext DescriptionPanel\n"
                + "look\nuse Warehouse\nuse Warehouse\nwait 1\ntext StorageContainerWindow\nquit\n");

            // Takes the first number that is followed by "%" or " %", so "Coiler 73 %" gives 73.
            int Percent(string shown) => int.Parse(System.Text.RegularExpressions.Regex.Match(shown, @"(\d+) ?%").Groups[1].Value);
            // The first panel listing, read before the oil is applied.
            string worn = text.After("text DescriptionPanel");
            // The listing after the click is released, once three seconds of oiling are done.
            string repaired = text.Substring(text.IndexOf("> release Click", System.StringComparison.Ordinal)).After("text DescriptionPanel");
            Assert.StartsWith("  Coiler\n", worn);
            // A value between 1 and 99 shows the coiler wore during the trip without breaking
            // down.
            Assert.InRange(Percent(worn), 1, 99);
            Assert.True(Percent(repaired) > Percent(worn), repaired);
            string oil = text.After("text StorageContainerWindow");
            // The oil's own warehouse listing must read between 90 and 99%, because using it wears
            // it.
            Assert.InRange(Percent(oil.Substring(oil.IndexOf("Penetrating oil", System.StringComparison.Ordinal))), 90, 99);
        }

        [Fact]
        public void TheCraneLauncherAndSortingTableShowTheirDurabilityWhichOilRaises()
        {
            // One machine's script: look at it, list its panel, oil it for three seconds, then
            // list the panel again.
            string Repair(string name) => "look " + name + "\ntext DescriptionPanel\nhold Click\nwait 3\nrelease Click\ntext DescriptionPanel\n";
            string text = HostGame.Run(HostGame.NewCareer + "use Shop\nwait 1\nclick $15\nclick AddToBasket\nclick BuyBasket\nwait 1\n" + ToSea
                + "use Warehouse\nwait 1\nclick Penetrating oil\nwait 1\n" + Repair("Crane") + Repair("Launcher") + Repair("SortingTable") + "look\nquit\n");

            // Each one's panel before and after its repair.
            string[] shown = System.Text.RegularExpressions.Regex.Matches(text, "> text DescriptionPanel\n(  .+\n)*").Select(m => m.Value).ToArray();
            // Same parse as in the coiler test: the first number before a percent sign.
            int Percent(string panel) => int.Parse(System.Text.RegularExpressions.Regex.Match(panel, @"(\d+) ?%").Groups[1].Value);
            // Matches come in before-and-after pairs in script order: 0 and 1 for the crane, 2 and
            // 3 for the launcher, 4 and 5 for the sorting table.
            for (int i = 0; i < 6; i += 2)
            {
                Assert.True(Percent(shown[i + 1]) > Percent(shown[i]), shown[i] + shown[i + 1]);
            }
        }

        [Fact]
        public void TheThrowCrabsButtonWithNoPotOnTheLauncherSaysToPutOneFirst()
        {
            string text = HostGame.Run(ToVessel + "use LauncherThrowCrabsButton\nwait 1\ntext NotificationPanel\nquit\n");

            // With no pot on the launcher, the button only posts this notification.
            Assert.Equal("  Put a crab pot on the launcher first.\n", text.After("text NotificationPanel"));
        }

        [Fact]
        public void TheGoodCrabsGoInTheContainerAndThroughTheOpenHatchIntoTheHold()
        {
            // Per probe: the hold's mass, the crab count in a container held in the hand (-1 when
            // the hand holds none), and whether the hatch is open.
            var states = new System.Collections.Generic.List<(double Kilograms, int InContainer, bool Open)>();
            // Drags one crab onto the good pile, with a one-second wait on each side.
            const string Good = "hold GrabCrab\nwait 1\npress GoodCrab\nrelease GrabCrab\nwait 1\n";
            HostGame.Run(ToVessel + "#probe\nuse SortingTable\nmouse 960 540\n" + Good + Good + "press ExitCrabSorting\nwait 1\n"
                + "#probe\nuse Warehouse\nwait 1\nclick Crab container\nwait 1\nuse GoodPile\n#probe\nuse Hatch\nwait 5\nuse CargoHold\n#probe\nquit\n", _ =>
            {
                var hand = HostGame.Model<PlayerInteractionHand>();
                // The probe count tells which step the script has reached: 0 is before sorting and
                // 1 is after leaving the table; later probes only read.
                switch (states.Count)
                {
                    case 0:
                        // Two crabs on the table, as a pot spills them (the pot jobs).
                        Scene<SortingTableComponent>().AddCrab(true, true, true, true);
                        Scene<SortingTableComponent>().AddCrab(true, true, true, true);
                        break;
                    // Placed in the warehouse here so that the script's "click Crab container" can
                    // take it.
                    case 1:
                        // The crab container, in the warehouse as a career starts with it.
                        HostGame.Model<System.Collections.Generic.List<ItemsStorage>>().Single(x => x.Type == StorageTypes.Warehouse)
                            .Put((IItem)HostGame.Model<Sellaro.DeadliestCatch.Systems.ObjectFactory>().Create(EntityType.CrabContainer));
                        break;
                }
                // The cast gives null for an empty hand or any other item, which the tuple records
                // as -1.
                var container = hand.CurrentItem as Sellaro.DeadliestCatch.Gameplay.CrabContainer.CrabContainer;
                states.Add((HostGame.Model<CargoHold>().CurrentWeight.TotalKilograms, container?.Crabs.Count ?? -1, HostGame.Model<Hatch>().IsOpen));
            });

            // Using the good pile with the container in hand puts both sorted crabs into it.
            Assert.Equal(2, states[2].InContainer);
            // Emptying the container into the hold through the opened hatch leaves it at 0.
            Assert.Equal((0, true), (states[3].InContainer, states[3].Open));
            // The hold's mass grows by the weight of the crabs moved in.
            Assert.True(states[3].Kilograms > states[2].Kilograms, $"the hold's mass went from {states[2].Kilograms} to {states[3].Kilograms}");
        }
    }
}
