using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Sellaro.DeadliestCatch.GameData.Settings;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Crab;
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using Sellaro.DeadliestCatch.Gameplay.CrabsSorting;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.FloatingPot;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.Gameplay.Kickstarter;
using Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling;
using Sellaro.DeadliestCatch.Gameplay.Services;
using Sellaro.DeadliestCatch.Presenters;
using Sellaro.DeadliestCatch.Structure;
using Sellaro.DeadliestCatch.Systems;
using Sellaro.DeadliestCatch.Systems.Entities;
using UnityEngine;
using Xunit;

namespace Tests.Host
{
    /// <summary>
    /// The pot jobs on the vessel: the crane puts a pot onto the launcher's ramp; a probe puts items in the player's hand
    /// and uses the presenters as the input-to-use class does.
    /// </summary>
    public class PotJobTests
    {
        private const string ToVessel = "wait 10\nclick MainMenuWindowPresenter OnTutorialClicked\nwait 5\n";

        private static T Scene<T>() where T : Object => Object.FindObjectsOfType<T>().Single();

        private static T On<T>(CrabPot pot) where T : Component => ((Component)pot.Component).GetComponentInChildren<T>(true);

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
        /// picks the pot on top, comes back, is lowered and drops it onto the ramp; the crane is left.
        /// </summary>
        private const string Crane = "use CraneJoystick\naxis CraneHorizontal -1\naxis CraneVertical 1\nwait 1.3\naxis CraneVertical 0\nwait 2.1\naxis CraneHorizontal 0\n"
            + "press CraneUse\nwait 3\naxis CraneHorizontal 1\naxis CraneVertical -1\nwait 1.3\naxis CraneVertical 0\nwait 2.1\naxis CraneHorizontal 0\n"
            + "hold CraneMoveDown\nwait 0.5\nrelease CraneMoveDown\npress CraneUse\nwait 1\npress CraneExit\n";

        /// <summary>
        /// The crane's drop, then the pot's ramp, door, bait and buoy steps, then the lever twice (to Up, which throws
        /// the pot), and twice down.
        /// </summary>
        internal const string Deploy = Crane + "#probe\nwait 1\n#probe\nwait 2\n#probe\nwait 2\n#probe\nwait 3\n#probe\nwait 10\n#probe\nwait 3\n#probe\nwait 3\n";

        /// <summary>
        /// Step (0 to 6) of deploying the pot: with a buoy, or without one.
        /// </summary>
        private static void DeployStep(CrabPot pot, int step, bool buoy)
        {
            switch (step)
            {
                case 0:
                    Assert.Equal(CrabPot.WorldStateEnum.OnRamp, pot.WorldState);
                    break;
                case 1:
                    On<CrabPotDoorPresenter>(pot).OnUse(null);
                    break;
                case 2:
                    Assert.Equal(CrabPot.DoorStateEnum.Open, pot.DoorState);
                    Hold(EntityType.HerringBait);
                    On<CrabPotBaitHolderPresenter>(pot).OnUse(null);
                    if (buoy)
                    {
                        Hold(EntityType.Buoy);
                        On<CrabPotBuoyHolderPresenter>(pot).OnUse(null);
                    }
                    On<CrabPotDoorPresenter>(pot).OnUse(null);
                    break;
                case 3:
                    Assert.Equal(CrabPot.DoorStateEnum.Closed, pot.DoorState);
                    Scene<LauncherLeverPresenter>().OnUse(null);
                    break;
                case 4:
                    Scene<LauncherLeverPresenter>().OnUse(null);
                    break;
                default:
                    Scene<LauncherLeverPresenter>().OnAlternativeUse(null);
                    break;
            }
        }

        /// <summary>
        /// Typed at the pot on the ramp and the launcher's lever: the door opens, the held bait (and buoy) go in, the door
        /// closes, the lever goes up twice (the pot is thrown) and down twice; each probe puts the next item in the hand.
        /// </summary>
        private static string TypedDeploy(bool buoy)
        {
            const string Pot = "use LaunchableHolder/CrabPotPrefab(Clone)/";
            return Crane + "#probe\n" + Pot + "Door\nwait 2\n#probe\n" + Pot + "BaitHolder\n" + (buoy ? "#probe\n" + Pot + "BuoyHolder\n" : "") + Pot + "Door\nwait 2\n"
                + "use LauncherLever\nwait 3\nuse LauncherLever\nwait 10\nuse LauncherLever AlternativeClick\nwait 3\nuse LauncherLever AlternativeClick\nwait 3\n";
        }

        [Fact]
        public void ABuoyedPotGoesIntoTheWaterAndOnTheMapAndOneWithoutIsFined()
        {
            var pots = new System.Collections.Generic.List<CrabPot>();
            int fines = -1;
            bool tracked = false, bareKept = true;
            HostGame.Run(ToVessel + TypedDeploy(true) + TypedDeploy(false) + "#probe\nquit\n", _ =>
            {
                var ramp = Ramp();
                if (ramp != null && !pots.Contains(ramp))
                {
                    pots.Add(ramp);
                }
                else if (ramp != null)
                {
                    Assert.Equal(CrabPot.DoorStateEnum.Open, ramp.DoorState);
                    Hold(ramp.Bait == null ? EntityType.HerringBait : EntityType.Buoy);
                }
                else
                {
                    fines = HostGame.Model<IFinesService>().Violations.Sum(v => v.Value.Count);
                    tracked = CrabPotTracker.Find(pots[0])?.Marker != null;
                    bareKept = HostGame.Model<CrabPotSystem>().All.Contains(pots[1]);
                }
            });

            Assert.Equal(CrabPot.WorldStateEnum.InWater, pots[0].WorldState);
            Assert.True(tracked);
            Assert.False(bareKept);
            Assert.Equal(1, fines);
        }

