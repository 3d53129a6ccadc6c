/*
 * Provides write-only Label and Value properties that set the text of two TextMeshPro fields,
 * pairing a caption with its value.
 */
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;

namespace Sellaro.DeadliestCatch
{
	public sealed class LabeledValue : MonoBehaviour
	{
		[SerializeField, BoxGroup("References")]
		private TextMeshProUGUI _Label = default;
		[SerializeField, BoxGroup("References")]
		private TextMeshProUGUI _Value = default;

		public string Label
		{
			set => _Label.text = value;
		}
		public string Value
		{
			set => _Value.text = value;
		}
	}
}
