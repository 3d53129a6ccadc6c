/*
 * Turns the crabs in the cargo hold into sale income and fines. CalculateCrabProcessingData splits
 * each crab into good or bad weight, prices the good weight and picks a fine. It stores these
 * figures in fields and returns them as a ProcessingData. ApplyProcessing then adds the stored
 * income to the game's money, registers the sale, raises OnCrabsSold with a fresh calculation and
 * empties the hold. The calculation must therefore run first, or the income added is zero or left
 * over from an earlier run. CalculateAbstractCrabProcessingData applies the same rules to any crab
 * list under the enemy fine schedule without touching the stored fields, and a season start or
 * disposal zeroes them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using static Sellaro.DeadliestCatch.Gameplay.GameEvents.ProcessingFactoryArgs;
using Sellaro.DeadliestCatch.GameData.Calendar;
using static Sellaro.DeadliestCatch.GameData.Calendar.Season;
using Sellaro.DeadliestCatch.GameData.Database;
using Sellaro.DeadliestCatch.GameData.Multipliers;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.Gameplay.Crab;
using Sellaro.DeadliestCatch.Gameplay.Ship;
using Sellaro.DeadliestCatch.Structure;
using Sellaro.Core; using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay
{
	public sealed class ProcessingFactory : IInitializable, IDisposable
	{
	    /// <summary>
	    /// Serialized so the installer's inspector can fill it; the preset's Multiplier scales
	    /// every crab mass in all the weight and fine sums below.
	    /// </summary>
	    [Serializable]
		public sealed class Settings
		{
		    [FoldoutGroup("Crabs Weight Multiplier"), SerializeField]
		    private MultiplierPreset _CrabsWeightMultiplier;
		    public MultiplierPreset CrabsWeightMultiplier => _CrabsWeightMultiplier;
		}

		private readonly Game _Game;

		private readonly ISeasonInfo _SeasonInfo;

		private readonly ICrabCargoHold _CargoHold;

		private readonly ModifiedScheduleOfFines _ScheduleOfFines;

		private readonly IGameDateTimeInfo _GameDateTime;

		private readonly InitialValues _InitialValues;

		public Settings SpecialSettings { get; private set; }

		public event EventHandler<CrabsSold> OnCrabsSold;

		/// <summary>
		/// Read from the database singleton on every access, so a price change there shows up in
		/// the next calculation.
		/// </summary>
		private Currency _PricePerWeightUnit => ScriptableObjectSingleton<GameDatabase>.Instance.Pricing.CrabsSellPricePerKG;

		private int _BadCrabsCount;

		/// <summary>
		/// Results of the last CalculateCrabProcessingData call; ApplyProcessing reads the income
		/// and both weights from here, and Reset zeroes them.
		/// </summary>
		private Currency _TotalFine;
		private Currency _TotalIncome;
		/// <summary>
		/// Holds the percentage, from 0 to 100, of crabs in the hold whose IsValid is false.
		/// </summary>
		private float _GoodToBadCrabsRatio;
		private Mass _LastProcessingGoodCrabsWeight;
		private Mass _LastProcessingBadCrabsWeight;
		private double _PricePerWeightUnitValue;

		public ProcessingFactory(
			Settings settings,
			ICrabCargoHold cargoHold,
			ModifiedScheduleOfFines scheduleOfFines,
			Game game,
			ISeasonInfo seasonInfo,
			IGameDateTimeInfo gameDateTime,
			InitialValues initialValues)
		{
			SpecialSettings = settings;
			_Game = game;
			_CargoHold = cargoHold;
			_ScheduleOfFines = scheduleOfFines;
			_SeasonInfo = seasonInfo;
			_GameDateTime = gameDateTime;
			_InitialValues = initialValues;
		}

		/// <summary>
		/// Must follow CalculateCrabProcessingData: it adds the income stored by that call, and the
		/// weight it registers is that call's good plus bad weight.
		/// </summary>
		public void ApplyProcessing()
		{
		    _Game.Money += _TotalIncome;
			_Game.RegisterCrabSold(_TotalIncome, _LastProcessingBadCrabsWeight + _LastProcessingGoodCrabsWeight);
			// Runs before Clear so the event's calculation still sees the crabs in the hold.
			this.OnCrabsSold?.Invoke(this, new CrabsSold(_CargoHold.Crabs, SpecialSettings.CrabsWeightMultiplier.Multiplier, CalculateCrabProcessingData()));
			_CargoHold.Clear();
		}

		/// <summary>
		/// Stateless counterpart for an arbitrary list: it uses the Enemy fine amounts and
		/// threshold, and treats off-season purely as the season not running, without the tutorial
		/// or longer-season checks.
		/// </summary>
		public ProcessingData CalculateAbstractCrabProcessingData(List<Crab.Crab> crabs)
		{
			Mass realCrabsWeight = new Mass(0);
			Mass usableCrabsWeight = new Mass(0);

			Currency fine = new Currency(0);
			Currency totalIncome = new Currency(0);

			var badCrabsCount = 0;

			var perPoundDivisor = new Mass(1.0);
			// Pounds divided by the value in the current measurement system gives the number of
			// pounds in one current unit, whatever amount Mass(1.0) holds, so the stored price is
			// treated as per pound; in a pound-based system the factor is 1.
			var perPoundForUnit = perPoundDivisor.TotalPounds / perPoundDivisor.GetValue(SystemsOfMeasurement.CurrentSystem);
			var currentPricePerWeightUnitValue = _PricePerWeightUnit.GetValue<double>() * perPoundForUnit;

			// Percentage of crabs with IsValid false, for example 3 of 12 gives 25; an empty list
			// yields 0 instead of dividing by zero. It is computed before the season check, so the
			// off-season result carries it too.
			var goodToBadCrabsRatio = (crabs.Count > 0 ? crabs.Count(x => !x.IsValid) / (float)crabs.Count : 0) * 100f;

			// Off-season every crab counts as bad and earns nothing; the fine is the amount times
			// the total scaled kilograms, so 40 kg gives 40 times the amount.
			if (!_SeasonInfo.IsRunning)
			{
				foreach (var crab in crabs)
				{
					realCrabsWeight += crab.Mass * SpecialSettings.CrabsWeightMultiplier.Multiplier;
					badCrabsCount++;
				}

				fine = _ScheduleOfFines.EnemyOffSeasonCrabsCatchingFineAmount * realCrabsWeight.TotalKilograms;

				return new ProcessingData(badCrabsCount, goodToBadCrabsRatio, fine, totalIncome, usableCrabsWeight, realCrabsWeight, crabs.Count);
			}

			// The split uses IsCrabMeetingRequirements, while the fine below weighs only crabs
			// whose IsValid is false, so the two sets need not match.
			foreach (var crab in crabs)
			{
				if (IsCrabMeetingRequirements(crab))
				{
					usableCrabsWeight += crab.Mass * SpecialSettings.CrabsWeightMultiplier.Multiplier;
				}
				else
				{
					realCrabsWeight += crab.Mass * SpecialSettings.CrabsWeightMultiplier.Multiplier;
					badCrabsCount++;
				}
			}

			// Only good weight earns money; bad crabs add nothing to income.
			totalIncome = new Currency(currentPricePerWeightUnitValue * usableCrabsWeight.GetValue<double>());

			// Strictly greater: a percentage exactly at the threshold draws no fine.
			if (goodToBadCrabsRatio > _ScheduleOfFines.EnemyInappropriateCrabsCatchingThreshold)
			{
				var totalCrabsMass = crabs.Where(x => !x.IsValid).Sum(x => x.Mass.TotalKilograms * SpecialSettings.CrabsWeightMultiplier.Multiplier);

				fine = _ScheduleOfFines.EnemyInappropriateCrabsCatchingFineAmount * totalCrabsMass;

				return new ProcessingData(badCrabsCount, goodToBadCrabsRatio, fine, totalIncome, usableCrabsWeight, realCrabsWeight, crabs.Count);
			}

			fine = Currency.FromUnitedStatesDollars(0);

			return new ProcessingData(badCrabsCount, goodToBadCrabsRatio, fine, totalIncome, usableCrabsWeight, realCrabsWeight, crabs.Count);
		}

		public ProcessingData CalculateCrabProcessingData()
		{
		    _LastProcessingBadCrabsWeight = new Mass(0);
		    _LastProcessingGoodCrabsWeight = new Mass(0);

		    _TotalFine = new Currency(0);
		    _TotalIncome = new Currency(0);

		    _BadCrabsCount = 0;

		    var perPoundDivisor = new Mass(1.0);
		    var perPoundForUnit = perPoundDivisor.TotalPounds / perPoundDivisor.GetValue(SystemsOfMeasurement.CurrentSystem);
		    _PricePerWeightUnitValue = _PricePerWeightUnit.GetValue<double>() * perPoundForUnit;

			// Off-season fining applies only outside the tutorial. When the schedule grants a
			// longer season, it waits until 24 game hours after the season's end, and within that
			// window the hold is priced as in season.
			if (!_SeasonInfo.IsRunning && !_InitialValues.IsTutorial && (!_ScheduleOfFines.LongerSeason || _SeasonInfo.EndDateTime.AddHours(24) <= _GameDateTime.Current))
			{
			    foreach (var pot in _CargoHold.Crabs)
			    {
			        _LastProcessingBadCrabsWeight += pot.Mass * SpecialSettings.CrabsWeightMultiplier.Multiplier;
			        _BadCrabsCount++;
			    }
			    _TotalFine = _ScheduleOfFines.OffSeasonCrabsCatchingFineAmount * _LastProcessingBadCrabsWeight.TotalKilograms;

			    // Returns _GoodToBadCrabsRatio without recomputing it, so the value is the one
			    // from the previous in-season calculation, or 0 after Reset.
			    return new ProcessingData(_BadCrabsCount, _GoodToBadCrabsRatio, _TotalFine, _TotalIncome, _LastProcessingGoodCrabsWeight, _LastProcessingBadCrabsWeight, _CargoHold.Crabs.Count);
            }

			foreach (var crab in _CargoHold.Crabs)
			{
				if (IsCrabMeetingRequirements(crab))
				{
					_LastProcessingGoodCrabsWeight += crab.Mass * SpecialSettings.CrabsWeightMultiplier.Multiplier;
				}
				else
				{
					_LastProcessingBadCrabsWeight += crab.Mass * SpecialSettings.CrabsWeightMultiplier.Multiplier;
					_BadCrabsCount++;
				}
			}

		    // Computed over the same hold as the split, for example 2 invalid of 8 crabs gives 25.
		    _GoodToBadCrabsRatio = (_CargoHold.Crabs.Count > 0 ? _CargoHold.Crabs.Count(x => !x.IsValid) / (float)_CargoHold.Crabs.Count : 0)  * 100f;

		    _TotalIncome = new Currency(_PricePerWeightUnitValue * _LastProcessingGoodCrabsWeight.GetValue<double>());

		    if (_GoodToBadCrabsRatio > _ScheduleOfFines.InappropriateCrabsCatchingThreshold)
			{
				// The fine is per kilogram of invalid crabs only, not of the whole bad weight.
				var totalCrabsMass = _CargoHold.Crabs.Where(x => !x.IsValid).Sum(x => x.Mass.TotalKilograms * SpecialSettings.CrabsWeightMultiplier.Multiplier);

				_TotalFine = _ScheduleOfFines.InappropriateCrabsCatchingFineAmount * totalCrabsMass;

				return new ProcessingData(_BadCrabsCount, _GoodToBadCrabsRatio, _TotalFine, _TotalIncome, _LastProcessingGoodCrabsWeight, _LastProcessingBadCrabsWeight, _CargoHold.Crabs.Count);
            }

		    _TotalFine = Currency.FromUnitedStatesDollars(0);

		    return new ProcessingData(_BadCrabsCount, _GoodToBadCrabsRatio, _TotalFine, _TotalIncome, _LastProcessingGoodCrabsWeight, _LastProcessingBadCrabsWeight, _CargoHold.Crabs.Count);
		}

		/// <summary>
		/// Subscribes so each new season starts from zeroed totals; Zenject calls this because the
		/// binding exposes IInitializable.
		/// </summary>
		void IInitializable.Initialize()
		{
		    _SeasonInfo.SeasonStarted += OnSeasonStarted;
		}

		/// <summary>
		/// Unsubscribes from the season info and zeroes the stored results.
		/// </summary>
		void IDisposable.Dispose()
		{
		    _SeasonInfo.SeasonStarted -= OnSeasonStarted;

		    Reset();
		}

		private void OnSeasonStarted(object sender, StartedArgs args)
		{
		    Reset();
		}

		/// <summary>
		/// A crab is good only when alive, of correct gender and of correct maturity; failing any
		/// one makes it bad.
		/// </summary>
		private bool IsCrabMeetingRequirements(Crab.Crab crab) => crab.IsAlive && crab.IsGenderCorrect && crab.IsMaturityCorrect;

		/// <summary>
		/// Result of one calculation whose readonly fields cannot change after construction, so
		/// OnCrabsSold handlers may keep it.
		/// </summary>
		public sealed class ProcessingData
		{
			public readonly int BadCrabsCount;

			public readonly float GoodToBadCrabsRatio;

			public readonly Currency TotalFine;

			public readonly Currency TotalIncome;

			public readonly Mass CaughtGoodCrabsMass;

			public readonly Mass CaughtBadCrabsWeight;

			public readonly int TotalCrabsAmount;

			public ProcessingData(
				int badCrabsCount,
				float goodToBadCrabsRatio,
				Currency totalFine,
				Currency totalIncome,
				Mass caughtGoodCrabsMass,
				Mass caughtBadCrabsWeight,
				int totalCrabsAmount)
			{
				this.BadCrabsCount = badCrabsCount;
				this.GoodToBadCrabsRatio = goodToBadCrabsRatio;
				this.TotalFine = totalFine;
				this.TotalIncome = totalIncome;
				this.CaughtGoodCrabsMass = caughtGoodCrabsMass;
				this.TotalCrabsAmount = totalCrabsAmount;
				this.CaughtBadCrabsWeight = caughtBadCrabsWeight;
			}
		}

		/// <summary>
		/// Leaves _PricePerWeightUnitValue alone because each calculation recomputes it before use.
		/// </summary>
		private void Reset()
		{
		    _BadCrabsCount = 0;

		    _TotalFine = _TotalIncome = Currency.FromUnitedStatesDollars(0);
		    _GoodToBadCrabsRatio = 0;
		    _LastProcessingBadCrabsWeight = _LastProcessingGoodCrabsWeight = Mass.FromKilograms(0);
		}
	}
}
