/*
 * Displays a message string: OnPropertiesSet copies Properties.Message into the serialized text
 * label, and the nested ShowMessage type carries those properties.
 */
using System;
using TMPro;
using UnityEngine;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
	public sealed class BottleMessageWindow : Window<BottleMessageWindowProperties>
	{
		[SerializeField]
		private TextMeshProUGUI _MessageText;


		protected override void OnPropertiesSet()
		{
			_MessageText.text = Properties.Message;
		}

		[Serializable]
		public sealed class ShowMessage
		{
			public BottleMessageWindowProperties Properties;
		}
		
	}
}
