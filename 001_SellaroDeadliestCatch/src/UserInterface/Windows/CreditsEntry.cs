/*
 * One credits row that sets its heading text and exposes the transform under which the credits
 * window creates its sub-entries.
 */
using TMPro;
using UnityEngine;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
	public sealed class CreditsEntry : MonoBehaviour
	{
		[SerializeField]
		private Transform _SubEntriesRoot;
		[SerializeField]
		private TextMeshProUGUI _Text;


		public Transform SubEntriesRoot => _SubEntriesRoot;

		public void SetText(string text)
		{
			_Text.SetText(text);
		}
	}
}
