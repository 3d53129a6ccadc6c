using System.Linq;
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Crab;
using Sellaro.DeadliestCatch.Gameplay.CrabsSorting;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.Gameplay.Ship;
using Sellaro.DeadliestCatch.Presenters;
using Sellaro.DeadliestCatch.Systems;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using UnityEngine;
using Xunit;

namespace Tests.Host
{
    /// <summary>
    /// The deck jobs on the vessel the program composes; a probe puts the item in the player's hand and uses the
    /// looked-at object as the input-to-use class does.
    /// </summary>
    public class DeckJobTests
    {
        private const string ToVessel = "wait 10\nclick MainMenuWindowPresenter OnTutorialClicked\nwait 5\n";

        private static T Scene<T>() where T : Object => Object.FindObjectsOfType<T>().Single();

        private static ItemsStorage Warehouse() => Object.FindObjectsOfType<Zenject.SceneContext>()
            .Single(c => c.ContractNames.Contains("Gameplay")).Container.ResolveId<ItemsStorage>(StorageTypes.Warehouse);

        [Fact]
        public void TheWarehouseListsItsItemsGivesOneIntoTheHandAndTakesItBack()
        {
            var counts = new System.Collections.Generic.List<int>();
            string text = HostGame.Run(ToVessel + "#probe\nwait 1\n#probe\nwait 1\n#probe\nquit\n", _ =>
            {
                var hand = HostGame.Model<PlayerInteractionHand>();
                var entries = Object.FindObjectsOfType<StorageContainerEntry>().Where(e => e.isActiveAndEnabled).ToList();
                counts.Add(Warehouse().Content.Sum(c => c.Value.Count));
                if (counts.Count == 2)
                {
                    Assert.Equal(2, entries.Count);
                    ((UnityEngine.EventSystems.IPointerClickHandler)entries[0]).OnPointerClick(null);
                    Assert.NotNull(hand.CurrentItem);
                    counts.Add(Warehouse().Content.Sum(c => c.Value.Count));
                }
                Scene<WarehouseDoorPresenter>().OnUse(null);
            });

            Assert.Contains("[window] StorageContainerWindow opened", text);
            Assert.Equal(new[] { 3, 3, 2, 3 }, counts);
        }

        [Fact]
        public void ABaitBlockIsGroundAndAPortionTaken()
        {
            IEntity taken = null;
            int step = 0;
            HostGame.Run(ToVessel + "#probe\nwait 4\n#probe\nquit\n", _ =>
            {
                var hand = HostGame.Model<PlayerInteractionHand>();
                if (step++ == 0)
                {
                    hand.Grab((IPickableItem)HostGame.Model<ObjectFactory>().Create(new BaitBlock.State { Type = EntityType.HerringBaitBlock }));
                    Scene<GrinderPresenter>().OnUse(null);
                    Assert.Null(hand.CurrentItem);
                    return;
                }
                Scene<GrinderPresenter>().OnUse(null);
                taken = (IEntity)hand.CurrentItem;
                Assert.Same(taken, ((IEntityComponent)Scene<BaitComponent>()).Entity);
            });

            Assert.Equal(EntityType.HerringBait, taken?.Type);
        }

        [Fact]
        public void AnItemTheGrinderDoesNotTakeShowsItsNotificationForItsDuration()
        {
            string text = HostGame.Run(ToVessel + "#probe\nwait 1\ntext NotificationPanel\nwait 4\nquit\n", _ =>
            {
                HostGame.Model<PlayerInteractionHand>().Grab((IPickableItem)HostGame.Model<ObjectFactory>().Create(new Sellaro.DeadliestCatch.Gameplay.Bait.Bait.State { Type = EntityType.HerringBait }));
                Scene<GrinderPresenter>().OnUse(null);
            });

            Assert.Equal("  You can't put it there.\n", text.After("text NotificationPanel"));
            string after = text.Substring(text.IndexOf("> wait 4", System.StringComparison.Ordinal));
            Assert.Contains("[panel] NotificationPanel hidden", after);
        }

