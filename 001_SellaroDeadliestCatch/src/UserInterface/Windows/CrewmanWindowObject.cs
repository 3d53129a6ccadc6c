/*
 * A crew-hire list row: Initialize fills the avatar, name and formatted price from a crewman
 * preset and wires the hire button, whose click raises OnCrewmanHired carrying that same preset
 * back to the subscriber.
 */
using System;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
	using UnityEngine.UI;
	using TMPro;
	using UnityEngine;

	public sealed class CrewmanWindowObject : MonoBehaviour
	{
		[SerializeField] private Image _Icon;
		[SerializeField] private TextMeshProUGUI _Name;
		[SerializeField] private TextMeshProUGUI _Price;
		[SerializeField] private Button _HireButton;
		[SerializeField] private TextMeshProUGUI _Info;

		private Gameplay.CrewManagement.CrewmanRuntimePreset _Crewman;

		public event EventHandler<OnHireArgs> OnCrewmanHired;

		public void Initialize(Gameplay.CrewManagement.CrewmanRuntimePreset crewman, GameData.SystemsOfMeasurement.Currency price)
		{
			_Icon.sprite = crewman.Avatar;
			_Name.SetText(crewman.FullName);
			// The formatted price is shown with a single leading space.
			_Price.SetText(" " + GameData.SystemsOfMeasurement.Currency.FormatCurrencyToString(price));
			_Crewman = crewman;
			
			// Paired with the RemoveListener call in OnDestroy.
			_HireButton.onClick.AddListener(OnHireButtonClicked);
		}

		private void OnDestroy()
		{
			_HireButton.onClick.RemoveListener(OnHireButtonClicked);
		}

		private void OnHireButtonClicked()
		{
			// Raised only when something has subscribed; the args carry the preset stored by
			// Initialize.
			OnCrewmanHired?.Invoke(this, new OnHireArgs(_Crewman));
		}

		public sealed class OnHireArgs : Gameplay.GameEvents.GameEventArgs
		{
			public Gameplay.CrewManagement.CrewmanRuntimePreset Crewman { get; }
			public OnHireArgs(Gameplay.CrewManagement.CrewmanRuntimePreset crewman)
			{
				Crewman = crewman;
			}
		}
	}
}
