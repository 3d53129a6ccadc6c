/*
 * Asset holding a single per-unit price as a Currency value. Which resource and unit it prices is
 * carried only by the asset's name, as the inspector note states, and not by any field.
 */
namespace Sellaro.DeadliestCatch.GameData.Pricing
{
	using UnityEngine;
	using SystemsOfMeasurement;
	using Sirenix.OdinInspector;

	[CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Pricing/PricePerUnitPreset")]
	public sealed class PricePerUnitPreset : ScriptableObject
	{
		#region Editor Fields

		[FoldoutGroup("General Pricing"), InfoBox("Is assumed, that resource and unit is included in preset name."), SerializeField]
		private Currency _Price = default;

		#endregion

		#region Properties

		/// <summary> Return the price per unit </summary>
		public Currency Price => _Price;

		#endregion
	}
}
