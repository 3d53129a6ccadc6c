/*
 * Turns game events into fines. After Initialize it listens for abandoned crab pots, crab sales at
 * the processing factory and vessel tows. Each handler computes an amount from the modified
 * schedule of fines and issues a ticket through the fines service. Off-season sales are fined by
 * total weight unless the longer-season option still covers them. In-season sales are fined only
 * when the share of invalid crabs reaches the threshold. Dispose removes the same three
 * subscriptions, so Initialize and Dispose must be called as a pair.
 */
using System;
using System.Linq;
using Sellaro.DeadliestCatch.GameData.Calendar;
using Sellaro.DeadliestCatch.GameData.Violations;
using static Sellaro.DeadliestCatch.Gameplay.GameEvents.FinesOfficeArgs;
using static Sellaro.DeadliestCatch.Gameplay.GameEvents.ProcessingFactoryArgs;
using Sellaro.DeadliestCatch.Gameplay.Vessel;
using Sellaro.DeadliestCatch.Structure;
using Zenject;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.Services;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Services
{
	internal sealed class EventHandlers : IInitializable, IDisposable
	{
		[JetBrains.Annotations.UsedImplicitly]
		[Zenject.Inject]
		private Sellaro.DeadliestCatch.Structure.CrabPotSystem _CrabPotSystem;

		[JetBrains.Annotations.UsedImplicitly]
		[Zenject.Inject]
		private Sellaro.DeadliestCatch.Gameplay.ProcessingFactory _ProcessingFactory;

		[JetBrains.Annotations.UsedImplicitly]
		[Zenject.Inject]
		private Sellaro.DeadliestCatch.Gameplay.Vessel.VesselTowingService _TowingService;

		[JetBrains.Annotations.UsedImplicitly]
		[Zenject.Inject]
		private Sellaro.DeadliestCatch.Gameplay.ModifiedScheduleOfFines _ScheduleOfFines;

		[JetBrains.Annotations.UsedImplicitly]
		[Zenject.Inject]
		private Sellaro.DeadliestCatch.Gameplay.Services.IFinesService _FinesService;

		[JetBrains.Annotations.UsedImplicitly]
		[Zenject.Inject]
		private Sellaro.DeadliestCatch.GameData.Calendar.ISeasonInfo _SeasonInfo;

		[JetBrains.Annotations.UsedImplicitly]
		[Zenject.Inject]
		private Sellaro.DeadliestCatch.GameData.Calendar.IGameDateTimeInfo _GameDateTime;

		void IInitializable.Initialize()
		{
			_CrabPotSystem.CrabPotAbandoned += OnCrabPotAbandoned;
			_ProcessingFactory.OnCrabsSold += OnCrabsSold;
			_TowingService.Towed += OnTowed;
		}

		void IDisposable.Dispose()
		{
			_CrabPotSystem.CrabPotAbandoned -= OnCrabPotAbandoned;
			_ProcessingFactory.OnCrabsSold  -= OnCrabsSold;
			_TowingService.Towed            -= OnTowed;
		}

		private void OnCrabPotAbandoned(object sender, Sellaro.DeadliestCatch.Structure.CrabPotSystem.CrabPotAbandonedArgs args)
		{
			// Flat fine per abandoned pot; the event arguments are not used.
			_FinesService.IssueTicket(Sellaro.DeadliestCatch.GameData.Violations.ViolationType.AbandonedCrabPot, _ScheduleOfFines.AbandonedCrabPotFineAmount);
		}

		private void OnCrabsSold(object sender, Sellaro.DeadliestCatch.Gameplay.GameEvents.ProcessingFactoryArgs.CrabsSold args)
		{
			if (!_SeasonInfo.IsRunning)
			{
				// With LongerSeason on, sales within 24 hours after the season ends are still
				// graded as in-season. Later sales get the off-season fine.
				var isLongerSeasonSkillUsed = _ScheduleOfFines.LongerSeason && _SeasonInfo.EndDateTime.AddHours(24f) > _GameDateTime.Current;

				Debug.Log(isLongerSeasonSkillUsed ? "Longer season skill used" : "off season crabs");

				if (isLongerSeasonSkillUsed)
				{
					HandleCrabsQuality(args);
				}
				else
				{
					// The weight counts every crab, valid or not. Masses of 2 kg and 3 kg with a
					// multiplier of 1.5 give 7.5 kg, which is then multiplied by the per-kilogram
					// off-season fine.
					var sum     = args.Crabs.Sum(x => x.Mass.TotalKilograms * args.WeightMultiplier);
					var penalty = _ScheduleOfFines.OffSeasonCrabsCatchingFineAmount * sum;

					_FinesService.IssueTicket(Sellaro.DeadliestCatch.GameData.Violations.ViolationType.OffSeasonCrabsCatching, penalty);
				}
			}
			else
			{
				HandleCrabsQuality(args);
			}
		}

		private void OnTowed(object sender, Sellaro.DeadliestCatch.Gameplay.Vessel.VesselTowingService.TowedArgs args)
		{
			var baseFineAmount        = _ScheduleOfFines.TowingServicesBaseFineAmount;
			// Base fine plus a per-kilometre charge: a base of 100, 5 per kilometre and a 12 km
			// tow give 100 + 60 = 160.
			var additionalsFineAmount = _ScheduleOfFines.TowingServicesAdditionalFineAmount * args.Distance.TotalKilometers;

			_FinesService.IssueTicket(Sellaro.DeadliestCatch.GameData.Violations.ViolationType.TowingServices, baseFineAmount + additionalsFineAmount);
		}

		#region Utility Methods

		private void HandleCrabsQuality(Sellaro.DeadliestCatch.Gameplay.GameEvents.ProcessingFactoryArgs.CrabsSold args)
		{
			// An empty sale yields 0, which avoids a division by zero.
			var poorCrabsPercentage = args.Crabs.Count > 0 ?
				args.Crabs.Count(x => x.IsValid == false) / (float) args.Crabs.Count :
				0f;

			// The threshold is a percent. A threshold of 25 becomes 0.25, so 3 invalid crabs out
			// of 10 (0.3) are fined, while 2 out of 10 (0.2) return without a ticket.
			if (poorCrabsPercentage < _ScheduleOfFines.InappropriateCrabsCatchingThreshold * 0.01f)
			{
				return;
			}

			// Only the weight of the invalid crabs is fined.
			var sum     = args.Crabs.Where(x => x.IsValid == false).Sum(x => x.Mass.TotalKilograms * args.WeightMultiplier);
			var penalty = _ScheduleOfFines.InappropriateCrabsCatchingFineAmount * sum;

			_FinesService.IssueTicket(Sellaro.DeadliestCatch.GameData.Violations.ViolationType.InappropriateCrabsCatching, penalty);
		}

		#endregion
	}
}
