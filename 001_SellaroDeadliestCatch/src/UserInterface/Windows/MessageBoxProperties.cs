/*
 * Message box settings: caption, message and two button label keys, kept in private serialized
 * fields with getters, plus confirm and cancel callbacks. FormerlySerializedAs keeps values saved
 * under the earlier public field names.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
	[Serializable]
	public sealed class MessageBoxProperties : WindowProperties
	{
		[SerializeField, FormerlySerializedAs("CaptionKey")]
		private string _CaptionKey;

		[SerializeField, FormerlySerializedAs("MessageKey")]
		private string _MessageKey;

		[SerializeField, FormerlySerializedAs("ConfirmLabelKey")]
		private string _ConfirmLabelKey;

		[SerializeField, FormerlySerializedAs("CancelLabelKey")]
		private string _CancelLabelKey;

		/// <summary>
		/// Unity does not serialize readonly delegate fields, so only the constructor sets these;
		/// either may be null.
		/// </summary>
		public readonly Action ConfirmResult;
		public readonly Action CancelResult;

		public string CaptionKey
		{
			get { return _CaptionKey; }
		}

		public string MessageKey
		{
			get { return _MessageKey; }
		}

		public string ConfirmLabelKey
		{
			get { return _ConfirmLabelKey; }
		}

		public string CancelLabelKey
		{
			get { return _CancelLabelKey; }
		}

		/// <summary>
		/// Label keys left out fall back to the accept and cancel button keys given as defaults.
		/// </summary>
		public MessageBoxProperties(string captionKey, string messageKey, 
			string confirmLabelKey = "UI/UI_BUTTON_ACCEPT", Action confirmResult = null,
			string cancelLabelKey = "UI/UI_BUTTON_CANCEL", Action cancelResult = null)
		{
			_CaptionKey = captionKey;
			_MessageKey = messageKey;
			_ConfirmLabelKey = confirmLabelKey;
			_CancelLabelKey = cancelLabelKey;
			
			ConfirmResult = confirmResult;
			CancelResult = cancelResult;
		}
	}
}
