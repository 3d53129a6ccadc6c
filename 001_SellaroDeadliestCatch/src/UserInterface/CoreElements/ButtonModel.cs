/*
 * Inspector-editable data for one button: its label, whether it starts interactable, and its click
 * actions.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace Sellaro.DeadliestCatch.UserInterface.CoreElements
{
	[Serializable]
	public sealed class ButtonModel
	{
		public string ButtonLabel;
		public bool StartAsInteractable;
		public UnityEvent OnClickActions;
	}
}
