/*
 * Asset wrapping one float multiplier set in the inspector. It reads as 0 until a value is
 * assigned, so anything multiplied by an unset preset becomes zero.
 */
namespace Sellaro.DeadliestCatch.GameData.Multipliers
{
	using UnityEngine;

	[CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Multipliers/Multiplier Preset")]
	public sealed class MultiplierPreset : ScriptableObject
	{
		#region Editor Fields

		[SerializeField]
		private float _MultiplierValue = default;

		#endregion

		#region Properties

		/// <summary> Return the property multiplier </summary>
		public float Multiplier => _MultiplierValue;

		#endregion
	}
}
