/*
 * A credits sub-entry that only forwards a string into its TextMeshPro label.
 */
using TMPro;
using UnityEngine;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
	public sealed class CreditsSubEntry : MonoBehaviour
	{
		[SerializeField] private TextMeshProUGUI _Text;

		public void SetText(string text)
		{
			_Text.SetText(text);
		}
	}
}
