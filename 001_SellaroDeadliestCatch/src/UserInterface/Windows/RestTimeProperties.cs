/*
 * Payload for the rest-time window: a caption, the start date and the latest allowed date, an hour
 * cap, the step used by the slider buttons, two button labels and two result callbacks. The window
 * reads StartDate, MaxDate and MaxHours to size its slider and reports the chosen end date through
 * ConfirmResult.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;

#pragma warning disable 0649

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
	[Serializable]
	public sealed class RestTimeProperties : WindowProperties
	{
		/// <summary>
		/// These are set only by the constructor; the window shows its cancel button only when
		/// CancelResult is not null.
		/// </summary>
		public readonly Action<DateTime> ConfirmResult;
		public readonly Action          CancelResult;
		
		[SerializeField]
		[FormerlySerializedAs("Caption")]
		string _Caption;

		/// <summary>
		/// The former name is spelled StartData, and it must stay as written to match existing
		/// serialized data.
		/// </summary>
		[SerializeField]
		[FormerlySerializedAs("StartData")]
		DateTime _StartDate;
		
		/// <summary>
		/// The longest rest in hours; the window caps the slider range (MaxDate minus StartDate) at it.
		/// </summary>
		[SerializeField]
		[FormerlySerializedAs("MaxHours")]
		float _MaxHours;

		[SerializeField]
		[FormerlySerializedAs("MaxDate")]
		DateTime _MaxDate;

		/// <summary>
		/// The amount, in slider units (hours), that the window's increase and decrease buttons add
		/// to or subtract from the slider value.
		/// </summary>
		[SerializeField]
		[FormerlySerializedAs("SliderInterval")]
		float _SliderInterval;
		
		[SerializeField]
		[FormerlySerializedAs("ConfirmLabel")]
		string _ConfirmLabel;

		[SerializeField]
		[FormerlySerializedAs("CancelLabel")]
		string _CancelLabel;

		public string Caption => _Caption;
		public DateTime StartDate => _StartDate;
		public float MaxHours => _MaxHours;
		public DateTime MaxDate => _MaxDate;
		public float SliderInterval => _SliderInterval;
		public string ConfirmLabel => _ConfirmLabel;
		public string CancelLabel => _CancelLabel;

		/// <summary>
		/// The labels default to the literal strings Wait and Cancel, and the callbacks default to
		/// null. A caller that keeps the default null cancelResult gets a window without a cancel
		/// button.
		/// </summary>
		public RestTimeProperties
			(
			 string caption,
			 DateTime startDate,
			 float maxHours,
			 DateTime maxDate,
			 float sliderInterval,
			 string confirmLabel = "Wait",
			 Action<DateTime> confirmResult = null, 
			 string cancelLabel = "Cancel", 
			 Action cancelResult = null)
		{
			_Caption        = caption;
			_SliderInterval = sliderInterval;
			_StartDate      = startDate;
			_MaxHours       = maxHours;
			_MaxDate        = maxDate;
			_ConfirmLabel   = confirmLabel;
			_CancelLabel    = cancelLabel;
			ConfirmResult   = confirmResult;
			CancelResult    = cancelResult;
		}
	}
}
