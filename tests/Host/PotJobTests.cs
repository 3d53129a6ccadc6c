using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Sellaro.DeadliestCatch.GameData.Settings;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Crab;
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using Sellaro.DeadliestCatch.Gameplay.CrabsSorting;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.Gameplay.Kickstarter;
using Sellaro.DeadliestCatch.Gameplay.Services;
using Sellaro.DeadliestCatch.ItemOrganization;
using Sellaro.DeadliestCatch.Structure;
using Sellaro.DeadliestCatch.Systems;
using UnityEngine;
using Xunit;

namespace Tests.Host
{
    /// <summary>
    /// The pot jobs on the vessel, typed: the crane puts a pot onto the launcher's ramp; a probe puts items in the player's
    /// hand.
    /// </summary>
    public class PotJobTests
    {
        private const string ToVessel = "wait 10\nclick MainMenuWindowPresenter OnTutorialClicked\nwait 5\n";

        private static T Scene<T>() where T : Object => Object.FindObjectsOfType<T>().Single();

        private static CrabPot Ramp() => (CrabPot)HostGame.Model<Launcher>().CurrentLaunchable;

        private static void OntoRamp(CrabPot pot)
        {
            ((Component)pot.Component).transform.position = Scene<LauncherComponent>().transform.position;
        }