        [Fact]
        public void TheCraneLeavesABaitedPotOnTheRampAndSaysWhy()
        {
            CrabPot pot = null;
            int step = 0;
            bool attached = true;
            string text = HostGame.Run(ToVessel + Deploy.Substring(0, Deploy.IndexOf("#probe\nwait 3")) + "use CraneJoystick\npress CraneUse\nwait 1\ntext NotificationPanel\n#probe\nquit\n", _ =>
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
        public void ASoakingPotCatchesCrabsWithGameTimeUpToItsMaximum()
        {
            CrabPot pot = null;
            int step = 0;
            var counts = new System.Collections.Generic.List<int>();
            HostGame.Run(ToVessel + Deploy + "#probe\nwait 240\n#probe\nquit\n", _ =>
            {
                pot ??= Ramp();
                // The player's gameplay setting: a game hour in one real minute.
                HostGame.Model<GameSettings>().GameplaySettings.GameHourInRealMinutes.Value = 1;
                if (step < 7)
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
            HostGame.Run(ToVessel + Deploy.Substring(0, Deploy.Length - 14) + "#probe\nwait 1\nuse LaunchableHolder/CrabPotPrefab(Clone)/Door\nuse SortingTableOpenButton\nwait 3\n"
                + "use LauncherThrowCrabsButton\nwait 3\n#probe\nquit\n", _ =>
            {
                pot ??= Ramp();
                // A bottle message's window would pause the deck.
                SpawnChance(0f);
                if (step < 6)
                {
                    DeployStep(pot, step++, true);
                    return;
                }
                switch (step++)
                {
                    case 6:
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
            const string Message = "#probe\nwait 1\ntext BottleMessageWindow\nclick BottleMessageWindow Inspector_Close\nwait 1\n";
            const string Again = "#probe\nwait 2\n#probe\nwait 10\n#probe\nwait 3\n#probe\nwait 1\n";
            string text = HostGame.Run(ToVessel + Deploy.Substring(0, Deploy.Length - 14) + "#probe\nwait 1\n" + Message + Again + Message + "quit\n", _ =>
            {
                pot ??= Ramp();
                if (step == 0)
                {
                    SpawnChance(1f);
                }
                switch (step++)
                {
                    case < 6:
                        DeployStep(pot, step - 1, true);
                        break;
                    case 6:
                    case 11:
                        // The pot comes back as the coiler brings it, onto the ramp.
                        ((ICoilerAttachable)pot).Attach();
                        ((ICoilerAttachable)pot).Detach();
                        OntoRamp(pot);
                        break;
                    case 7:
                    case 12:
                        On<CrabPotDoorPresenter>(pot).OnUse(null);
                        break;
                    default:
                        DeployStep(pot, step == 9 ? 2 : step - 6, true);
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
            HostGame.Run(ToVessel + Deploy + "#probe\nuse GrapplingHookSlot\naxis MoveHorizontal 1\nwait 1.667\naxis MoveHorizontal 0\naxis MoveVertical -1\nwait 5.77\naxis MoveVertical 0\n"
                + "use GrapplingHookSlot\nwait 1\nhold TrackingThrow\nwait 1\nrelease TrackingThrow\nwait 1\n#probe\nhold TrackingRecover\nwait 10\nrelease TrackingRecover\nuse CoilerButton\nwait 10\n#probe\n"
                + "use WinchHook\naxis MoveVertical 1\nwait 5.5\naxis MoveVertical 0\n#probe\nuse CrabPotPrefab(Clone)\nwait 1\npress Drop\nuse WinchUpButton\nwait 8\n#probe\n"
                + "use WinchHook\naxis MoveHorizontal 1\nwait 0.33\naxis MoveHorizontal 0\naxis MoveVertical -1\nwait 2.47\naxis MoveVertical 0\nuse LauncherCageHolder\nwait 3\n#probe\nquit\n", _ =>
            {
                pot ??= Ramp();
                if (step < 7)
                {
                    DeployStep(pot, step++, true);
                    return;
                }
                states.Add($"{pot.WorldState} {HostGame.Model<Coiler>().WorldState} {HostGame.Model<Winch>().WorldState}");
                switch (step++)
                {
                    case 7:
                        Hold(EntityType.GrapplingHook);
                        break;
                }
            });

            Assert.Equal(new[] { "InWater Idle Up", "InWater Idle Up", "OnCoiler Pulled Up", "OnCoiler Pulled HookPicked", "OnWinch Idle Up", "OnRamp Idle HookPicked" }, states);
        }
    }
}
