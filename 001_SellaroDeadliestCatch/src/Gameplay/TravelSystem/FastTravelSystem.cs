/*
 * Turns a fast-travel request from the world map into a confirmation popup and then into an
 * instant jump of the vessel. Receive estimates the horizontal distance, the time at the vessel's
 * maximum speed and the fuel in its top forward gear. It then asks the season-end warning system
 * whether the trip fits, and opens the popup either at once or behind a warning whose other choice
 * is TeleportToPort. DisplayPopup formats the figures and adds a towing cost when fuel runs short
 * on a trip to the world origin. Its confirm callback runs FastTravelConfirmed, which advances the
 * game clock, places and turns the vessel and may switch scenes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.GameData.Calendar;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.GameData.WorldMap;
using Sellaro.DeadliestCatch.Gameplay.Vessel;
using Sellaro.DeadliestCatch.Systems.SceneLoading;
using static Sellaro.DeadliestCatch.UserInterface.External.Messages;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using Sellaro.Messages;
using UnityEngine;
using ZenjectVessel = Sellaro.DeadliestCatch.Gameplay.Vessel.Vessel;

namespace Sellaro.DeadliestCatch.Gameplay.TravelSystem
{
	public class FastTravelSystem : MonoBehaviour, IMessageReceiver, IMessageSender
	{
		/// <summary>
		/// Offset of the arrival point from the destination in world meters: x along the vessel's
		/// new forward direction, y along its new right.
		/// </summary>
		[SerializeField] private Vector2 _CageOffset = new Vector2(30, 20);

		[Zenject.Inject] private ZenjectVessel _Vessel;
		[Zenject.Inject] private VesselTowingService _VesselTowingService;
		[Zenject.Inject] private WorldMap _WorldMap;
		[Zenject.Inject] private DeadliestCatchSceneManager _SceneManager;
		[Zenject.Inject] private IGameDateTimeManagement _GameDateTime;
		[Zenject.Inject] private ISeasonInfo _SeasonInfo;
		[Zenject.Inject] private ModifiedScheduleOfFines _ScheduleOfFines;
		[Zenject.Inject] private SeasonEndWarningSystem _SeasonEndWarningSystem;

		private const string _ConfirmLabel = "UI/UI_BUTTON_ACCEPT";
		private const string _CancelLabel = "UI/UI_BUTTON_CANCEL";

		/// <summary>
		/// Picks the popup text by marker type; any type not listed falls back to the generic
		/// confirmation key in DisplayPopup.
		/// </summary>
		private readonly Dictionary<FastTravelMessage.MarkerType, string> _MarkerToLocKey = new Dictionary<FastTravelMessage.MarkerType, string> {
			{FastTravelMessage.MarkerType.Pot, "WORLDMAP/FAST_TRAVEL_CONFIRMATION_POT_MESSAGE_TEXT"},
			{FastTravelMessage.MarkerType.Port, "WORLDMAP/FAST_TRAVEL_CONFIRMATION_PORT_MESSAGE_TEXT"},
			{FastTravelMessage.MarkerType.None, "WORLDMAP/FAST_TRAVEL_CONFIRMATION_MESSAGE_TEXT"},
		};

		[UsedImplicitly]
		[MessageSlot]
		private void Receive(FastTravelMessage message)
		{
			// Height is dropped so only the horizontal distance counts.
			var destination = new Vector3(message.TravelPosition.x, 0, message.TravelPosition.z);
			var distance = Vector3.Distance(_Vessel.Position, destination);
			// Minutes = meters / meters per second / 60; for example 9000 m at 5 m/s gives 30
			// minutes.
			var timeInMinutes = Convert.ToSingle(distance / _Vessel.MaximumSpeed.TotalMetersPerSecond / 60);
			// Fuel is evaluated for the highest forward gear, to match the maximum speed used for
			// the time.
			var fuelNeeded = _Vessel.EvaluateFuelConsumption(timeInMinutes, _Vessel.Gearbox.ForwardGearCount);

			// When the season-end check accepts this destination and trip length the popup opens
			// directly; otherwise the warning comes first, continuing leads to the same popup and
			// the alternative is TeleportToPort.
			if (_SeasonEndWarningSystem.CheckIfPlayerCanTravel(destination, TimeSpan.FromMinutes(timeInMinutes)))
			{
				DisplayPopup(fuelNeeded, distance, timeInMinutes, message, destination);
				return;
			}

			_SeasonEndWarningSystem.DisplayWarning(SeasonEndWarningTerms.WarningType.FastTravel, () =>
			{
				DisplayPopup(fuelNeeded, distance, timeInMinutes, message, destination);
			}, TeleportToPort);
		}

		/// <summary>
		/// Message slots receive only between OnEnable and OnDisable, while this component is
		/// registered with the dispatcher.
		/// </summary>
		private void OnEnable() => this.Register();
		private void OnDisable() => this.Unregister();

		[MessageSlot]
		private void OnTravelToMarkerReceived()
		{
		}

		private void DisplayPopup(Volume fuelNeeded, float distance, float timeInMinutes, FastTravelMessage message, Vector3 destination)
		{
			var distanceInUnits = Length.FromMeters(distance);

			string distanceText;
			// Imperial uses the Length's own text; metric and any other system show kilometres
			// with one decimal in invariant culture, e.g. 12345 m as "12.3 km".
			switch (SystemsOfMeasurement.CurrentSystem)
			{
				case SystemOfMeasurement.Imperial:
					distanceText = distanceInUnits.GetText();
					break;
				case SystemOfMeasurement.Metric:
				default:
					distanceText = string.Format(CultureInfo.InvariantCulture, "{0:N1} km", distanceInUnits.TotalMeters / 1000);
					break;
			}

			var fuelNeededText = fuelNeeded.GetText() ?? "";
			// Reserve is current fuel minus fuel needed and goes negative when the tank cannot
			// cover the trip; that sign selects the towing branch below.
			var reserveFuel = new Volume(_Vessel.FuelTank.CurrentVolume.TotalCubicMeters - fuelNeeded.TotalCubicMeters);
			var reserveFuelText = "(" + reserveFuel.GetText() + ")";

			var timeNeeded = TimeSpan.FromMinutes(timeInMinutes);
			var timeNeededText = $"{timeNeeded:g}";

			// Season time still left after arriving.
			var remainingSeasonTime = _SeasonInfo.EndDateTime - _GameDateTime.Current - timeNeeded;
			var remainingSeasonTimeText = $"{remainingSeasonTime:g}";

			// Truncated whole days pick the format: under one day, including less than a day past
			// the end, shows hours and minutes; 1.5 days gives "(1d 12h 0m)"; a whole day or more
			// past the end keeps the "g" format set above.
			if ((int)remainingSeasonTime.TotalDays == 0)
			{
				remainingSeasonTimeText = $"({(int)remainingSeasonTime.TotalHours}h {remainingSeasonTime.Minutes}m)";
			}
			else if ((int)remainingSeasonTime.TotalDays > 0)
			{
				remainingSeasonTimeText = $"({(int) remainingSeasonTime.TotalDays}d {remainingSeasonTime.Hours}h {remainingSeasonTime.Minutes}m)";	
			}

			// Same rule for the travel time, without parentheses; 90 minutes gives "1h 30m".
			if ((int)timeNeeded.TotalDays == 0)
			{
				timeNeededText = $"{(int)timeNeeded.TotalHours}h {timeNeeded.Minutes}m";
			}
			else if ((int)timeNeeded.TotalDays > 0)
			{
				timeNeededText = $"{(int) timeNeeded.TotalDays}d {timeNeeded.Hours}h {timeNeeded.Minutes}m";
			}

			string locKey = string.Empty;
			if (_MarkerToLocKey.ContainsKey(message.Marker))
			{
				locKey = _MarkerToLocKey[message.Marker];
			}
			else
			{
				locKey = "WORLDMAP/FAST_TRAVEL_CONFIRMATION_MESSAGE_TEXT";
			}

			string towingCostText = string.Empty;
			// Towing applies only when fuel falls short and the requested position is exactly the
			// world origin, the point TeleportToPort also uses for the port.
			if (reserveFuel.TotalCubicMeters < 0 && message.TravelPosition == Vector3.zero)
			{
				// The popup then shows the whole tank as fuel used and an empty reserve.
				fuelNeededText = _Vessel.FuelTank.CurrentVolume.GetText() ?? "";
				reserveFuelText = "(" + new Volume(0).GetText() + ")";
				double travelTimeOnFuelInMinutes = _Vessel.EvaluateTravelTimeOnFuel(_Vessel.FuelTank.CurrentVolume, _Vessel.Gearbox.ForwardGearCount).TotalMinutes;
				// Towed meters = total distance minus the distance covered at maximum speed on the
				// fuel left; 20000 m at 5 m/s with 40 minutes of fuel gives 20000 - 12000 = 8000
				// m.
				double toweDistance = distance - _Vessel.MaximumSpeed.TotalMetersPerSecond * 60 * travelTimeOnFuelInMinutes;
				var baseFine = _ScheduleOfFines.TowingServicesBaseFineAmount;
				// The additional fine is charged per kilometre towed, so 8000 m adds eight times
				// that amount to the base fine.
				var additionalFineAmount = _ScheduleOfFines.TowingServicesAdditionalFineAmount * (toweDistance / 1000);
				towingCostText = (baseFine + additionalFineAmount).GetText();

				ShowFastTravelPopup showFastTravelPopup = new ShowFastTravelPopup
				{
					Properties = new FastTravelPopupProperties(locKey, fuelNeededText, reserveFuelText, timeNeededText, remainingSeasonTimeText, distanceText, towingCostText, _ConfirmLabel, () =>
								{
									FastTravelConfirmed(message, destination, timeInMinutes, fuelNeeded, (float)toweDistance);
								}, _CancelLabel, () => { })
				};

				MessageDispatcher.Signal(showFastTravelPopup, this);
			}
			else
			{
				ShowFastTravelPopup showFastTravelPopup = new ShowFastTravelPopup
				{
					Properties = new FastTravelPopupProperties(locKey, fuelNeededText, reserveFuelText, timeNeededText, remainingSeasonTimeText, distanceText, towingCostText, _ConfirmLabel, () =>
					{
						// A zero towing distance means that, if the tank is short,
						// FastTravelConfirmed refuses the trip with a message.
						FastTravelConfirmed(message, destination, timeInMinutes, fuelNeeded, 0.0f);
					}, _CancelLabel, () => { })
				};

				MessageDispatcher.Signal(showFastTravelPopup, this);
			}
		}

		private void TeleportToPort()
		{
			// Only the crab vessel scene can be left this way; in any other scene nothing happens.
			if (DeadliestCatchSceneManager.CurrentScene != DeadliestCatchSceneManager.Scenes.CrabVessel)
			{
				return;
			}

			// Sailing time to the origin at maximum speed is computed before the harbour scene
			// loads and added to the game clock; no fuel is burned on this path.
			var timeInMinutes = Convert.ToSingle(Vector3.Distance(_Vessel.Position, Vector3.zero) / _Vessel.MaximumSpeed.TotalMetersPerSecond / 60);
			_SceneManager.LoadDutchHarbor();
			_GameDateTime.Current += TimeSpan.FromMinutes(timeInMinutes);
			_Vessel.Teleport = Vector3.zero;
			_WorldMap.Hide();
		}

		private void FastTravelConfirmed(FastTravelMessage message, Vector3 destination, float timeInMinutes, Volume fuelNeeded, float towingDistance)
		{
			if (fuelNeeded.TotalLiters > _Vessel.FuelTank.CurrentVolume.TotalLiters)
			{
				if (towingDistance > 0)
				{
					var vesselPosition2d = new Vector3(_Vessel.Position.x, 0, _Vessel.Position.z);
					var distance2dMagnitude = Vector3.Magnitude(vesselPosition2d);

					// Lerp factor 1 - towed / distance puts the point towingDistance meters short
					// of the origin on the line from the vessel; 8000 m towed of 20000 m gives a
					// factor of 0.6.
					_Vessel.Teleport = Vector3.Lerp(vesselPosition2d, Vector3.zero, 1 - (towingDistance / distance2dMagnitude));
				}
				else
				{
					// Without a towing distance the trip is refused: only the message box is shown
					// and clock, fuel and position stay unchanged.
					double travelTimeOnFuelInMinutes = _Vessel.EvaluateTravelTimeOnFuel(_Vessel.FuelTank.CurrentVolume, _Vessel.Gearbox.ForwardGearCount).TotalMinutes;
					Debug.Log(travelTimeOnFuelInMinutes.ToString(CultureInfo.InvariantCulture));

					var showMessageBox = MessageDispatcher.Allocate<ShowMessageBox>();
					showMessageBox.Properties = new MessageBoxProperties(string.Empty, "WORLDMAP/FAST_TRAVEL_NOT_ENOUGH_FUEL_TEXT", "UI/UI_BUTTON_OK", () => { }, _CancelLabel, null);

					MessageDispatcher.Signal(showMessageBox, this);

					return;
				}
			}

			// Fuel is burned only when leaving from the Dutch Harbour scene.
			if (DeadliestCatchSceneManager.CurrentScene == DeadliestCatchSceneManager.Scenes.DutchHarbour)
			{
				_Vessel.FuelTank.Burn(fuelNeeded);
			}

			// The clock is advanced while the vessel is in its top forward gear, and the previous
			// gear is restored right after.
			var currentGear = _Vessel.CurrentGear;
			_Vessel.CurrentGear = _Vessel.Gearbox.ForwardGearCount;
			_GameDateTime.Current += TimeSpan.FromMinutes(timeInMinutes);

			//@NOTE: Just a bit of a hack to spawn the vessel rotated to look at the original position of the vessel
			var direction = (_Vessel.Position - destination);
			// Yaw of 90 minus atan2(z, x) in degrees turns the forward axis onto direction; a
			// direction along +x gives 90 degrees.
			_Vessel.Rotation = Quaternion.Euler(0, 90 - Mathf.Atan2(direction.z, direction.x) * Mathf.Rad2Deg, 0);

			_Vessel.CurrentGear = currentGear;

			// The destination is shifted _CageOffset.x meters along the new forward and
			// _CageOffset.y along the new right, 30 and 20 by default.
			var vesselCageOffset = destination +
			                       _Vessel.Rotation * Vector3.forward * _CageOffset.x +
			                       _Vessel.Rotation * Vector3.right * _CageOffset.y;
			_Vessel.Teleport = vesselCageOffset;
			// Map events get the requested position, not the shifted arrival point.
			_WorldMap.Events.FastTravelUsed(message.TravelPosition);
			_WorldMap.Hide();

            // Leaving Dutch Harbour loads the crab vessel scene; from any other scene, a trip to
            // the origin loads Dutch Harbour.
            if (DeadliestCatchSceneManager.CurrentScene == DeadliestCatchSceneManager.Scenes.DutchHarbour)
            {
                _SceneManager.LoadCrabVessel();
            }
            else if (message.TravelPosition == Vector3.zero)
            {
                _SceneManager.LoadDutchHarbor();
            }
        }
    }
}
