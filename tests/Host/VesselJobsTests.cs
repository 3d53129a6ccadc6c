/*
 * Each test drives the game with a typed script passed to HostGame.Run and gets back the text log
 * it returns. The probe callback runs at every "#probe" line and copies model state into locals
 * the test body captured, so list index n holds what the n-th probe saw. Scripts start from a new
 * career and usually reach sea through TravelTo's map click and fast travel. Assertions then check
 * the collected values and the order of "[scene]", "[window]" and state-change lines in the log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sellaro.DeadliestCatch.GameData.Calendar;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Navigation;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.Gameplay.Services;
using Sellaro.DeadliestCatch.Gameplay.Ship;
using Sellaro.DeadliestCatch.Gameplay.Vessel;
using UnityEngine;
using UnityEngine.UI.Extensions;
using Xunit;

namespace Tests.Host
{
    /// <summary>
    /// At sea, typed into the program from a new career: the map's fast travel from the harbour reaches the vessel.
    /// </summary>
    public class VesselJobsTests
    {
        // A click on the open world map at this many pixels right of and above its centre: 10 km a pixel (data/Gameplay).
        internal static string TravelTo(int pixels) => "press Map\nwait 1\npoint WorldMapInteraction " + (960 + pixels) + " " + (540 + pixels) + "\nwait 1\nclick FastTravelConfirm\nwait 5\n";

        /// <summary>
        /// TravelTo(8) clicks at 968, 548, which by TravelTo's scale is 80 km east and 80 km north
        /// of the map's centre.
        /// </summary>
        private static readonly string ToSea = HostGame.NewCareer + TravelTo(8);

        /// <summary>
        /// Each read fetches the model again, so a probe after a scene reload sees the current
        /// vessel.
        /// </summary>
        private static Vessel Vessel => HostGame.Model<Vessel>();

        /// <summary>
        /// GameObject.Find only finds active objects, so a missing or hidden name makes the probe
        /// throw instead of returning a position.
        /// </summary>
        private static Vector3 Find(string name) => GameObject.Find(name).transform.position;

        [Fact]
        public void ABaitBlockTakenFromTheFridgeIsCarriedWhileThePlayerWalksDroppedAndPickedUpFromTheDeck()
        {
            // These three lists get one entry per probe: after the take, after the walk, after the
            // drop and after the pick-up.
            var held = new List<bool>();
            var player = new List<Vector3>();
            var item = new List<Vector3>();
            // The click on the first storage entry takes a block into the hand, and two seconds of
            // forward walking come between the first two probes.
            HostGame.Run(ToSea + "use Fridge\nwait 1\npoint StorageContainerEntry(Clone) 0 0\nwait 1\n#probe\naxis MoveVertical 1\nwait 2\naxis MoveVertical 0\n#probe\n"
                + "press Drop\nwait 2\n#probe\nuse HerringBaitBlock(Clone)\nwait 1\n#probe\nquit\n", _ =>
            {
                held.Add(HostGame.Model<PlayerInteractionHand>().CurrentItem != null);
                player.Add(Find("Player"));
                item.Add(Find("HerringBaitBlock(Clone)"));
            });

            // The hand holds while walking, is empty after Drop, and holds again after "use" on
            // the dropped block.
            Assert.Equal(new[] { true, true, false, true }, held);
            Assert.InRange(Vector3.Distance(player[0], player[1]), 5f, 7f);
            // The hand carries the item with the player (a frame behind).
            Assert.InRange(Vector3.Distance(player[1] - player[0], item[1] - item[0]), 0f, 0.3f);
            // Only the third probe, taken after the drop, shows where the block lies, so only its
            // height is checked.
            Assert.InRange(item[2].y, 0.9f, 1.6f);
        }

        [Fact]
        public void ACrewmanAssignedToMovePotsTowardTheLauncherWalksToTheConsoleAndCranesAPotOntoIt()
        {
            // The starting values fail the assertions if the probe never runs: -1 is out of range
            // and false is not a launchable on the launcher.
            float distance = -1;
            bool onLauncher = false;
            var steps = new List<Subtask.Status>();
            string text = HostGame.Run(HostGame.NewCareer + "use RecruitmentOffice\nwait 1\nclick Hire\nwait 1\nclick Confirm\nclick CloseRecruitment\nwait 1\n" + TravelTo(8)
                + "press ManageCrew\nwait 1\ndrag CrewmanCard onto Move pot to launcher\nclick PotThrowingWorkflow\npress UICancel\nwait 25\n#probe\nquit\n", _ =>
            {
                // The callback reaches into the workflow's own fields for the assignment behind
                // the "Move pot to launcher" card.
                var assignment = HostGame.Model<WorkflowManagement>()._PotThrowingFlow._MoveCrabPotTowardLauncher;
                distance = Vector3.Distance(assignment.AssignedCrewman.Position, HostGame.Model<NavigationSystem>().GetWaypoint(WaypointType.Console).Position);
                onLauncher = HostGame.Model<Launcher>().HasLaunchable;
                // There is a single probe, so the list holds exactly this assignment's subtasks,
                // checked below as two Completed.
                steps.AddRange(assignment.Subtasks.Select(t => t.CurrentStatus));
            });

            Assert.DoesNotContain("Exception", text);
            Assert.InRange(distance, 0f, 1f);
            Assert.True(onLauncher);
            Assert.Equal(new[] { Subtask.Status.Completed, Subtask.Status.Completed }, steps);
        }

        [Fact]
        public void AtSeaACrewmanDraggedByHisNameOntoAnAssignmentOnTheTabletsCrewScreenIsAssignedToIt()
        {
            // Used twice in the script, so two crewmen are hired and Crewmen[1] exists.
            const string Hire = "click Hire\nwait 1\nclick Confirm\nwait 1\n";
            // Two probes: before the drag and after it. Each records crewman 1 and whoever holds
            // the sorting assignment.
            var states = new List<(Crewman Second, Crewman Sorting)>();
            // The second card's name, as the player reads it on the screen (and on the HUD's crew panel, which takes no drag).
            HostGame.Run(HostGame.NewCareer + "use RecruitmentOffice\nwait 1\n" + Hire + Hire + "click CloseRecruitment\nwait 1\n" + TravelTo(8)
                + "press ManageCrew\nwait 1\n#probe\ndrag Second onto Sorting\nwait 1\n#probe\nquit\n",
                _ => states.Add((HostGame.Model<Crew>().Crewmen[1],
                    HostGame.Model<OtherAssignmentsManagement>()._Assignments.Single(a => a.Type == Assignments.CrabsSorting).AssignedCrewman)),
                line => line.StartsWith("drag Second ") ? line.Replace("Second", states[0].Second.FullName) : line);

            // Before the drag nobody holds sorting.
            Assert.Null(states[0].Sorting);
            // After the drag the sorting assignee is the same object as the second crewman, not
            // just one with an equal name.
            Assert.Same(states[1].Second, states[1].Sorting);
        }

        [Fact]
        public void AtTheHelmTheGearMovesTheLeverAndTheVesselWhichBurnsFuelAndTheRudderTurnsIt()
        {
            var gears = new List<int>();
            var positions = new List<Vector3>();
            var headings = new List<float>();
            var fuel = new List<double>();
            var walked = new List<Vector3>();
            Quaternion lever = Quaternion.identity;
            // The first ShipSpeedUp comes before the helm is entered, and the gears assert below
            // expects 2, so only the two presses at the helm count. Then 30 s of MoveVertical and
            // 3 s of rudder follow before the second probe.
            string text = HostGame.Run(ToSea + "press ShipSpeedUp\nuse BridgeEntrance\npress ShipSpeedUp\nwait 0.1\npress ShipSpeedUp\n#probe\naxis MoveVertical 1\nwait 30\naxis ShipHorizontal 1\nwait 3\n"
                + "axis ShipHorizontal 0\naxis MoveVertical 0\n#probe\n"
                + "press ShipExit\nwait 1\nquit\n", _ =>
            {
                gears.Add(Vessel.CurrentGear);
                positions.Add(Vessel.Position);
                headings.Add(Vessel.Rotation.eulerAngles.y);
                fuel.Add(Vessel.FuelTank.CurrentVolume.TotalLiters);
                // Overwritten at each probe, so only the lever's rotation at the last probe is
                // checked.
                lever = GameObject.Find("ThrusterLeverHandle").transform.localRotation;
                walked.Add(GameObject.Find("Player").transform.localPosition);
            });

            Assert.Contains("Change state from CharacterMovement to ShipSteering", text);
            // The ship's keys work only at the helm, and walking stops there.
            Assert.Equal(new[] { 2, 2 }, gears);
            // Both probes are at the helm, where MoveVertical must not move the player.
            Assert.Equal(walked[0], walked[1]);
            Assert.NotEqual(Quaternion.identity, lever);
            // The second probe comes about 33 s of sailing after the first, at gear 2.
            Assert.InRange(Vector3.Distance(positions[0], positions[1]), 150f, 200f);
            Assert.NotEqual(headings[0], headings[1]);
            // A game minute passes in 25 s: each burns 1 L times the gear plus one.
            Assert.Contains(Math.Round(fuel[0] - fuel[1], 3), new[] { 3.0, 6.0 });
            Assert.Contains("Change state from ShipSteering to CharacterMovement", text);
        }

        [Fact]
        public void TheMapShowsTheVesselAndThePortTogglesItsFiltersAndClosesBackToWalking()
        {
            // One probe, four flags: vessel marker, port marker and the two filters switched on by
            // the clicks.
            var shown = new List<bool>();
            string text = HostGame.Run(ToSea + "press Map\nwait 1\nclick SeabedButton\nclick TemperatureButton\n#probe\npress CloseMap\nwait 1\nquit\n", _ =>
            {
                shown.Add(HostGame.Model<VesselTracker>().Marker.gameObject.activeInHierarchy);
                shown.Add(GameObject.Find("PortMarker") != null);
                shown.Add(GameObject.Find("SeabedFilter") != null);
                shown.Add(GameObject.Find("TemperatureFilter") != null);
            });

            Assert.Equal(new[] { true, true, true, true }, shown);
            // The last "opened" is the window's final opening; the "closed" must come after it,
            // and the full log serves as the failure message.
            int opened = text.LastIndexOf("[window] WorldMapWindow opened", StringComparison.Ordinal);
            Assert.True(text.IndexOf("[window] WorldMapWindow closed", opened, StringComparison.Ordinal) > opened, text);
            // The last line logged before "> quit" must be the return to walking, so closing the
            // map is the final state change.
            Assert.EndsWith("Change state from MapState to CharacterMovement.", text.Substring(0, text.LastIndexOf("> quit", StringComparison.Ordinal)).TrimEnd());
        }

        [Fact]
        public void FastTravelMovesClockFuelAndVesselAndLoadsTheVesselOrTheHarbour()
        {
            // The first probe is in the harbour before travel, the second at sea after it.
            var states = new List<(DateTime Time, double Fuel, Vector3 Position)>();
            string text = HostGame.Run(HostGame.NewCareer + "#probe\n" + TravelTo(8) + "#probe\nquit\n",
                _ => states.Add((HostGame.Model<IGameDateTimeInfo>().Current, Vessel.FuelTank.CurrentVolume.TotalLiters, Vessel.Position)));

            // 80 km east and north at the top speed of 8 m/s, burning 1 L a minute times the top gear (3) plus one.
            double minutes = Math.Sqrt(2) * 80000 / 8 / 60;
            Assert.InRange((states[1].Time - states[0].Time).TotalMinutes, minutes - 1, minutes + 1);
            Assert.InRange(states[0].Fuel - states[1].Fuel, minutes * 4 - 5, minutes * 4 + 5);
            // TravelTo(8)'s 80 km east lands the vessel at x about 80,000 m.
            Assert.InRange(states[1].Position.x, 80000 - 40, 80000 + 40);
            Assert.Contains("[scene] 03-CrabVessel loaded", text);

            // A second, separate run goes to sea and back to the port marker. The harbour scene
            // must load after the vessel scene.
            text = HostGame.Run(ToSea + "press Map\nwait 1\npoint PortMarker 0 0\nwait 1\nclick FastTravelConfirm\nwait 5\nquit\n");
            Assert.True(text.IndexOf("[scene] 04-DutchHarbor loaded", text.IndexOf("[scene] 03-CrabVessel loaded", StringComparison.Ordinal), StringComparison.Ordinal) > 0, text);
        }

        [Fact]
        public void ARightClickOnTheMapPlacesAWaypointOnTheRouteAndARightClickOnTheWaypointOrTheVesselReachingItRemovesIt()
        {
            // Each probe records how many points the route line has and whether a pin exists. Find
            // throws if the line is not there.
            var route = new List<(int, bool)>();
            HostGame.Run(HostGame.NewCareer + "press Map\nwait 1\npoint WorldMapInteraction 960 540 Right\nwait 1\n#probe\npoint WorldMapInteraction 1000 540 Right\npoint WorldMapInteraction 1100 600 Right\nwait 1\n#probe\n"
                + "point PinMarker(Clone) 0 0 Right\nwait 1\n#probe\nquit\n", _ => route.Add((GameObject.Find("WorldMapLine(Clone)").GetComponent<UILineRenderer>().Points.Length, GameObject.Find("PinMarker(Clone)") != null)));

            // The vessel, the waypoints and the port, with a pin for each waypoint; the one put at the vessel is reached at once.
            Assert.Equal(new[] { (2, false), (4, true), (3, true) }, route);
        }

        [Fact]
        public void AnEmptyTankOnTheWayHomeIsTowedWithAFineOfTheBasePlusEachKilometre()
        {
            // fuel == 0 marks the first probe, so the tank must not be empty at sea for the second
            // probe to reach the fines branch.
            double distance = 0, fuel = 0, fines = 0;
            // TravelTo(48) goes 480 km each way, about 678.8 km from the centre, which is farther
            // than the tank can take the vessel home.
            string text = HostGame.Run(HostGame.NewCareer + TravelTo(48) + "press Map\nwait 1\n#probe\nclick WorldMapPresenter OnPortClicked\nwait 1\nclick FastTravelConfirm\nwait 5\n#probe\nquit\n", _ =>
            {
                if (fuel == 0)
                {
                    // Only x and z count, as the straight distance home that the fine formula
                    // below uses.
                    distance = new Vector3(Vessel.Position.x, 0f, Vessel.Position.z).magnitude;
                    fuel = Vessel.FuelTank.CurrentVolume.TotalLiters;
                }
                else
                {
                    // Read at the second probe, after the trip home, once the tow's fine has been
                    // added.
                    fines = HostGame.Model<IFinesService>().TotalUnpaidAmount.TotalUnitedStatesDollars;
                }
            });

            // The tank takes the vessel 8 m/s × 60 s for each quarter litre home; the rest is towed at 100 $/km over 1000 $.
            Assert.Equal(1000 + 100 * (distance - 120 * fuel) / 1000, fines, 0);
            Assert.Contains("[window] MessageBoxWindow opened", text);
            // The last harbour load must follow the first vessel load, so the tow ends in port.
            Assert.True(text.LastIndexOf("[scene] 04-DutchHarbor loaded", StringComparison.Ordinal) > text.IndexOf("[scene] 03-CrabVessel loaded", StringComparison.Ordinal), text);
        }

        [Fact]
        public void ATankRunDryAtTheHelmIsTowedAndTheVesselLiesAtPort()
        {
            // The first probe is at sea and the second after the tow.
            var positions = new List<Vector3>();
            string text = HostGame.Run(ToSea + "#probe\nuse BridgeEntrance\npress ShipSpeedUp\nwait 30\nclick Confirm\nwait 5\n#probe\nquit\n", _ =>
            {
                // The position is taken before the burn, and the burn runs at both probes.
                positions.Add(Vessel.Position);
                // A litre left, burnt within a game minute and a half at the first gear.
                Vessel.FuelTank.Burn(Vessel.FuelTank.CurrentVolume - Volume.FromLiters(1));
            });

            // Searching only after "wait 30" shows the box opened while sailing dry at the helm.
            Assert.Contains("[window] MessageBoxWindow opened", text.After("wait 30"));
            Assert.Contains("[scene] 04-DutchHarbor loaded", text.After("wait 5"));
            // At sea the vessel is about 113 km out, and after the tow it lies within 10 m of the
            // origin.
            Assert.True(positions[0].magnitude > 100000 && positions[1].magnitude < 10, string.Join(", ", positions));
        }
    }
}
