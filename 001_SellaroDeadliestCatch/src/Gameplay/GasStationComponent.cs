/*
 * Opens the gas station window by signalling a message that carries the current money, tank
 * levels, vessel weight and weight limit, fuel density and the price of one liter. When the window
 * confirms a transaction, the purchase runs on local copies of the money and tank volume. On
 * success the money is written back to the game and the tank is refuelled by the volume that was
 * added.
 */
using Sellaro.DeadliestCatch.UserInterface.Windows;
using Sellaro.DeadliestCatch.Structure;
using Sellaro.DeadliestCatch.Gameplay.Vessel;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.Messages;
using UnityEngine;
using UnityEngine.Events;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay
{
	public sealed class GasStationComponent : MonoBehaviour, IMessageSender
	{
		public UnityEvent OnInteractionExit;
		
		[Inject] private GasStation _GasStation = null;
		[Inject] private Game _Game = null;
		[Inject] private Vessel.Vessel _Vessel = null;
		
		public void ShowGasStationWindow()
		{
			var textData  = new GasStationProperties.TextData("Gas Station", _Game.Money.ToString());
			// Leaving the window forwards to OnInteractionExit, and confirming a transaction calls
			// OnTransactionConfirmed.
			var eventData = new GasStationProperties.EventData(OnInteractionExit.Invoke, OnTransactionConfirmed);
			var numData   = new GasStationProperties.NumericData(_Game.Money, _Vessel.FuelTank.CurrentVolume, 
			                                              _Vessel.FuelTank.MaximumVolume, _Vessel.Weight, 
			                                              _Vessel.MaxWeight, _GasStation.FuelDensity, 
			                                              _GasStation.QueryPrice(Volume.FromLiters(1)));
			// The message gets its properties before it is signalled.
			var message = this.Allocate<GasStationWindow.ShowMessage>();
			message.Properties = new GasStationProperties(textData, eventData, numData);
			this.Signal(message);
		}

		private void OnTransactionConfirmed(object sender, GasStationProperties.EventData.TransactionConfirmed args)
		{
			// Purchase works on these copies, so the game's money changes only through the
			// assignment after a successful result.
			var money = _Game.Money;
			var vesselFuelStorage = _Vessel.FuelTank.CurrentVolume;
			
			if (_GasStation.Purchase(args.Volume, ref money, ref vesselFuelStorage) == GasStation.TransactionResult.Success)
			{
				_Game.Money = money;

				// Bought storage minus the tank's current volume is the requested volume, so 40
				// liters plus a 20-liter purchase gives 20.
				var emptyCapacity = vesselFuelStorage - _Vessel.FuelTank.CurrentVolume;
				// A difference of zero or less logs an error and skips Refuel.
				if (emptyCapacity.TotalLiters <= 0)
				{
					Debug.LogError("This shouldn't occur, we refuel vessel with less or equal zero fuel!");
					return;
				}
        
				_Vessel.FuelTank.Refuel(emptyCapacity);
			}
		}
	}
}
