/*
 * Keeps every violation grouped by its type, keeps a running total of the amount registered in the
 * current season, pays all unpaid fines at once, and saves and loads the violation record.
 * Registering a violation appends it under its type, adds its amount to the season total and
 * raises FineRegistered. Paying marks each unpaid violation as paid, raises FinesPaid and can show
 * a confirmation message box. Total and unpaid amounts are summed from the record on every read.
 * The season total is a separate running sum that only ResetSeasonStats clears.
 */
using System.Collections.Generic;
using System.Linq;
using Zenject;
using MessagePack;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.GameData.Violations;
using static Sellaro.DeadliestCatch.Gameplay.GameEvents.FinesOfficeArgs;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Sellaro.Messages;
using static Sellaro.DeadliestCatch.UserInterface.External.Messages;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using System.Collections.ObjectModel;

namespace Sellaro.DeadliestCatch.Gameplay.Services
{
	public sealed class FinesOffice : ISaveable
	{
		[System.Serializable, MessagePackObject(true)]
		internal sealed class State
		{
			public Dictionary<ViolationType, List<Violation>> Violations;
		}

		private readonly State _State = new State();

		/// <summary>
		/// A type's list is created on its first violation, so a type with no violations has no
		/// key.
		/// </summary>
		private Dictionary<ViolationType, List<Violation>> _Violations;

		public event System.EventHandler<Sellaro.DeadliestCatch.Gameplay.GameEvents.FinesOfficeArgs.FinesPaid> FinesPaid;

		public event System.EventHandler<Sellaro.DeadliestCatch.Gameplay.GameEvents.FinesOfficeArgs.FineRegistered> FineRegistered;

		/// <summary>
		/// Not part of the saved state, so loading leaves it at its current value.
		/// </summary>
		public Currency TotalAmountInSeason { get; private set; }
		public Currency TotalAmount => CalculateTotalAmount();
		public Currency TotalUnpaidAmount => CalculateUnpaid();

		/// <summary>
		/// Builds a new snapshot on each read. The lists are wrapped rather than copied, so later
		/// violations of an existing type still show through, but new types do not.
		/// </summary>
		public ReadOnlyDictionary<ViolationType, ReadOnlyCollection<Violation>> Violations =>
			new ReadOnlyDictionary<ViolationType, ReadOnlyCollection<Violation>>
			(
				_Violations.ToDictionary(k => k.Key, v => v.Value.AsReadOnly())
			);

		internal FinesOffice()
		{
			_Violations = new Dictionary<ViolationType, List<Violation>>();

			ResetSeasonStats();
		}

		public void RegisterViolation(ViolationType type, Violation violation)
		{
			if (!_Violations.ContainsKey(type))
			{
				_Violations.Add(type, new List<Violation>());
			}

			_Violations[type].Add(violation);

			TotalAmountInSeason += violation.Amount;

			FineRegistered?.Invoke(this, new Sellaro.DeadliestCatch.Gameplay.GameEvents.FinesOfficeArgs.FineRegistered(violation, type));
		}

		public void PayAllFines(bool invokePopup = true)
		{
			foreach (var typeViolations in _Violations)
			{
				// The unpaid set is fixed into a list before any Pay call changes IsPaid.
				foreach (var violation in typeViolations.Value.Where(v => v.IsPaid == false).ToList())
				{
					violation.Pay();
				}
			}

			// Raised even when nothing was unpaid.
			FinesPaid?.Invoke(this, new Sellaro.DeadliestCatch.Gameplay.GameEvents.FinesOfficeArgs.FinesPaid());

			if (invokePopup)
			{
				MessageDispatcher.Signal(new ShowMessageBox
				{
					Properties = new MessageBoxProperties
					(
						"UI/UI_GENERIC_CONFIRMATION_WINDOW_HEADER",
						"HARBOUR/FINES_PAID_SUCCESSFULLY",
						"UI/UI_BUTTON_OK",
						null,
						"UI/UI_BUTTON_CANCEL",
						null
					)
				}, this);
			}
		}

		public void ForceToPayAllFines()
		{
			PayAllFines(false);
		}

		public void ResetSeasonStats()
		{
			TotalAmountInSeason = Currency.FromUnitedStatesDollars(0.0);
		}

		#region Utility Methods

		private Currency CalculateTotalAmount()
		{
			var amount = new Currency();

			foreach (var violations in _Violations.Values)
			{
				foreach (var violation in violations)
				{
					amount += violation.Amount;
				}
			}

			return amount;
		}

		private Currency CalculateUnpaid()
		{
			var amount = new Currency();

			foreach (var violations in _Violations.Values)
			{
				foreach (var violation in violations)
				{
					if (violation.IsPaid == false)
					{
						amount += violation.Amount;
					}
				}
			}

			return amount;
		}

		#endregion

		#region ISaveable

		System.Type ISaveable.SerializationType => typeof(State);

		byte[] ISaveable.Serialize()
		{
			// A fresh dictionary is built on each call, but it holds the same list instances as
			// the live record.
			_State.Violations = new Dictionary<ViolationType, List<Violation>>();

			foreach (var v in _Violations)
			{
				_State.Violations.Add(v.Key, v.Value);
			}
			
			return SaveSystem.Serialize(_State);
		}

		void ISaveable.Deserialize(byte[] data)
		{
			// Replaces the whole record; the season total is not recomputed from the loaded
			// violations.
			_Violations = new Dictionary<ViolationType, List<Violation>>();

			var loadedState = SaveSystem.Deserialize<State>(data);

			foreach (var v in loadedState.Violations)
			{
				_Violations.Add(v.Key, v.Value);
			}
		}

		#endregion
	}
}
