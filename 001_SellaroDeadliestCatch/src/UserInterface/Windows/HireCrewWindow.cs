/*
 * Lists the crewmen offered by the window properties that are not yet hired, one prefab row each,
 * and handles a row's hire request. A hire checks money and crew space, charges the recruitment
 * cost, hires through CrewmenManagement, rebuilds the list and reports the outcome in a message
 * box. Disabling the window runs the caller's OnInteractionExit callback.
 */
using System.Collections.Generic;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using UnityEngine;
using Zenject;
using Game = Sellaro.DeadliestCatch.Structure.Game;

#pragma warning disable 649

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
	using Messages = External.Messages;
	using GameData.Calendar;
	using Gameplay;
	using Sirenix.OdinInspector;
	
	public sealed class HireCrewWindow : Window<HireCrewWindowProperties>
	{
		[TitleGroup("References", null, TitleAlignments.Left, true, true, false, 0)]
		[SerializeField]
		[FoldoutGroup("References/Settings")]
		private GameObject _CrewmanWindowObjectPrefab;

		[SerializeField]
		[FoldoutGroup("References/Window")]
		private Transform _CrewmenContainter;

		[Inject]
		private CrewmenManagement _CrewmenManagement;

		[Inject]
		private Crew _Crew;

		[Inject]
		private Game _Game;

		/// <summary>
		/// Optional, so it may be null; outside the tutorial the cost is then a single day's rate.
		/// </summary>
		[Inject(Optional = true)]
		private ISeasonInfo _SeasonInfo;

		[Inject]
		private InitialValues _InitialValues;

		private readonly List<CrewmanWindowObject> _AvailableCrewmen = new List<CrewmanWindowObject>();

		private void OnDisable()
		{
			Properties?.OnInteractionExit?.Invoke();
		}

		protected override void OnPropertiesSet()
		{
			RefreshView();
		}

		private void RefreshView()
		{
			// Old rows are unsubscribed and destroyed before rebuilding, so repeated refreshes do
			// not stack rows or handlers.
			foreach (CrewmanWindowObject crewman in _AvailableCrewmen)
			{
				crewman.OnCrewmanHired -= OnHire;
				Destroy(crewman.gameObject);
			}
			_AvailableCrewmen.Clear();
			foreach (CrewmanRuntimePreset crewman2 in Properties.AvailableCrewmen)
			{
				if (!_CrewmenManagement.IsHired(crewman2))
				{
					CrewmanWindowObject component = Instantiate(_CrewmanWindowObjectPrefab, _CrewmenContainter).GetComponent<CrewmanWindowObject>();
					component.Initialize(crewman2, EvaluateRecruitmentCost(crewman2.Preset.RecruitingCostPerDay));
					component.OnCrewmanHired += OnHire;
					_AvailableCrewmen.Add(component);
				}
			}
		}

		private void OnHire(object sender, CrewmanWindowObject.OnHireArgs onHireArgs)
		{
			// The cost is recomputed at click time, so it reflects the season time remaining at
			// the moment of hiring.
			Currency totalCost = EvaluateRecruitmentCost(onHireArgs.Crewman.Preset.RecruitingCostPerDay);
			if (_Game.Money < totalCost)
			{
				ShowMessageBox("SKILLS/NOT_ENOUGH_MONEY_TO_UNLOCK_TEXT");
				return;
			}
			// Money is checked before crew space, so a player short on both sees only the money
			// message.
			if (_Crew.CurrentCrewSize == _Crew.MaximumCrewSize)
			{
				ShowMessageBox("HARBOUR/HIRE_CREW_SIZE_LIMIT_REACHED");
				return;
			}
			Currency currency = new Currency(totalCost);
			_Game.Money -= currency;
			_CrewmenManagement.Hire(onHireArgs.Crewman);
			RefreshView();
			ShowMessageBox("HARBOUR/HIRE_HIRED_SUCCESSFULLY");
		}

		private void ShowMessageBox(string localizationTerm)
		{
			// The OK action runs RefreshView again, and cancel has no action.
			MessageBoxProperties properties = new MessageBoxProperties("UI/UI_GENERIC_CONFIRMATION_WINDOW_HEADER", localizationTerm, "UI/UI_BUTTON_OK", RefreshView, "UI/UI_BUTTON_CANCEL", null);
			Sellaro.Messages.MessageDispatcher.Signal(new Messages.ShowMessageBox
			{
				Properties = properties
			}, this);
		}

		private Currency EvaluateRecruitmentCost(float costPerDay)
		{
			// With 150 dollars per day during a running season with 2.3 days left, the days round
			// up to 3 for a total of 450. In the tutorial the cost is a flat 1000 dollars, and
			// without a running season it is one day's rate.
			Currency totalCost = Currency.FromUnitedStatesDollars(costPerDay);
			if (_InitialValues.IsTutorial)
			{
				return Currency.FromUnitedStatesDollars(1000.0);
			}
			if (_SeasonInfo != null && _SeasonInfo.IsRunning)
			{
				return totalCost * (double)Mathf.CeilToInt((float)_SeasonInfo.Remaining.TotalDays);
			}
			return totalCost;
		}

		[System.Serializable]
		public sealed class ShowMessage
		{
			public HireCrewWindowProperties Properties;
		}
	}
}
