/*
 * Lets the player choose how many hours to rest. OnPropertiesSet sizes an hour slider from the
 * properties and resets it to one hour. Every slider change, including those made by the step
 * buttons, recomputes the end time as the current game time plus the slider hours, capped at
 * MaxDate, and rewrites the two localized lines. Confirm and cancel both call Inspector_Close
 * first and then invoke the matching callback, with confirm passing the computed date. The slider
 * and step button listeners live from OnEnable to OnDisable, while the result button listeners are
 * added when properties are set.
 */
using System;
using I2.Loc;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.GameData.Calendar;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

#pragma warning disable 0649

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
	
	public sealed class RestTimeWindow : Window<RestTimeProperties>
	{
		//--------------------------------------------------------------------------------------------------------------
		// [SERIALIZE FIELDS]
		//--------------------------------------------------------------------------------------------------------------
		[TitleGroup("References")]
		[SerializeField, FoldoutGroup("References/Window")]	Localize        _CaptionLabelLocalize;
		
		[TitleGroup("References")]
		[SerializeField, FoldoutGroup("References/Slider")]	Slider          _RestSlider;
		
		[TitleGroup("References")]
		[SerializeField, FoldoutGroup("References/Slider")]	Button          _SliderIncreaseButton;
		
		[TitleGroup("References")]
		[SerializeField, FoldoutGroup("References/Slider")]	Button          _SliderDecreaseButton;
		
		[TitleGroup("References")]
		[SerializeField, FoldoutGroup("References/Window")]	RectTransform   _WindowRect;
		
		[TitleGroup("References")]
		[SerializeField, FoldoutGroup("References/Window")]	TextMeshProUGUI _ConfirmButtonLabel;
		
		[TitleGroup("References")]
		[SerializeField, FoldoutGroup("References/Window")]	TextMeshProUGUI _CancelButtonLabel;
		
		[TitleGroup("References")]
		[SerializeField, FoldoutGroup("References/Window")]	GameObject _ConfirmButtonObject;
		
		[TitleGroup("References")]
		[SerializeField, FoldoutGroup("References/Window")]	GameObject _CancelButtonObject;
		
		[TitleGroup("References")]
		[SerializeField, FoldoutGroup("References/Window")]	TMP_Text _DateText;
		
		[TitleGroup("References")]
		[SerializeField, FoldoutGroup("References/Window")]	Localize _DateLocalizeComponent;
		
		[TitleGroup("References")]
		[SerializeField, FoldoutGroup("References/Window")]	TMP_Text _TimeText;

		[TitleGroup("References")]
		[SerializeField, FoldoutGroup("References/Window")]	Localize _TimeLocalizeComponent;
		
		[TitleGroup("References")]
		[SerializeField, FoldoutGroup("References/Window")]	Button           _ConfirmButton;
		//--------------------------------------------------------------------------------------------------------------
		// [EVENTS]
		//--------------------------------------------------------------------------------------------------------------
		// NONE
		//--------------------------------------------------------------------------------------------------------------
		// [DEFINITIONS]
		//--------------------------------------------------------------------------------------------------------------
		// NONE
		//--------------------------------------------------------------------------------------------------------------
		// [ENUMS]
		//--------------------------------------------------------------------------------------------------------------
		// NONE
		//--------------------------------------------------------------------------------------------------------------
		// [INJECTED FIELDS]
		//--------------------------------------------------------------------------------------------------------------
		[Inject, UsedImplicitly] IGameDateTimeInfo _GameDateTime;
		//--------------------------------------------------------------------------------------------------------------
		// [FIELDS]
		//--------------------------------------------------------------------------------------------------------------

		DateTime _CurrentDate;

		/// <summary>
		/// Terms for the two text lines: the rest-for prefix followed by an hours ending, and the
		/// until prefix followed by the formatted end time.
		/// </summary>
		const string _DatePreface  = "UI/UI_REST_REST_FOR";
		const string _DateEnding   = "UI/UI_REST_HOURS_TEXT";
		const string _TimePreface  = "UI/UI_REST_UNTIL_TEXT";
		
		//--------------------------------------------------------------------------------------------------------------
		// [METHODS] PURE INTERFACE
		//--------------------------------------------------------------------------------------------------------------
		// NONE
		//--------------------------------------------------------------------------------------------------------------
		// [METHODS] INSPECTOR (FOR UI CALLBACKS)
		//--------------------------------------------------------------------------------------------------------------
		public void Inspector_Confirm()
		{
			// Close comes first and the callback second; the callback receives _CurrentDate as it
			// was last set by RefreshDateTimeWithUI.
			Inspector_Close();
			
			Properties.ConfirmResult?.Invoke(_CurrentDate);
		}
		
		public void Inspector_Cancel()
		{
			Inspector_Close();
			
			// Null-safe call; when CancelResult is null, OnPropertiesSet also hides the cancel
			// button.
			Properties.CancelResult?.Invoke();
		}
		//--------------------------------------------------------------------------------------------------------------
		// [METHODS] PRIVATE
		//--------------------------------------------------------------------------------------------------------------

		void OnEnable()
		{
			// Assigning the slider value fires this listener only when the value actually changes.
			_RestSlider.onValueChanged.AddListener(OnSliderChange);
			_SliderDecreaseButton.onClick.AddListener(OnDecreaseButtonClicked);
			_SliderIncreaseButton.onClick.AddListener(OnIncreaseButtonClicked);
		}

		void OnDisable()
		{
			_RestSlider.onValueChanged.RemoveListener(OnSliderChange);
			_SliderDecreaseButton.onClick.RemoveListener(OnDecreaseButtonClicked);
			_SliderIncreaseButton.onClick.RemoveListener(OnIncreaseButtonClicked);
			
			_CancelButtonObject.GetComponent<Button>().onClick.RemoveListener(Inspector_Cancel);
			_ConfirmButtonObject.GetComponent<Button>().onClick.RemoveListener(Inspector_Confirm);
		}

		protected override void OnPropertiesSet()
		{
			// Seeded with the start date; the RefreshDateTimeWithUI call below overwrites it with
			// the game clock plus the slider hours.
			_CurrentDate = Properties.StartDate;
			_CancelButtonObject.GetComponent<Button>().onClick.AddListener(Inspector_Cancel);
			_ConfirmButton.onClick.AddListener(Inspector_Confirm);

			var diff = Properties.MaxDate - Properties.StartDate;
			
			_RestSlider.minValue         = 1;
			// Slider spans hours between start and max date, at least 1 and at most MaxHours; e.g.
			// start 06:00 and max 18:00 gives 1 to 12 hours.
			_RestSlider.maxValue         = Mathf.Clamp((float)diff.TotalHours, 1, Properties.MaxHours);
			_RestSlider.value            = 1f;
			
			// Counts whole hours only: with the value at 1, confirm is usable only if the
			// truncated maximum is at least 2. For example, a 12 hour gap gives 12 - 1 = 11 and
			// enables it, while a 1.5 hour gap gives 1 - 1 = 0 and disables it.
			_ConfirmButton.interactable = (int)_RestSlider.maxValue - (int)_RestSlider.value > 0;

			// Called directly because assigning 1 to a slider that is already at 1 raises no
			// onValueChanged, so the labels would otherwise keep stale text.
			RefreshDateTimeWithUI();
			// The cancel button is shown only when there is a cancel callback to run.
			_CancelButtonObject.SetActive(Properties.CancelResult != null);
		}

		

		
		
		//================================================
		// EVENT CALLBACKS
		//================================================
		void OnSliderChange(float sliderValue)
		{
			RefreshDateTimeWithUI();
		}

		void OnIncreaseButtonClicked()
		{
			// The slider clamps the new value to its min and max, so repeated clicks stop at the
			// ends; any change reaches RefreshDateTimeWithUI through onValueChanged. For example,
			// an interval of 1 at value 12 with max 12 leaves the value at 12.
			_RestSlider.value += Properties.SliderInterval;
		}

		void OnDecreaseButtonClicked()
		{
			_RestSlider.value -= Properties.SliderInterval;
		}
		//================================================
		
		
		private void RefreshDateTimeWithUI()
		{

			// Bases the end time on the live game clock rather than StartDate, so the result moves
			// if the clock has advanced since the properties were set.
			_CurrentDate = _GameDateTime.Current;
			_CurrentDate = _CurrentDate.AddHours(_RestSlider.value);

			// Needed because the slider range is measured from StartDate while this sum starts
			// from the current time. For example, start 06:00, current 07:00, max 18:00 and 12
			// hours gives 19:00, which is capped to 18:00.
			if(_CurrentDate > Properties.MaxDate) _CurrentDate = Properties.MaxDate;

			_DateText.text = String.Empty;
			
			// The suffix is the raw slider value, a space, then the translated hours ending; a
			// value of 5 gives "5 " followed by that translation, and a fractional value such as
			// 2.5 is printed as is.
			var localizedHoursEnding = $"{_RestSlider.value} {LocalizationManager.GetTranslation(_DateEnding)}";

			

			// The suffix is set before SetTerm, so the Localize component writes the translated
			// prefix plus the suffix into the emptied text.
			_DateLocalizeComponent.TermSuffix = localizedHoursEnding;
			_DateLocalizeComponent.SetTerm(_DatePreface);
			
			
			_TimeText.text = String.Empty;

			// Formatted in the localization culture as the full month name, a two-digit day and
			// 12-hour time with the AM/PM designator; the leading space separates it from the
			// translated prefix.
			var localizedTimeEnding = $" {_CurrentDate.ToString("MMMM dd, hh:mm tt", LocalizationManager.CurrentCulture)}";

			_TimeLocalizeComponent.TermSuffix = localizedTimeEnding;
			_TimeLocalizeComponent.SetTerm(_TimePreface);
		}

		//--------------------------------------------------------------------------------------------------------------
		// [MESSAGE METHODS]
		//--------------------------------------------------------------------------------------------------------------

		//--------------------------------------------------------------------------------------------------------------

		[Serializable]
		public sealed class ShowMessage
		{
			/// <summary>
			/// Message payload carrying the properties for this window.
			/// </summary>
			public RestTimeProperties Properties;
		}
	}
}