        [Fact]
        public void NotificationsSentTogetherShowOneAfterAnotherEachForItsDuration()
        {
            string text = HostGame.Run(ToVessel + "#probe\nwait 1\ntext NotificationPanel\nwait 3\ntext NotificationPanel\nwait 3\nquit\n", _ =>
            {
                HostGame.Model<PlayerInteractionHand>().Grab((IPickableItem)HostGame.Model<ObjectFactory>().Create(new Sellaro.DeadliestCatch.Gameplay.Bait.Bait.State { Type = EntityType.HerringBait }));
                Scene<GrinderPresenter>().OnUse(null);
                // The launcher is down: lowering it is refused.
                Scene<LauncherLeverPresenter>().OnAlternativeUse(null);
            });

            Assert.Equal("  You can't put it there.\n", text.After("text NotificationPanel"));
            string later = text.Substring(text.IndexOf("> wait 3", System.StringComparison.Ordinal));
            Assert.Equal("  The launcher can't be lowered now.\n", later.After("text NotificationPanel"));
            Assert.Contains("[panel] NotificationPanel hidden", later.Substring(later.LastIndexOf("> wait 3", System.StringComparison.Ordinal)));
        }

        [Fact]
        public void SortedCrabsGoToThePileTheirSexAndSizeCallFor()
        {
            int good = -1, bad = -1;
            HostGame.Run(ToVessel + "#probe\nquit\n", _ =>
            {
                var table = Scene<SortingTableComponent>();
                var model = HostGame.Model<SortingTable>();
                table.AddCrab(true, true, true, true);
                table.AddCrab(false, true, true, true);
                model.InvokeTriggerSortingStart();
                for (var i = 0; i < 2; i++)
                {
                    table.TakeCrabOutOfMainPile();
                    var crab = table.CrabInMoving.Crab;
                    table.ChooseCrabPile(crab.IsGenderCorrect && crab.IsMaturityCorrect ? SortingTable.Pile.Good : SortingTable.Pile.Bad);
                }
                table.ExitSorting();
                Assert.False(table.SortingActive);
                (good, bad) = (model.GoodPileCrabAmount, model.BadPileCrabAmount);
            });

            Assert.Equal((1, 1), (good, bad));
        }

        [Fact]
        public void AMachineWearsWithGameTimeAndOilRepairsItWhileWearingItself()
        {
            float worn = 0, repaired = 0, oilLeft = 0;
            int step = 0;
            HostGame.Run(ToVessel + "wait 10\n" + string.Concat(Enumerable.Repeat("#probe\nwait 0.1\n", 11)) + "quit\n", _ =>
            {
                var coiler = HostGame.Model<Coiler>();
                var hand = HostGame.Model<PlayerInteractionHand>();
                if (step++ == 0)
                {
                    worn = ((IDurableEquipment)coiler).Durability;
                    ((IDeteriorable)coiler).Deteriorate(0.5f);
                    hand.Grab((IPickableItem)HostGame.Model<ObjectFactory>().Create(EntityType.PenetratingOil));
                    return;
                }
                Scene<CoilerPresenter>().OnLongUse(null);
                repaired = ((IDurableEquipment)coiler).Durability;
                oilLeft = ((IDurableEquipment)hand.CurrentItem).Durability;
            });

            Assert.InRange(worn, 0f, 0.9999f);
            Assert.InRange(repaired, worn - 0.5f + 0.01f, worn - 0.5f + 0.1f);
            Assert.InRange(oilLeft, 0.9f, 0.999f);
        }

        [Fact]
        public void AHeldCrabGoesIntoTheHoldUntilItIsFull()
        {
            double before = -1, after = -1;
            IPickableItem left = null;
            HostGame.Run(ToVessel + "#probe\nquit\n", _ =>
            {
                var hand = HostGame.Model<PlayerInteractionHand>();
                var hold = HostGame.Model<CargoHold>();
                var objects = HostGame.Model<ObjectFactory>();
                CrabItem Held(double kilograms)
                {
                    var item = objects.Create<CrabItem>(typeof(CrabItem));
                    item.Crab = new Crab { Mass = Mass.FromKilograms(kilograms), IsAlive = true };
                    hand.Grab(item);
                    return item;
                }

                before = hold.CurrentWeight.TotalKilograms;
                Held(2);
                Scene<CargoHoldPresenter>().OnUse(null);
                after = hold.CurrentWeight.TotalKilograms;
                Assert.Null(hand.CurrentItem);

                var tooHeavy = Held(hold.MaximumWeight.TotalKilograms);
                Scene<CargoHoldPresenter>().OnUse(null);
                left = hand.CurrentItem;
                Assert.Same(tooHeavy, left);
            });

            Assert.True(after > before, $"the hold's mass went from {before} to {after}");
            Assert.NotNull(left);
        }
    }
}