        /// <summary>
        /// Sets the bottle message's chance, 0.25 in the data, drawn from an unseeded random.
        /// </summary>
        private static void SpawnChance(float chance) =>
            typeof(MessagesTrigger).GetField("_SpawnChance", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(HostGame.Model<MessagesTrigger>(), chance);

        private static void Hold(EntityType type) =>
            HostGame.Model<PlayerInteractionHand>().Grab((IPickableItem)HostGame.Model<ObjectFactory>().Create(type));

        /// <summary>
        /// At the crane's joystick: the hook, which waits over the launcher, goes over the first row of the organizer and
        /// picks the pot on top.
        /// </summary>
        private const string Pick = "use CraneJoystick\naxis CraneHorizontal -1\naxis CraneVertical 1\nwait 1.3\naxis CraneVertical 0\nwait 2.1\naxis CraneHorizontal 0\npress CraneUse\nwait 3\n";

        /// <summary>
        /// The pick; the hook comes back, is lowered and drops it onto the ramp; the crane is left.
        /// </summary>
        private const string Crane = Pick + "axis CraneHorizontal 1\naxis CraneVertical -1\nwait 1.3\naxis CraneVertical 0\nwait 2.1\naxis CraneHorizontal 0\n"
            + "hold CraneMoveDown\nwait 0.5\nrelease CraneMoveDown\npress CraneUse\nwait 1\npress CraneExit\n";

        private const string Pot = "use LaunchableHolder/CrabPotPrefab(Clone)/";

        /// <summary>
        /// The crane's drop, then at the pot on the ramp: the door opens, the bait (and buoy) that the probes put in the hand
        /// go in, the door closes. Its three probes are the steps of <see cref="DeployStep"/>.
        /// </summary>
        private static string Fill(bool buoy) =>
            Crane + "#probe\n" + Pot + "Door\nwait 2\n#probe\n" + Pot + "BaitHolder\n#probe\n" + (buoy ? Pot + "BuoyHolder\n" : "") + Pot + "Door\nwait 2\n";

        /// <summary>
        /// The launcher's lever up twice (the second throws the pot) and down to the middle; then down.
        /// </summary>
        private const string Launch = "use LauncherLever\nwait 3\nuse LauncherLever\nwait 10\nuse LauncherLever AlternativeClick\nwait 3\n";

        private const string Lower = "use LauncherLever AlternativeClick\nwait 3\n";

        /// <summary>
        /// Step (0 to 2) of filling the pot: it is on the ramp; its door is open and bait goes into the hand; a buoy, if any.
        /// </summary>
        private static void DeployStep(CrabPot pot, int step, bool buoy)
        {
            switch (step)
            {
                case 0:
                    Assert.Equal(CrabPot.WorldStateEnum.OnRamp, pot.WorldState);
                    break;
                case 1:
                    Assert.Equal(CrabPot.DoorStateEnum.Open, pot.DoorState);
                    Hold(EntityType.HerringBait);
                    break;
                default:
                    if (buoy)
                    {
                        Hold(EntityType.Buoy);
                    }
                    break;
            }
        }

        [Fact]
        public void ABuoyedPotGoesIntoTheWaterAndOnTheMapAndOneWithoutIsFined()
        {
            CrabPot buoyed = null, bare = null;
            int step = 0, fines = -1;
            bool tracked = false, bareKept = true;
            HostGame.Run(ToVessel + Fill(true) + Launch + Lower + Fill(false) + Launch + Lower + "#probe\nquit\n", _ =>
            {
                if (step == 6)
                {
                    fines = HostGame.Model<IFinesService>().Violations.Sum(v => v.Value.Count);
                    tracked = CrabPotTracker.Find(buoyed)?.Marker != null;
                    bareKept = HostGame.Model<CrabPotSystem>().All.Contains(bare);
                    return;
                }
                CrabPot pot = step < 3 ? buoyed ??= Ramp() : bare ??= Ramp();
                DeployStep(pot, step % 3, step++ < 3);
            });

            Assert.Equal(CrabPot.WorldStateEnum.InWater, buoyed.WorldState);
            Assert.True(tracked);
            Assert.False(bareKept);
            Assert.Equal(1, fines);
        }

        /// <summary>
        /// A crewman moving the pot to the deck takes its buoy off and carries it to the basket; the crew set to rest on
        /// the way, he drops it, and back at work he leaves it on the deck (the basket stays empty).
        /// </summary>
        [Fact]
        public void ACrewmanStoppedWhileCarryingABuoyToTheBasketLeavesItOnTheDeckWhenHeWorksAgain()
        {
            string held = null;
            string text = HostGame.Run(HostGame.NewCareer + "use RecruitmentOffice\nwait 1\nclick Hire\nwait 1\nclick Confirm\nclick CloseRecruitment\nwait 1\n" + VesselJobsTests.TravelTo(8)
                + Crane + Pot + "Door\nwait 2\n#probe\n" + Pot + "BuoyHolder\nwait 1\npress ManageCrew\nwait 1\ndrag CrewmanCard onto Move pot to deck\nclick PotCatchingWorkflow\npress UICancel\nwait 3\n"
                + "press ManageCrew\nwait 1\nclick RestingWorkflow\npress UICancel\nwait 1.5\n#probe\nwait 2\npress ManageCrew\nwait 1\nclick PotCatchingWorkflow\npress UICancel\nwait 8\n"
                + "use BuoyBasket\nwait 1\ntext StorageContainerWindow\nquit\n", _ =>
            {
                if (held == null)
                {
                    Hold(EntityType.Buoy);
                    held = "";
                    return;
                }
                held = $"{HostGame.Model<Sellaro.DeadliestCatch.Gameplay.CrewManagement.Crew>().Crewmen[0].Hand.CurrentItem?.Type}";
            });

            Assert.Equal("Buoy", held);
            Assert.Equal("  Buoy basket\n", text.After("text StorageContainerWindow"));
        }

        [Fact]
        public void TheCraneLeavesABaitedPotOnTheRampAndSaysWhy()
        {
            CrabPot pot = null;
            int step = 0;
            bool attached = true;
            string text = HostGame.Run(ToVessel + Fill(false) + "use CraneJoystick\npress CraneUse\nwait 1\ntext NotificationPanel\n#probe\nquit\n", _ =>
            {
                pot ??= Ramp();
                if (step < 3)
                {
                    DeployStep(pot, step++, false);
                    return;
                }
                attached = HostGame.Model<Crane>().IsObjectAttached;
            });

            Assert.False(attached);
            Assert.Equal(CrabPot.WorldStateEnum.OnRamp, pot.WorldState);
            Assert.Equal("  Remove the bait before the crane picks up the pot.\n", text.After("text NotificationPanel"));
        }

        [Fact]
        public void APotCranedOntoTheRampLeavesItsSlotSoTheVesselLoadsAgainAfterATripToPort()
        {
            var free = new System.Collections.Generic.List<int>();
            CrabPot pot = null;
            string text = HostGame.Run(HostGame.NewCareer + VesselJobsTests.TravelTo(8) + "#probe\n" + Crane + "#probe\n"
                + "press Map\nwait 1\npoint PortMarker 0 0\nwait 1\nclick FastTravelConfirm\nwait 5\n" + VesselJobsTests.TravelTo(8) + "#probe\nquit\n", _ =>
            {
                free.Add(HostGame.Model<ObjectOrganizer>().LeftCapacity);
                pot ??= Ramp();
                if (free.Count == 2 && free[1] == free[0])
                {
                    // A slot that kept the craned pot would hold the vessel's next load up for good.
                    Application.Quit();
                }
            });

            Assert.Equal(new[] { free[0], free[0] + 1, free[0] + 1 }, free);
            Assert.Equal(2, text.Split('\n').Count(l => l == "[scene] 03-CrabVessel loaded"));
            Assert.Equal(CrabPot.WorldStateEnum.OnRamp, pot.WorldState);
        }

        /// <summary>
        /// A game saved while the crane holds a pot and the grinder grinds a block: loaded from the pause menu, the crane
        /// picks the pot again; continued from the main menu, the grinder grinds the next block.
        /// </summary>
        [Fact]
        public void ACraneHoldingAPotAndAGrinderMidGrindWorkAgainAfterTheSaveIsLoaded()
        {
            var seen = new System.Collections.Generic.List<string>();
            const string Grind = "use Fridge\nwait 1\nclick Herring bait block\nwait 1\nuse Grinder\n";
            HostGame.Run(ToVessel + Pick + "press CraneExit\n" + Grind + "wait 0.5\npress Pause\nwait 1\nclick Save\nset SaveNameInput C\nclick SaveNew\nclick Confirm\n"
                + "click Load\nclick C\nclick LoadSave\nwait 12\n" + Pick + "#probe\npress CraneExit\npress Pause\nwait 1\nclick Quit\nclick Confirm\nwait 5\nclick Continue\nwait 12\n"
                + Grind + "wait 4\nuse Grinder\n#probe\nquit\n", _ => seen.Add(seen.Count == 0
                    ? $"{(HostGame.Model<Crane>().CurrentlyAttachedObject as CrabPot)?.WorldState}" : $"{HostGame.Model<PlayerInteractionHand>().CurrentItem?.Type}"));

            Assert.Equal(new[] { "OnCrane", "HerringBait" }, seen);
        }

        [Fact]
        public void TheBaitHolderRefusesAnEmptyHandAndAnItemThatIsNoBait()
        {
            CrabPot pot = null;
            string text = HostGame.Run(ToVessel + Crane + Pot + "Door\nwait 2\n" + Pot + "BaitHolder\nuse Warehouse\nwait 1\nclick Pot repair kit\nwait 1\n" + Pot + "BaitHolder\nwait 1\n#probe\nquit\n",
                _ => pot = Ramp());

            Assert.DoesNotContain("Exception", text);
            Assert.Equal(CrabPot.DoorStateEnum.Open, pot.DoorState);
            Assert.Null(pot.Bait);
        }

        [Fact]
        public void ASoakingPotCatchesCrabsWithGameTimeUpToItsMaximum()
        {
            CrabPot pot = null;
            int step = 0;
            var counts = new System.Collections.Generic.List<int>();
            HostGame.Run(ToVessel + Fill(true) + Launch + Lower + "#probe\nwait 240\n#probe\nquit\n", _ =>
            {
                pot ??= Ramp();
                // The player's gameplay setting: a game hour in one real minute.
                HostGame.Model<GameSettings>().GameplaySettings.GameHourInRealMinutes.Value = 1;
                if (step < 3)
                {
                    DeployStep(pot, step++, true);
                    return;
                }
                Assert.Equal(CrabPot.WorldStateEnum.InWater, pot.WorldState);
                counts.Add(pot.Crabs.Count);
            });

            Assert.Equal(2, counts.Count);
            Assert.InRange(counts[1], counts[0] + 1, ((ICrabPot)pot).MaxCrabAmount);
        }
    

        [Fact]
        public void ASpilledPotsCrabsAreOnTheOpenTableAndThePotIsEmpty()
        {
            CrabPot pot = null;
            int step = 0, onTable = -1, inPot = -1;
            HostGame.Run(ToVessel + Fill(true) + Launch + "#probe\nwait 1\n" + Pot + "Door\nuse SortingTableOpenButton\nwait 3\n"
                + "use LauncherThrowCrabsButton\nwait 3\n#probe\nquit\n", _ =>
            {
                pot ??= Ramp();
                // A bottle message's window would pause the deck.
                SpawnChance(0f);
                if (step < 3)
                {
                    DeployStep(pot, step++, true);
                    return;
                }
                switch (step++)
                {
                    case 3:
                        // The launched pot comes back as the coiler brings it: its catch in the cage, then set on the
                        // ramp, which is at its middle.
                        for (var i = 0; i < 3; i++)
                        {
                            ((ICrabPot)pot).AddCrab(HostGame.Model<CrabGenerator>().CreateCrab(true, true));
                        }
                        ((ICoilerAttachable)pot).Attach();
                        ((ICoilerAttachable)pot).Detach();
                        OntoRamp(pot);
                        break;
                    default:
                        onTable = HostGame.Model<SortingTable>().MainPlusTablePileCrabAmount;
                        // Opening the soaked pot on the launcher rolled the bottle message's chance.
                        Assert.False(pot.WasInWater);
                        inPot = pot.Crabs.Count;
                        break;
                }
            });

            Assert.Equal((3, 0), (onTable, inPot));
        }

        /// <summary>
        /// The pot soaks twice; each time it is hauled onto the ramp and opened, the window shows a message, the second
        /// another one, and closes.
        /// </summary>
        [Fact]
        public void OpeningASoakedPotOnTheLauncherShowsABottleMessageNotShownBefore()
        {
            CrabPot pot = null;
            int step = 0;
            const string Message = Pot + "Door\nwait 1\ntext BottleMessageWindow\nclick BottleMessageWindow Inspector_Close\nwait 1\n";
            const string Again = "#probe\n" + Pot + "BaitHolder\n#probe\n" + Pot + "BuoyHolder\n" + Pot + "Door\nwait 2\nuse LauncherLever\nwait 10\n" + Lower + "#probe\nwait 1\n";
            string text = HostGame.Run(ToVessel + Fill(true) + Launch + "#probe\nwait 1\n" + Message + Again + Message + "quit\n", _ =>
            {
                pot ??= Ramp();
                if (step == 0)
                {
                    SpawnChance(1f);
                }
                switch (step++)
                {
                    case 3:
                    case 6:
                        // The pot comes back as the coiler brings it, onto the ramp.
                        ((ICoilerAttachable)pot).Attach();
                        ((ICoilerAttachable)pot).Detach();
                        OntoRamp(pot);
                        break;
                    default:
                        DeployStep(pot, (step - 1) % 3, true);
                        break;
                }
            });
            string[] shown = Regex.Matches(text, "> text BottleMessageWindow\n  (.+)\n").Select(m => m.Groups[1].Value).ToArray();
            Assert.Equal(2, shown.Length);
            Assert.NotEqual(shown[0], shown[1]);
            Assert.DoesNotContain("KICKSTARTER/", string.Concat(shown));
            Assert.Equal(2, Regex.Matches(text, @"\[window\] BottleMessageWindow closed").Count);
        }

        [Fact]
        public void ASoakedPotIsPulledBackThroughTheMiniGameCoilerAndWinchOntoTheLauncher()
        {
            CrabPot pot = null;
            int step = 0;
            var states = new System.Collections.Generic.List<string>();
            HostGame.Run(ToVessel + Fill(true) + Launch + Lower + "#probe\nuse GrapplingHookSlot\naxis MoveHorizontal 1\nwait 1.667\naxis MoveHorizontal 0\naxis MoveVertical -1\nwait 5.77\naxis MoveVertical 0\n"
                + "use GrapplingHookSlot\nwait 1\nhold TrackingThrow\nwait 1\nrelease TrackingThrow\nwait 1\n#probe\nhold TrackingRecover\nwait 10\nrelease TrackingRecover\nuse CoilerButton\nwait 10\n#probe\n"
                + "use WinchHook\naxis MoveVertical 1\nwait 5.5\naxis MoveVertical 0\n#probe\nuse CrabPotPrefab(Clone)\nwait 1\npress Drop\nuse WinchUpButton\nwait 8\n#probe\n"
                + "use WinchHook\naxis MoveHorizontal 1\nwait 0.33\naxis MoveHorizontal 0\naxis MoveVertical -1\nwait 2.47\naxis MoveVertical 0\nuse LauncherCageHolder\nwait 3\n#probe\nquit\n", _ =>
            {
                pot ??= Ramp();
                if (step < 3)
                {
                    DeployStep(pot, step++, true);
                    return;
                }
                states.Add($"{pot.WorldState} {HostGame.Model<Coiler>().WorldState} {HostGame.Model<Winch>().WorldState}");
                switch (step++)
                {
                    case 3:
                        Hold(EntityType.GrapplingHook);
                        break;
                }
            });

            Assert.Equal(new[] { "InWater Idle Up", "InWater Idle Up", "OnCoiler Pulled Up", "OnCoiler Pulled HookPicked", "OnWinch Idle Up", "OnRamp Idle HookPicked" }, states);
        }
    }
}
