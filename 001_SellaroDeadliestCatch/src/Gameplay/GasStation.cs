/*
 * Prices fuel at a fixed rate in dollars per liter and converts between money, volume and mass
 * using the fuel density from the game database. Purchase checks the request, takes the price from
 * the caller's money and adds the volume to the caller's storage through ref parameters. It then
 * raises OnFuelBought, saying whether the vessel's tank would be full once the volume is added.
 * The caller must write those ref values back itself.
 */
using Sellaro.DeadliestCatch.GameData.Database;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using static Sellaro.DeadliestCatch.Gameplay.GameEvents.GasStationArgs;
using Sellaro.DeadliestCatch.Gameplay.Vessel;
using Sellaro.Core;
using System;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay
{
	public sealed class GasStation
	{
		public EventHandler<UnitsBought> OnFuelBought = default;

		private readonly Vessel.Vessel _Vessel = null;

		private static Currency _FuelPricePerLiter => Currency.FromUnitedStatesDollars(0.89);
		private static Density _FuelDensity => ScriptableObjectSingleton<GameDatabase>.Instance.Constants.FuelDensity;
		public Density FuelDensity => _FuelDensity;

		public Volume QueryVolume(Currency money)
		{
			// Dividing money by the per-liter price gives liters, so 8.90 dollars buys 10 liters.
			return Volume.FromLiters(money / _FuelPricePerLiter);
		}

		public Volume QueryVolume(Mass mass)
		{
			return mass / _FuelDensity;
		}

		public Currency QueryPrice(Volume volume)
		{
			return _FuelPricePerLiter * volume.TotalLiters;
		}

		public Mass QueryWeight(Volume volume)
		{
			return _FuelDensity * volume;
		}

		public TransactionResult Purchase(Volume volume, ref Currency money, ref Volume storage)
		{
			// A volume within float tolerance of zero returns before money, storage or the event
			// are touched.
			if (Mathf.Approximately((float)volume.TotalLiters, 0f)) return TransactionResult.NoGasRequested;

			Currency price = _FuelPricePerLiter * volume.TotalLiters;

			// Only whole dollars are compared, truncated toward zero, so 10.50 against a price of
			// 10.90 compares 10 with 10 and passes.
			if ((int)money.TotalUnitedStatesDollars < (int)price.TotalUnitedStatesDollars) return TransactionResult.NotEnoughMoney;
			money = money - price;
			storage = storage + volume;

			OnFuelBought?.Invoke(this, new UnitsBought(Mathf.Approximately((float)_Vessel.FuelTank.MaximumVolume.TotalLiters, (float)(_Vessel.FuelTank.CurrentVolume.TotalLiters + volume.TotalLiters)), volume));
			return TransactionResult.Success;
		}

		internal GasStation(Vessel.Vessel vessel)
		{
			_Vessel = vessel;
		}

		public enum TransactionResult
		{
			Success,
			NoGasRequested,
			NotEnoughMoney
		}
	}
}
